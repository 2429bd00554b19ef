using UnityEngine; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

/// <summary>
/// Defines no behaviour. The x value used in play is Game2Manager.xValue.
/// </summary>
public class X : MonoBehaviour
{
    float value;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
