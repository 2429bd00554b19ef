/*
 * Reads the Game2Correct and Game2Wrong counts from PlayerPrefs when the scene starts and shows
 * their sum as the attempt count; absent keys read as 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class EndGame2 : MonoBehaviour
{
    public TextMeshPro statusEndGame;
    // Start is called before the first frame update
    void Start()
    {
        int correct = PlayerPrefs.GetInt("Game2Correct");
        int wrong = PlayerPrefs.GetInt("Game2Wrong");
        int attempt = correct + wrong;
        statusEndGame.text = "Du greide 10 oppgaver på " + attempt.ToString() + " forsøk";
    }

}
