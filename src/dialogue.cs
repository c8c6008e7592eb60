/*
 * Runs a sequence of dialogue steps. Each runDialogue call adds 10 anxiety, shows the dialogue
 * canvas, hides the listed objects and passes the current reply and saying to dc. Each
 * minigameFinished call advances the index and either runs the next step or, after the last one,
 * closes everything a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class dialogue : MonoBehaviour
{
    [SerializeField] private List<string> saying;
    [SerializeField] private List<string> replies;
    private int currentIndex = 0;
    [SerializeField] DialogueController dc;
    [SerializeField] GameObject dialogueCanvas;
    [SerializeField] List<GameObject> toDesactivateOnStart;
    [SerializeField] List<GameObject> toActivateOnEnd;
    [SerializeField] AnxietyManager AM;
    bool spoken = false;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void runDialogue()
    {
        AM.addOtherAnxiety(10);
        Debug.Log("Dialogue running");
        dialogueCanvas.SetActive(true);

        foreach (var item in toDesactivateOnStart)
        {
            item.SetActive(false);
        }
        // replies and saying share one index, so replies needs at least as many entries as saying.
        dc.setUp(replies[currentIndex], saying[currentIndex], this);
    }

    public void minigameFinished()
    {
        Debug.Log("Minigame finished, I know");
        currentIndex++;
        // Once the index passes the last saying, closing starts instead of another step.
        if (currentIndex>=saying.Count)
        {
            StartCoroutine(CloseAfterTime(1.0f));
        }
        else
        {
            runDialogue();
        }
       
    }
    IEnumerator CloseAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        dialogueCanvas.SetActive(false);
        GameManager.ChangeState(false);
        foreach (var item in toActivateOnEnd)
        {
            item.SetActive(true);
        }
    }
}
