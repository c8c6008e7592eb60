/*
 * Recomputes the player's anxiety every frame as the sum of three parts: nearness to each listed
 * NPC, a running total of event anxiety kept in the tagged data object across scenes, and a
 * mouse-position term set by the phone UI. The sum is clamped to 0 to 100 unless anxietyFixed is
 * set, and reaching 100 loads scene 4. Setting animatingEnd blends the level toward endAnxiety
 * over endAnimationDuration and then loads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class AnxietyManager : MonoBehaviour
{
    [SerializeField] int anxietyLevel;
    [SerializeField] bool anxietyFixed;
    [SerializeField] int anxietyFromNPCs, otherAnxiety,anxietyFromMousePosition;
    [SerializeField] GameObject player;

    [SerializeField] GameObject[] NPCs;
    [SerializeField] float[] anxietyMax;

    public bool animatingEnd = false;
    [SerializeField] float endAnimationDuration = 2f;
    float endAnimationTimer = 0;
    [SerializeField] int endAnxiety = 150;
    int startingEndAnxiety = 0;

    private data persistentData;
    // Start is called before the first frame update
    void Start()
    {
        persistentData = GameObject.FindGameObjectsWithTag("data")[0].GetComponent<data>();
        otherAnxiety = persistentData.anxietyLevel;
    }

    // Update is called once per frame
    void Update()
    {
        if(animatingEnd)
        {
            // The timer is zero only on the first animated frame, so the starting level is
            // captured once.
            if (endAnimationTimer == 0) startingEndAnxiety = anxietyLevel; 
            endAnimationTimer += Time.deltaTime;
            if(endAnimationTimer > endAnimationDuration)
            {
                animatingEnd = false;
                SceneManager.LoadScene(0);
                // The menu is loading, so the level is not checked for a loss.
                return;
            }
            // This is a linear blend: a start of 40, an endAnxiety of 150 and 1 of 2 seconds gone
            // give 40*0.5+150*0.5 = 95. The blended value only survives the frame when
            // anxietyFixed is set, since otherwise the clamped sum below replaces it.
            anxietyLevel = (int)(startingEndAnxiety * (1-endAnimationTimer / endAnimationDuration) + endAnxiety * (endAnimationTimer / endAnimationDuration));
        }
        var distanceAnxiety = 0f;
        for (int i =0;i<NPCs.Length;i++)
        {
            var distance = Vector2.Distance(player.transform.position, NPCs[i].transform.position);
            // NPCs and anxietyMax are parallel arrays: a max of 5 at distance 2 adds 3, and a
            // distance of 5 or more adds 0.
            distanceAnxiety += Mathf.Clamp(anxietyMax[i]-distance,0,anxietyMax[i]);
        }
        anxietyFromNPCs = (int)distanceAnxiety;
        if(!anxietyFixed)
        { 
            anxietyLevel = Mathf.Clamp(anxietyFromNPCs+otherAnxiety+anxietyFromMousePosition, 0, 100);
            persistentData.anxietyLevel = otherAnxiety;
        }
        if (anxietyLevel >= 100 && !animatingEnd) gameLost();
    }

    void gameLost()
    {
        SceneManager.LoadScene(4);
    }

    public void setAnxietyFromMouseLocation(int anxiety)
    {
        anxietyFromMousePosition = anxiety;
    }
    public float getAnxietyLevel()
    {
        return anxietyLevel;
    }

    public void addOtherAnxiety(int anxiety)
    {
        otherAnxiety += anxiety;
    }
}
