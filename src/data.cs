using UnityEngine;

/// <summary>
/// Values carried across scene loads; scripts find it by the data tag.
/// </summary>
public class data : MonoBehaviour
{

    public int anxietyLevel;
    public int numberOfConversations;
    public bool responseWritten;
    public bool responseSent;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps the object alive across scene loads.
        DontDestroyOnLoad(this);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
