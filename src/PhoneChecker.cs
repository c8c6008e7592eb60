using UnityEngine;

/// <summary>
/// Looks up the cutscene and persistent data but acts on neither.
/// </summary>
public class PhoneChecker : MonoBehaviour
{
    private data persistentData;
    private cutsceneScript cut;
    // Start is called before the first frame update
    void Start()
    {
        cut = GetComponent<cutsceneScript>();
        persistentData = GameObject.FindGameObjectWithTag("data").GetComponent<data>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
