using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens the info scene for game 1 when clicked.
/// </summary>
public class ArrowRight1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnMouseDown()
    {
        // This function is called when the mouse button is pressed down over the GameObject
        SceneManager.LoadScene("InfoGame1"); 
    }
}
