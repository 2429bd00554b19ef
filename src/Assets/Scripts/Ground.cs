/*
 * Tilts this object after a wrong answer. StartTiltLeft or StartTiltRight sets the tilt flag,
 * resets the step count and starts a coroutine. The coroutine turns the object about z every 0.02
 * seconds, by +0.2 degrees for left and -0.2 for right. After 200 steps, which is 40 degrees in
 * about 4 seconds, it clears the flag and reloads the Game2 scene.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

public class Ground : MonoBehaviour
{
    bool tilt;
    int tiltSteps;
    // Start is called before the first frame update
    void Start()
    {
        tilt = false;
    }

    public void StartTiltLeft()
    {
        tilt = true;
        tiltSteps = 0;
        StartCoroutine("TiltLeft");
    }

    IEnumerator TiltLeft ()
    {
        for(;;)
        {
            // The count is checked before rotating, so exactly 200 turns happen before the reload.
            if(tiltSteps == 200)
            {
                tilt = false;
                SceneManager.LoadScene("Game2");
            }

            if(tilt == true)
            {
                transform.Rotate(0 ,0, 0.2f);
                tiltSteps++;
                yield return new WaitForSeconds(0.02f);
            }
            else
            {
                yield return null;
            }
        }
    }

    public void StartTiltRight()
    {
        tilt = true;
        tiltSteps = 0;
        StartCoroutine("TiltRight");
    }

    IEnumerator TiltRight ()
    {
        for(;;)
        {
            if(tiltSteps == 200)
            {
                tilt = false;
                SceneManager.LoadScene("Game2");
            }

            if(tilt == true)
            {
                transform.Rotate(0 ,0, -0.2f);
                tiltSteps++;
                yield return new WaitForSeconds(0.02f);
            }
            else
            {
                yield return null;
            }
        }
    }
}
