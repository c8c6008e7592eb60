/*
 * Drives the phone canvas: restores the reply stage from the persistent data object, feeds
 * mouse-proximity anxiety to the AnxietyManager each frame, and handles the write and send
 * buttons. The stage moves from unwritten, to written but unsent, to sent. Each step hides its
 * buttons, adds anxiety once, and records its flag in data so a later scene opens at the same
 * stage. Pressing C zeroes the mouse term, enables the end objects, and closes the phone through
 * PhoneController.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class phoneCanvasController : MonoBehaviour
{
    [SerializeField] PhoneController pc;
    [SerializeField] AnxietyManager _aMan;
    [SerializeField] float maxAnxietyFromLocation;
    [SerializeField] int anxietyFromYes, anxietyFromNo,anxietyFromSend,anxietyFromNotDoingAnything;
    [SerializeField] Button writeYes, writeNo, send;
    [SerializeField] float distance;
    [SerializeField] List<GameObject> toDisableOnStartup;
    [SerializeField] List<GameObject> toEnableOnEnd;
    private bool messageWritten = false;
    private bool messageSent = false;
    private data persistentData;

    // Start is called before the first frame update
    void Start()
    {
        writeYes.onClick.AddListener(() => writeResponse(true));
        writeNo.onClick.AddListener(() => writeResponse(false));
        send.onClick.AddListener(sendResponse);
        persistentData = GameObject.FindGameObjectWithTag("data").GetComponent<data>();
        messageWritten = persistentData.responseWritten;
        messageSent = persistentData.responseSent;
        foreach(var G in toDisableOnStartup)
        {
            G.SetActive(false);
        }
        // A written but unsent reply shows only Send, and a sent one hides Send too.
        if (messageWritten)
        {
            writeNo.gameObject.SetActive(false);
            writeYes.gameObject.SetActive(false);
            send.gameObject.SetActive(true);
        }
        if (messageSent)
            send.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        if(!messageWritten)
        {
            Vector3 mousePosition = Input.mousePosition;
            float distanceYes = Vector3.Distance(writeYes.gameObject.transform.position, mousePosition);
            distance = distanceYes;
            // Anxiety falls by 1 for every 10 units between the mouse and the Yes button. With
            // anxietyFromYes at 30, a distance of 100 gives 20, and a distance of 300 or more
            // gives 0.
            var Anxiety = (int)Mathf.Clamp(anxietyFromYes - (distanceYes / 10), 0, anxietyFromYes);
            _aMan.setAnxietyFromMouseLocation(Anxiety);
        } else if (!messageSent)
            {
            Vector3 mousePosition = Input.mousePosition;
            float distanceSend = Vector3.Distance(send.gameObject.transform.position, mousePosition);
            distance = distanceSend;
            var Anxiety = (int)Mathf.Clamp(anxietyFromSend - (distanceSend / 10), 0, anxietyFromSend);
            _aMan.setAnxietyFromMouseLocation(Anxiety);
        } else
        {
            // Once the reply is sent, the mouse no longer adds anxiety.
            _aMan.setAnxietyFromMouseLocation(0);
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            // This is cleared because the last value set stays in AnxietyManager until it is set
            // again.
            _aMan.setAnxietyFromMouseLocation(0);
            foreach (var G in toEnableOnEnd)
                G.SetActive(true);
            pc.closeCellPhone();   
        }
    }

    void writeResponse(bool yes)
    {
        pc.writeResponse(yes);
        writeNo.gameObject.SetActive(false);
        writeYes.gameObject.SetActive(false);
        send.gameObject.SetActive(true);
        messageWritten = true;
        if (yes) _aMan.addOtherAnxiety(anxietyFromYes);
        else _aMan.addOtherAnxiety(anxietyFromNo);

        // Stored so that reopening the phone in a later scene skips straight to Send.
        persistentData.responseWritten = true;
    }

    void sendResponse()
    {
        messageSent = true;
        pc.sendResponse();
        send.gameObject.SetActive(false);
        _aMan.addOtherAnxiety(anxietyFromSend);
        persistentData.responseSent = true;
    }
}
