using UnityEngine;

/// <summary>
/// Every activation starts the attached cutscene; it requires a cutscene component on the same
/// object.
/// </summary>
public class ActivableShelf : activable
{
    [SerializeField] bool hasCarrot;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void activate()
    {
        GetComponent<cutsceneScript>().startCutscene();
        Debug.Log("ShelfActivated");
    }
}
