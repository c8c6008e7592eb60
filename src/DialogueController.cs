/*
 * Runs a timing minigame for speaking a sentence. Each word is shown in turn, and the player
 * presses space while the moving word driven by wordController overlaps the zone. A hit appends
 * the word and advances; a miss adds 10 anxiety, writes a stutter fragment and slows the word for
 * later attempts. setUp starts it, optionally after showing the NPC line for two seconds, and the
 * calling dialogue hears of the finish through minigameFinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueController : MonoBehaviour
{
    [SerializeField] Rect zone;
    [SerializeField] GameObject zoneGO;
    [SerializeField] Rect word;
    [SerializeField] AnxietyManager AM;
    [SerializeField] GameObject wordGO;
    [SerializeField] wordController _wordController;
    [SerializeField] float startingSpeed = 600;
    [SerializeField] float wrongFactor = .8f;
    [SerializeField] TextMeshProUGUI textSoFar;
    [SerializeField] TextMeshProUGUI currentWordText;
    [SerializeField] TextMeshProUGUI NPCText;
    private int numberOfMistakes = 0;
    bool disabled = true;
    string currentWord = "0";
    string currentSentence = "Hello how are you?";
    private dialogue parent;
    string[] words;
    bool firstMistakeOnWord = true;

    int currentIndex = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// With an NPC line, the player's sentence starts two seconds later, and a null sentence at
    /// that point just ends the exchange.
    /// </summary>
    public void setUp(string sentence, string NPCsentence, dialogue callingDialogue)
    {
        textSoFar.text = string.Empty;
        parent = callingDialogue;
        if(NPCsentence != null)
        {
            showNPCText(NPCsentence);
            StartCoroutine(startMinigameAfterTime(2,sentence));
        } else
        {
            startMinigame(sentence);
        }
            
    }

    private void showNPCText(string text)
    {
        NPCText.text = text;
    }
    // Update is called once per frame
    void Update()
    {
        if(!disabled && Input.GetKeyDown("space"))
        {
            ResolveNewWord();
        }
    }

    /// <summary>
    /// The word stops while the result is applied. Tracing the text for "hello": a miss writes "
    /// h-", a second miss writes "h-", then a hit appends with no space, so the text reads "
    /// h-h-hello".
    /// </summary>
    void ResolveNewWord()
    {
        _wordController.speed = 0;
        if(_wordController.isOnZone)
        {
            if(firstMistakeOnWord)
            {
                textSoFar.text += " ";
            }
            textSoFar.text += currentWord;
            currentIndex++;
            if(currentIndex >= words.Length)
            {
                endMinigame();
                return;
            } else 
            {
                currentWord = words[currentIndex];
                currentWordText.text = currentWord;
                firstMistakeOnWord = true;
            }
        }
        else
        {
            AM.addOtherAnxiety(10);
            numberOfMistakes++;
            if(firstMistakeOnWord)
            {
                firstMistakeOnWord = false;
                textSoFar.text += " " + currentWord[0] + "-";
            }
            else
            {
                textSoFar.text += currentWord[0] + "-";
            }
        }
        // After each press the word is repositioned and held still for one second, then it moves
        // at the recalculated speed.
        _wordController.setNewRandomPosition();
        StartCoroutine(SetNewSpeedAfterTime(1));
    }

    string getNewWord()
    {
        return "1";
    }

    float getNewSpeed()
    {
        // Speed shrinks geometrically with mistakes, so two mistakes give 600 * 0.8^2 = 384. The
        // count is not reset between sentences.
        return startingSpeed * Mathf.Pow(wrongFactor,numberOfMistakes);
    }

    IEnumerator SetNewSpeedAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        _wordController.speed = getNewSpeed();
    }

    IEnumerator startMinigameAfterTime(float time,string sentence)
    {
        yield return new WaitForSeconds(time);
        if(sentence != null)
        {
            startMinigame(sentence);
        }
        else
        {
            endMinigame();
        }

    }

    void startMinigame(string sentence)
    {
        disabled = false;
        currentIndex = 0;
        currentSentence = sentence;
        // Words are split on single spaces and resolved in order through currentIndex.
        words = currentSentence.Split(' ');
        currentWord = words[0];
        currentWordText.text = currentWord;
        _wordController.speed = getNewSpeed();
        zoneGO.SetActive(true);
        wordGO.SetActive(true);
    }

    void endMinigame()
    {
        disabled = true;
        zoneGO.SetActive(false);
        wordGO.SetActive(false);
        parent.minigameFinished();
    }

    void showMessage(string message)
    {

    }

    

    
}
