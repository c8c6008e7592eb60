/*
 * Plays the same line-by-line flow as cutsceneScript: it steps on X through the black or white
 * text panels, pauses five seconds on audio lines, and freezes other input through
 * GameManager.ChangeState, but it adds no anxiety per line. On the last press it restores input,
 * toggles the configured objects, can set AnxietyManager.animatingEnd, and destroys itself unless
 * destroyOnEnd is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class endGameCutscene : MonoBehaviour
{
    /// <summary>
    /// The lines and their black-panel flags must match in length. PlayAudio is read for every line
    /// after the first, and for the first only when the list is non-empty.
    /// </summary>
    [SerializeField] List<string> CutsceneMonologue;
    [SerializeField] List<bool> CutsceneMonologueBlack;
    [SerializeField] List<bool> PlayAudio;
    [SerializeField] private bool RunOnStart;

    [SerializeField] private GameObject cutsceneCanvas;
    [SerializeField] TextMeshProUGUI cutsceneWhiteText;
    [SerializeField] TextMeshProUGUI cutsceneBlackText;

    [SerializeField] AnxietyManager AM;
    [SerializeField] float timer;
    [SerializeField] AudioSource audioSource;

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
                // active stays false until the coroutine restores it, so X presses during the clip
                // are ignored.
                StartCoroutine(PlayAfterTime(5));
                UIText.text = "Listen";
            }
            currentIndex++; 
        }
    }

    public void startCutscene()
    {
        // Each run starts from the first line.
        currentIndex = 0;
        // Broadcasting true stops player movement and phone input until endCutscene broadcasts
        // false.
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
        currentIndex++;
        // With a positive timer and an audio first line, both delay coroutines run, and whichever
        // finishes first enables X.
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
    /// Re-enables stepping and resets the prompt text that audio lines replace with "Listen".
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
        if (endingCutscene) AM.animatingEnd = true;
        // Destroying the object stops later trigger entries. With destroyOnEnd off, a new entry
        // replays the scene from the first line.
        if (destroyOnEnd) Destroy(this.gameObject);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only colliders tagged "player" start the scene.
        if(collision.gameObject.tag == "player")
        {
            startCutscene();
            
        }
    }
}
