/*
 * Shows a scripted sequence of lines on a cutscene canvas, one per press of X, each in either the
 * black or the white text panel. Starting broadcasts true on GameManager.ChangeState to freeze
 * other input. Lines can add anxiety or play the audio clip, which blocks progress for five
 * seconds. Ending re-enables input, toggles the configured objects, can start the manager's end
 * animation, and by default destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class cutsceneScript : MonoBehaviour
{
    /// <summary>
    /// These are parallel per-line lists. The black flag is read for every line and PlayAudio for
    /// every line after the first, while anxietyToAdd may be shorter and then adds nothing for the
    /// missing lines.
    /// </summary>
    [SerializeField] public List<string> CutsceneMonologue;
    [SerializeField] public List<bool> CutsceneMonologueBlack;
    [SerializeField] public List<bool> PlayAudio;
    [SerializeField] private bool RunOnStart;

    [SerializeField] private GameObject cutsceneCanvas;
    [SerializeField] TextMeshProUGUI cutsceneWhiteText;
    [SerializeField] TextMeshProUGUI cutsceneBlackText;

    [SerializeField] AnxietyManager AM;
    [SerializeField] float timer;
    [SerializeField] AudioSource audioSource;
    public List<int> anxietyToAdd;

    bool active = false;

    [SerializeField] bool endingCutscene = false;
    [SerializeField] List<GameObject> toActivateOnEnd;
    [SerializeField] List<GameObject> toDesactivateOnEnd;
    [SerializeField] TextMeshProUGUI UIText;
    int currentIndex = 0;

    [SerializeField] private bool destroyOnEnd = true;
   
    private void Start() {
        if (RunOnStart) startCutscene();
     }
    void Update()
    {
        if (active && Input.GetKeyDown(KeyCode.X))
        {
            proceed();
        }
    }

    void proceed()
    {
        if (currentIndex >= CutsceneMonologue.Count) endCutscene();
        else
        {
            if (CutsceneMonologueBlack[currentIndex])
            {
                cutsceneWhiteText.gameObject.transform.parent.gameObject.SetActive(false);
                cutsceneBlackText.text = CutsceneMonologue[currentIndex];
                cutsceneBlackText.gameObject.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                cutsceneBlackText.gameObject.transform.parent.gameObject.SetActive(false);
                cutsceneWhiteText.text = CutsceneMonologue[currentIndex];
                cutsceneWhiteText.gameObject.transform.parent.gameObject.SetActive(true);
            }
            if(PlayAudio[currentIndex]){
                audioSource.Play();
                active = false;
                // Input stays off until the coroutine sets active again and swaps the prompt back.
                StartCoroutine(PlayAfterTime(5));
                UIText.text = "Listen";
            }
            if(anxietyToAdd.Count > currentIndex)
            AM.addOtherAnxiety(anxietyToAdd[currentIndex]);
            currentIndex++; 
        }
    }

    public void startCutscene()
    {
        // Each run starts from the first line.
        currentIndex = 0;
        GameManager.ChangeState.Invoke(true);
        cutsceneCanvas.SetActive(true);
        if (CutsceneMonologueBlack[currentIndex])
        {
            cutsceneWhiteText.gameObject.transform.parent.gameObject.SetActive(false);
            cutsceneBlackText.text = CutsceneMonologue[currentIndex];
            cutsceneBlackText.gameObject.transform.parent.gameObject.SetActive(true);
        }
        else
        {
            cutsceneBlackText.gameObject.transform.parent.gameObject.SetActive(false);
            cutsceneWhiteText.text = CutsceneMonologue[currentIndex];
            cutsceneWhiteText.gameObject.transform.parent.gameObject.SetActive(true);
        }
        if(anxietyToAdd.Count > currentIndex)
        AM.addOtherAnxiety(anxietyToAdd[currentIndex]);
        currentIndex++;
        // A positive timer delays the first X press. If the first line also has audio, both
        // coroutines run and whichever finishes first enables input.
        if (timer > 0)
        {
            StartCoroutine(PlayAfterTime(timer));
        }
        else
        {
            active = true;
        }
        // An audio first line plays and locks input for five seconds, as in proceed.
        if(PlayAudio.Count > 0 && PlayAudio[0]){
            audioSource.Play();
            active = false;
            StartCoroutine(PlayAfterTime(5));
            UIText.text = "Listen";
        }
    }

    /// <summary>
    /// Sets active and the progress prompt after the delay. Several of these can run at once, and
    /// each does the same.
    /// </summary>
    IEnumerator PlayAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        active = true;
        UIText.text = "Press [X] to progress";
    }
    void runCutscene()
    {

    }

    void endCutscene()
    {
        active = false;
        cutsceneCanvas.SetActive(false);
        GameManager.ChangeState.Invoke(false);
        foreach(GameObject G in toActivateOnEnd) G.SetActive(true);
        foreach(GameObject G in toDesactivateOnEnd) G.SetActive(false);
        // Hands over to AnxietyManager's blend toward endAnxiety and its load of scene 0.
        if (endingCutscene) AM.animatingEnd = true;
        // Destroying the object also stops a second trigger entry from restarting it; with
        // destroyOnEnd off, a restart shows the lines again from the first.
        if (destroyOnEnd) Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // This is compared by tag string, so the player object must carry the "player" tag.
        if(collision.gameObject.tag == "player")
        {
            startCutscene();
            
        }
    }
}
