using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records five seconds from the default device at 44100 Hz into the source's clip.
/// </summary>
public class microphone : MonoBehaviour
{
    AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        
        audioSource = GetComponent<AudioSource>();
        // Null selects the default device; false means recording stops after five seconds rather
        // than looping.
        audioSource.clip = Microphone.Start(null,false,5,44100);
    }

    IEnumerator PlayAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        audioSource.Play();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
