using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the configured build index as soon as this object starts.
/// </summary>
public class NextScene : MonoBehaviour
{
    [SerializeField] int nextScene;
    // Start is called before the first frame update
    void Start()
    {
        SceneManager.LoadScene(nextScene);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
