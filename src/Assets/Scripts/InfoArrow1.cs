using UnityEngine; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

public class InfoArrow1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// A click returns to the Start scene. OnMouseDown needs a Collider.
    /// </summary>
    void OnMouseDown()
    {
        SceneManager.LoadScene("Start");
    }
}
