using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Main menu: start loads scene 1, and quit exits the built player.
/// </summary>
public class menuScript : MonoBehaviour
{

    [SerializeField] Button start, quit;
    // Start is called before the first frame update
    void Start()
    {
        start.onClick.AddListener(startClicked);
        quit.onClick.AddListener(quitClicked);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void quitClicked()
    {
        // Has no effect when running in the editor.
        Application.Quit();
    }

    void startClicked()
    {
        SceneManager.LoadScene(1);
    }
}
