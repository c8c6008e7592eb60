/*
 * Activating the table switches on the assigned end object, and nothing here turns it off again.
 */
using UnityEngine;

public class activableTable : activable
{
    [SerializeField] private GameObject end;
    private dialogue _dialogue;
    private void Start()
    {
        _dialogue = GetComponent<dialogue>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public override void activate()
    {
        end.SetActive(true);
    }
}
