/*
 * On start, swaps the whole stick for the two broken pieces, spins toRotate, and sets the
 * AnxietyManager's end animation running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gameEnd : MonoBehaviour
{
    [SerializeField] GameObject BrokenStick1, BrokenStick2, Stick;
    [SerializeField] float time;
    [SerializeField] AnxietyManager am;
    [SerializeField] Transform toRotate;
    // Start is called before the first frame update
    void Start()
    {
        Stick.SetActive(false);
        BrokenStick1.SetActive(true);
        BrokenStick2.SetActive(true);
        StartCoroutine(ContinuousRotation(1));
        am.animatingEnd = true;
    }

    IEnumerator ContinuousRotation(float time)
    {
        // The loop takes about 100 steps of one degree each, and each step waits at least 0.01 s.
        // The turn is therefore near 100 degrees, and its duration follows the frame rate.
        for(var x = 0f;x<time;x+=0.01f)
        {
            toRotate.Rotate(Vector3.forward, 1f);
            yield return new WaitForSeconds(0.01f);
        }
        
    }

    IEnumerator quitAfter(float time)
    {
        yield return new WaitForSeconds(time);
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
    }
}
