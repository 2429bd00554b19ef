using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Restarts from the end screen by clearing the Game2 counters before loading "Game2".
/// </summary>
public class EndArrow1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        PlayerPrefs.DeleteKey("Game2Correct");
        PlayerPrefs.DeleteKey("Game2Wrong");
        SceneManager.LoadScene("Game2"); 
    }
}
