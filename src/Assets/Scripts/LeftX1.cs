/*
 * On click, selects left x ball slot 0 through the Game2Manager object, deselecting every other
 * left ball.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

public class LeftX1 : MonoBehaviour
{
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        GameObject.Find("Game2Manager").GetComponent<Game2Manager>().SetLeftXBallStatus(0);
    }
}
