/*
 * Opens the phone canvas on C while input is enabled, and records the chosen reply and whether it
 * was sent. Opening broadcasts true on GameManager.ChangeState, which also disables this
 * controller, so C cannot reopen the phone until closeCellPhone broadcasts false.
 */
using UnityEngine;

public class PhoneController : MonoBehaviour
{
    bool _disabled = false;

    bool writtenYes = false, writtenNo = false, sent = false;

    [SerializeField] GameObject phoneCanvas;
    // Start is called before the first frame update
    void Start()
    {
        GameManager.ChangeState += changeState;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_disabled && Input.GetKeyDown(KeyCode.C))
        {
            openCellPhone();
        }
    }

    void openCellPhone()
    {
        GameManager.ChangeState.Invoke(true);
        phoneCanvas.SetActive(true);
    }

    public void writeResponse(bool yes)
    {
        writtenYes = yes;
        writtenNo = !yes;
    }

    public void sendResponse()
    {
        sent = true;
    }

    public void closeCellPhone()
    {
        GameManager.ChangeState.Invoke(false);
        phoneCanvas.SetActive(false);
    }
    void changeState(bool state)
    {
        _disabled = state;
    }
}
