using UnityEngine;

/// <summary>
/// Base for objects the player activates with space in range; the default activate does nothing.
/// </summary>
public class activable : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public virtual void activate()
    {
        
    }
}
