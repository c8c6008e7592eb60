using UnityEngine;

/// <summary>
/// Runs its dialogue only on the first activation.
/// </summary>
public class activableNPC : activable
{
    private dialogue _dialogue;
    bool spokenTo = false;

    // Start is called before the first frame update
    void Start()
    {
        _dialogue = GetComponent<dialogue>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void activate()
    {
        if(!spokenTo)
        {
            spokenTo = true;
            Debug.Log("activated");
            _dialogue.runDialogue();
            // Locks the player after the dialogue starts.
            GameManager.ChangeState.Invoke(true);
        }
    }
}
