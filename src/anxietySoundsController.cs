using UnityEngine;

/// <summary>
/// Scales both loops with the anxiety level each frame; at level 50 with defaults, heartbeat is 0.5
/// and ringing 0.25.
/// </summary>
public class anxietySoundsController : MonoBehaviour
{
    [SerializeField] private AudioSource ringing;
    [SerializeField] private AudioSource heartbeat;
    [SerializeField] private AnxietyManager _aManager;
    [SerializeField] private float maxRingingVolume = 0.5f;
    [SerializeField] private float maxHeartbeatVolume = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The level is clamped to 0..100 by AnxietyManager, so volume stays between zero and the
        // configured maximum.
        heartbeat.volume = maxHeartbeatVolume * _aManager.getAnxietyLevel() /100f;
        ringing.volume = maxRingingVolume * _aManager.getAnxietyLevel() / 100f;
    }
}
