using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the end screen for the "Start" scene and keeps the stored counters.
/// </summary>
public class EndArrow2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        SceneManager.LoadScene("Start"); 
    }
}
