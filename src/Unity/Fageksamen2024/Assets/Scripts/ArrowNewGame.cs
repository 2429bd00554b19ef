using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Starts a fresh Game1 session from the menu.
/// </summary>
public class ArrowNewGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        // Deleting both keys makes GetInt return its default of 0, so the counters and the attempt
        // total restart.
        PlayerPrefs.DeleteKey("Game1Correct");
        PlayerPrefs.DeleteKey("Game1Wrong");
        SceneManager.LoadScene("Game1"); 
    }
}
