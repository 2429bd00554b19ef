/*
 * Clears all four score keys whenever this scene starts, so old scores do not carry over. Each
 * start method sets its game's correct and wrong counts to 0, then loads that game's scene.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.DeleteKey("Game2Correct");
        PlayerPrefs.DeleteKey("Game2Wrong");
        PlayerPrefs.DeleteKey("Game1Correct");
        PlayerPrefs.DeleteKey("Game1Wrong");
    }

    public void StartGame1()
    {
        PlayerPrefs.SetInt("Game1Correct", 0);
        PlayerPrefs.SetInt("Game1Wrong", 0);
        SceneManager.LoadScene("Game1");
    }

    public void StartGame2()
    {
        PlayerPrefs.SetInt("Game2Correct", 0);
        PlayerPrefs.SetInt("Game2Wrong", 0);
        SceneManager.LoadScene("Game2");
    }
}
