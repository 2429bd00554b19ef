/*
 * Runs one round of a balance puzzle. Start picks how many number balls and x balls each side gets
 * and gives the number balls random values. It then solves for the hidden xValue so that both side
 * totals start equal. Click scripts on the balls call the Set*Status methods to mark one ball per
 * side active. Buttons call the increase, decrease and delete methods, which edit that ball and
 * keep totalLeftSideValue and totalRightSideValue in step. Update enables the check button once
 * two balls remain. CheckAnswer compares the totals, records the score in PlayerPrefs and then
 * reloads the scene, ends the game or asks Ground to tilt.
 */
using UnityEngine; using UnityEngine.UI; using System.Collections;
using System.Collections.Generic; using System.Linq; 
using TMPro; using UnityEngine.SceneManagement;

public class Game2Manager : MonoBehaviour
{
    /// <summary>
    /// Slots for up to three number balls per side (numberOfBalls). Index i lines up with
    /// ballsLeftText[i] and ballsLeftValues[i]. Start hides the slots beyond the round's count.
    /// </summary>
    public GameObject[] ballsLeft;
    public GameObject[] ballsRight;
    public TextMeshPro[] ballsLeftText;
    public TextMeshPro[] ballsRightText;
    public TextMeshPro leftBall1Text;
    public TextMeshPro leftBall2Text;
    public TextMeshPro leftBall3Text;
    /// <summary>
    /// Up to two x-ball slots per side (numberOfXBalls). Each x ball counts as xValue in its side's
    /// total.
    /// </summary>
    public GameObject[] xBallsLeft;
    public GameObject[] xBallsRight;
    /// <summary>
    /// Current face value of each shown number ball, in slot order. It is filled once in Start,
    /// then changed by the increase and decrease methods.
    /// </summary>
    public List<int> ballsLeftValues = new List<int>();
    public List<int> ballsRightValues = new List<int>();
    public float leftPosX;       // Abscissa of the left-half balls group center
    public float ballsDistance;  // Distance between the balls
    public float firstBallYPos;  // Ordinate of the first ball
    public int numberLeftBalls;
    public int numberLeftXBalls;
    public int numberRightBalls;
    public int numberRightXBalls;
    /// <summary>
    /// Running sum of everything still on the left side: the number balls plus xValue for each x
    /// ball. SetValueX makes it equal the right total at the start, and every edit keeps it
    /// current, so CheckAnswer only has to compare the two totals.
    /// </summary>
    public int totalLeftSideValue;
    public int totalRightSideValue;
    /// <summary>
    /// Slot counts that the show and unfreeze loops walk; the ball arrays must hold at least this
    /// many objects.
    /// </summary>
    int numberOfBalls = 3;
    int numberOfXBalls = 2;
    /// <summary>
    /// Scratch value shared by the retry loops of the two SetValue methods.
    /// </summary>
    int value;
    public int xValue;
    /// <summary>
    /// Balls still on the board, per side and kind. The delete methods lower them, and Update
    /// watches their sum.
    /// </summary>
    public int remainingLeftNumberBalls;
    public int remainingLeftXBalls;
    public int remainingRightNumberBalls;
    public int remainingRightXBalls;
    /// <summary>
    /// CheckAnswer hides this object outright; buttonCheck2 is the Button whose interactable flag
    /// Update turns on.
    /// </summary>
    public GameObject buttonCheck;
    public Button buttonCheck2;
    /// <summary>
    /// CheckAnswer clears this, so Update cannot re-enable the check button after an answer.
    /// </summary>
    bool buttonCheckVisible;
    public TextMeshPro textStatusResults;
    public TextMeshPro textStatusCorrect;
    public TextMeshPro textStatusWrong;

    // Start is called before the first frame update
    void Start()
    {
        // The check button stays disabled until Update sees only two balls left.
        buttonCheck2.interactable = false;
        // Scores carry over between scene reloads through PlayerPrefs, and a missing key reads as
        // 0.
        textStatusCorrect.text = PlayerPrefs.GetInt("Game2Correct").ToString();
        textStatusWrong.text = PlayerPrefs.GetInt("Game2Wrong").ToString();
        // Order matters here. The counts come first, since every later step loops over them. Both
        // x counts must be set before values are drawn, because the even-value case depends on
        // them. SetValueX then needs the finished number totals.
        SetNumberOfBalls();
        ShowLeftBalls();
        ShowRightBalls();
        SetPositionLeftBalls();
        SetPositionRightBalls();
        SetValueLeftBalls();
        SetValueRightBalls();
        SetValueX();
        ShowLeftXBalls();
        ShowRightXBalls();
        SetPositionLeftXBalls();
        SetPositionRightXBalls();
        buttonCheckVisible = true;
    }

    // Update is called once per frame
    void Update()
    {
        // The delete methods keep at least one ball per side, so a sum of 2 means exactly one ball
        // on each side.
        if(remainingLeftNumberBalls+remainingRightNumberBalls+remainingLeftXBalls+remainingRightXBalls == 2)
        {
            // Two lone x balls leave no number to compare x with, so the round is dropped and the
            // scene reloads after 3 seconds.
            if(remainingLeftXBalls+remainingRightXBalls == 2)
            {
                textStatusResults.text = "Umulig å se x-verdien";
                Invoke("NewGame", 3f);
            }
            else
            {
                // This is skipped once CheckAnswer has run, so the button stays off after an
                // answer.
                if(buttonCheckVisible == true)
                {
                    buttonCheck2.interactable = true;
                }
            }
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes its upper bound. Below 5 correct answers, each side
    /// gets 1–2 number balls and 0–1 x balls. From 5 correct answers on, each side gets 1–3 number
    /// balls and 0–2 x balls.
    /// </summary>
    void SetNumberOfBalls()
    {
        if(PlayerPrefs.GetInt("Game2Correct") < 5)
        {
            numberLeftBalls = Random.Range(1, 3);
            numberLeftXBalls = Random.Range(0, 2);
            numberRightBalls = Random.Range(1, 3);
            // The right count is redrawn until the two x counts differ. At the easy level this
            // makes exactly one side hold a single x ball.
            do
            {
                numberRightXBalls = Random.Range(0, 2);
            } while (numberRightXBalls == numberLeftXBalls);
        }
        else
        {
            numberLeftBalls = Random.Range(1, 4);
            numberLeftXBalls = Random.Range(0, 3);
            numberRightBalls = Random.Range(1, 4);
            do
            {
                numberRightXBalls = Random.Range(0, 3);
            } while (numberRightXBalls == numberLeftXBalls);
        }

        // The remaining counts start at the full counts and only go down through deletes.
        remainingLeftNumberBalls = numberLeftBalls;
        remainingLeftXBalls = numberLeftXBalls;
        remainingRightNumberBalls = numberRightBalls;
        remainingRightXBalls = numberRightXBalls;
    }


    /// <summary>
    /// Hides the unused slots from numberLeftBalls up to 3; for example, 2 left balls hides slot 2
    /// only. Slots below the count keep the active state the scene gave them.
    /// </summary>
    void ShowLeftBalls()
    {
        for(int i = 0; i<numberOfBalls; ++i)
        {
            if(i >= numberLeftBalls)
            {
                ballsLeft[i].SetActive(false);
            }
        }
    }

    void ShowRightBalls()
    {
        for(int i = 0; i<numberOfBalls; ++i)
        {
            if(i >= numberRightBalls)
            {
                ballsRight[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Stacks the shown number balls in a column at leftPosX, one ballsDistance apart, starting at
    /// firstBallYPos. The right side mirrors this at -leftPosX. For example, with a first y of 1, a
    /// distance of 0.5 and two balls, the balls sit at y = 1 and 1.5.
    /// </summary>
    void SetPositionLeftBalls()
    {
        for(int i = 0; i< numberLeftBalls; ++i)
        {
            ballsLeft[i].transform.position = new Vector3(leftPosX, firstBallYPos + i*ballsDistance , 0);
        }
    }

    void SetPositionRightBalls()
    {
        for(int i = 0; i< numberRightBalls; ++i)
        {
            ballsRight[i].transform.position = new Vector3(-leftPosX, firstBallYPos + i*ballsDistance , 0);
        }
    }

    void ShowLeftXBalls()
    {
        for(int i = 0; i<numberOfXBalls; ++i)
        {
            if(i >= numberLeftXBalls)
            {
                xBallsLeft[i].SetActive(false);
            }
        }
    }

    void ShowRightXBalls()
    {
        for(int i = 0; i<numberOfXBalls; ++i)
        {
            if(i >= numberRightXBalls)
            {
                xBallsRight[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// X balls continue the same column right after the number balls. With two number balls at y =
    /// 1 and 1.5, the x balls go to 2 and 2.5.
    /// </summary>
    void SetPositionLeftXBalls()
    {
        for(int i = 0; i< numberLeftXBalls; ++i)
        {
            xBallsLeft[i].transform.position = new Vector3(leftPosX,  firstBallYPos + numberLeftBalls*ballsDistance +i*ballsDistance, 0);
        }
    }

    void SetPositionRightXBalls()
    {
        for(int i = 0; i< numberRightXBalls; ++i)
        {
            xBallsRight[i].transform.position = new Vector3(-leftPosX, firstBallYPos + numberRightBalls*ballsDistance + i*ballsDistance , 0);
        }
    }

    /// <summary>
    /// Fills slots 0..numberLeftBalls-1 with nonzero values and sums them into totalLeftSideValue.
    /// Values are appended, so ballsLeftValues[i] matches slot i because the list starts empty on
    /// each scene load.
    /// </summary>
    void SetValueLeftBalls()
    {
        totalLeftSideValue = 0;

        for(int i=0; i< numberLeftBalls; ++i)
        {
            do
            {
                // When one side has two x balls and the other none, SetValueX halves the
                // difference of the totals, so the values are drawn even. -6 + 2·(0..5) gives -6,
                // -4, -2, 0, 2 or 4, and 0 is rejected. Otherwise any of -5..5 except 0 can be
                // drawn.
                if((numberRightXBalls == 2 && numberLeftXBalls == 0)||(numberRightXBalls == 0 && numberLeftXBalls == 2))
                {
                    value = -6 + Random.Range(0,6)*2;
                }
                else
                {
                        value = Random.Range(-5,6);
                }
            } while(value == 0);

            totalLeftSideValue += value;
            ballsLeftValues.Add(value);
            ballsLeftText[i].text = ballsLeftValues[i].ToString();
        }
    }

    /// <summary>
    /// This uses the same draw as the left side. Both sides apply the even rule together, which
    /// keeps the difference between the totals even.
    /// </summary>
    void SetValueRightBalls()
    {
        totalRightSideValue = 0;

        for(int i=0; i< numberRightBalls; ++i)
        {
            do
            {
                if((numberRightXBalls == 2 && numberLeftXBalls == 0)||(numberRightXBalls == 0 && numberLeftXBalls == 2))
                {
                    value = -6 + Random.Range(0,6)*2;
                }
                else
                {
                         value = Random.Range(-5,6);
                }     
            } while(value == 0);

            totalRightSideValue += value;
            ballsRightValues.Add(value);
            ballsRightText[i].text = ballsRightValues[i].ToString();
        }
    }

    /// <summary>
    /// Solves for xValue so both sides balance, then adds the x balls' share into the totals.
    /// Because the x counts differ, x never cancels. Example with left 1 x, right 2 x, L = 3 and R
    /// = -1: x = 4, the left total becomes 7, and the right total becomes -1 + 8 = 7.
    /// </summary>
    void SetValueX()
    {
        // Left has no x, so right has 1 or 2.
        if(numberLeftXBalls == 0)
        {
            if(numberRightXBalls == 1)
            {
                xValue = totalLeftSideValue - totalRightSideValue;
                totalRightSideValue += xValue;
            }
            else
            {
                // Right has two x balls, so x = (L - R)/2. This is exact because both totals are
                // even here. For example, L = 4 and R = -2 give x = 3 and a right total of -2 + 6
                // = 4.
                xValue = (totalLeftSideValue - totalRightSideValue)/2;
                totalRightSideValue += xValue*2;
            }
        }
        else
        {
            if(numberLeftXBalls == 1)
            {
                if(numberRightXBalls == 0)
                {
                    xValue = totalRightSideValue - totalLeftSideValue;
                    totalLeftSideValue += xValue;
                }
                else
                {
                    xValue = totalLeftSideValue - totalRightSideValue;
                    totalLeftSideValue += xValue;
                    totalRightSideValue += 2*xValue;
                }
            }
            else
            {
                if(numberRightXBalls == 0)
                {
                    // Left holds two x balls and right holds none; the even draws keep R - L
                    // divisible by 2.
                    xValue = (totalRightSideValue - totalLeftSideValue)/2;
                    totalLeftSideValue += xValue*2;
                }
                else
                {
                    // Left has 2 x and right has 1 x. x = R - L makes the left total L + 2(R - L)
                    // = 2R - L and the right total R + (R - L) = 2R - L.
                    xValue = totalRightSideValue - totalLeftSideValue;
                    totalLeftSideValue += xValue*2;
                    totalRightSideValue += xValue;
                }
            }
        }
    }

    /// <summary>
    /// The left number-ball click scripts call this with slot 0–2. It deselects every left x ball,
    /// then marks only the chosen number ball "active" in green and the rest "inactive" in grey, so
    /// at most one left ball is active. A number at or above numberLeftBalls selects none.
    /// </summary>
    public void SetLeftBallStatus(int number)
    {
        for(int i=0; i< numberLeftXBalls; ++i)
        {
            xBallsLeft[i].tag = "inactive";
            xBallsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
        }

        for(int i=0; i< numberLeftBalls; ++i)
        {
            if(i == number)
            {
                ballsLeft[i].tag = "active";
                ballsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(61,255,0,255);
            }
            else
            {
                ballsLeft[i].tag = "inactive";
                ballsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
            }
        }
    }

    public void SetRightBallStatus(int number)
    {
        for(int i=0; i< numberRightXBalls; ++i)
        {
            xBallsRight[i].tag = "inactive";
            xBallsRight[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
        }

        for(int i=0; i< numberRightBalls; ++i)
        {
            if(i == number)
            {
                ballsRight[i].tag = "active";
                ballsRight[i].GetComponent<SpriteRenderer>().color = new Color32(61,255,0,255);
            }
            else
            {
                ballsRight[i].tag = "inactive";
                ballsRight[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
            }
        }
    }

    /// <summary>
    /// Mirror of SetLeftBallStatus for x balls. It clears the number balls first, so one side never
    /// has a number ball and an x ball active at once.
    /// </summary>
    public void SetLeftXBallStatus(int number)
    {
        for(int i=0; i< numberLeftBalls; ++i)
        {
            ballsLeft[i].tag = "inactive";
            ballsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
        }

        for(int i=0; i< numberLeftXBalls; ++i)
        {
            if(i == number)
            {
                xBallsLeft[i].tag = "active";
                xBallsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(61,255,0,255);
            }
            else
            {
                xBallsLeft[i].tag = "inactive";
                xBallsLeft[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
            }
        }
    }

    public void SetRightXBallStatus(int number)
    {
        for(int i=0; i< numberRightBalls; ++i)
        {
            ballsRight[i].tag = "inactive";
            ballsRight[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
        }

        for(int i=0; i< numberRightXBalls; ++i)
        {
            if(i == number)
            {
                xBallsRight[i].tag = "active";
                xBallsRight[i].GetComponent<SpriteRenderer>().color = new Color32(61,255,0,255);
            }
            else
            {
                xBallsRight[i].tag = "inactive";
                xBallsRight[i].GetComponent<SpriteRenderer>().color = new Color32(225,225,225,255);
            }
        }
    }

    /// <summary>
    /// Adds 1 to the active left number ball and to the side total together, which keeps the total
    /// equal to the shown values. It changes nothing when an x ball or no ball is active.
    /// </summary>
    public void IncreaseNumberLeftBall()
    {
        for(int i =0; i < numberLeftBalls; ++i)
        {
            if(ballsLeft[i].tag == "active")
            {
                totalLeftSideValue++;
                ballsLeftValues[i]++;
                ballsLeftText[i].text = ballsLeftValues[i].ToString();
            }
        }
    }

    public void IncreaseNumberRightBall()
    {
        for(int i =0; i < numberRightBalls; ++i)
        {
            if(ballsRight[i].tag == "active")
            {
                totalRightSideValue++;
                ballsRightValues[i]++;
                ballsRightText[i].text = ballsRightValues[i].ToString();
            }
        }
    }

    /// <summary>
    /// Same as the increase, with 1 taken away instead.
    /// </summary>
    public void DecreaseNumberLeftBall()
    {
        for(int i =0; i < numberLeftBalls; ++i)
        {
            if(ballsLeft[i].tag == "active")
            {
                totalLeftSideValue--;
                ballsLeftValues[i]--;
                ballsLeftText[i].text = ballsLeftValues[i].ToString();
            }
        }
    }

    public void DecreaseNumberRightBall()
    {
        for(int i =0; i < numberRightBalls; ++i)
        {
            if(ballsRight[i].tag == "active")
            {
                totalRightSideValue--;
                ballsRightValues[i]--;
                ballsRightText[i].text = ballsRightValues[i].ToString();
            }
        }
    }

    /// <summary>
    /// Removes the active left ball, but only while the side holds more than one ball, so each side
    /// keeps at least one. The ball's current value, including any edits, comes off the total; for
    /// an x ball, xValue comes off.
    /// </summary>
    public void DeleteLeftBall()
    {
        if(remainingLeftNumberBalls + remainingLeftXBalls > 1)
        {
            for(int i =0; i < numberLeftBalls; ++i)
            {
                if(ballsLeft[i].tag == "active")
                {
                    totalLeftSideValue -= ballsLeftValues[i];
                    ballsLeft[i].tag = "inactive";
                    ballsLeft[i].SetActive(false);
                    remainingLeftNumberBalls--;
                }
            }
            // An x ball can be removed only while more than one x ball is on the board across both
            // sides, so at least one x stays. Otherwise the x ball is left in place and no message
            // is shown.
            if(remainingLeftXBalls + remainingRightXBalls > 1)
            {
                for(int i = 0; i < numberLeftXBalls; ++i)
                {
                    if(xBallsLeft[i].tag == "active")
                    {
                        xBallsLeft[i].tag = "inactive";
                        xBallsLeft[i].SetActive(false);
                        remainingLeftXBalls--;
                        totalLeftSideValue -= xValue;
                    }
                }
            }
        }
        else
        {
            textStatusResults.text = "Det må være minst én kule på hver side";
            Invoke("DeleteTextStatus", 3f);
        }
    }

    /// <summary>
    /// Right-side copy of DeleteLeftBall, with the same rules: one ball kept per side and one x
    /// kept overall.
    /// </summary>
    public void DeleteRightBall()
    {
        if(remainingRightNumberBalls + remainingRightXBalls > 1)
        {
            for(int i =0; i < numberRightBalls; ++i)
            {
                if(ballsRight[i].tag == "active")
                {
                    totalRightSideValue -= ballsRightValues[i];
                    ballsRight[i].tag = "inactive";
                    ballsRight[i].SetActive(false);
                    remainingRightNumberBalls--;
                }
            }
            if(remainingLeftXBalls + remainingRightXBalls > 1)
            {
                for(int i = 0; i < numberRightXBalls; ++i)
                {
                    if(xBallsRight[i].tag == "active")
                    {
                        xBallsRight[i].tag = "inactive";
                        xBallsRight[i].SetActive(false);
                        remainingRightXBalls--;
                        totalRightSideValue -= xValue;
                    }
                }
            }
        }
        else
        {
            textStatusResults.text = "Det må være minst én kule på hver side";
            Invoke("DeleteTextStatus", 3f);
        }
    }

    /// <summary>
    /// Hides the check button and stops Update from re-enabling it. Equal totals count as correct.
    /// Otherwise the ground tilts toward the larger total and a wrong answer is recorded.
    /// </summary>
    public void CheckAnswer()
    {
        buttonCheckVisible = false;
        buttonCheck.SetActive(false);

        if(totalLeftSideValue == totalRightSideValue)
        {
            int correctAnswers = PlayerPrefs.GetInt("Game2Correct") + 1;
            PlayerPrefs.SetInt("Game2Correct", correctAnswers);
            textStatusCorrect.text = correctAnswers.ToString();
            textStatusResults.text = "RIKTIG!";
            Invoke("DeleteTextStatus", 3f);
            // Ten correct answers end the game after 2 seconds; otherwise a new round loads after
            // 2 seconds.
            if(correctAnswers == 10)
            {
                Invoke("EndGame", 2f);
            }
            else
            {
                Invoke("NewGame", 2f);
            }
            
        }
        else
        {
           // Ground reloads Game2 itself when its tilt finishes, so nothing is queued here.
           if(totalLeftSideValue > totalRightSideValue)
           {
                GameObject.Find("Ground").GetComponent<Ground>().StartTiltLeft();
                int wrongAnswers = PlayerPrefs.GetInt("Game2Wrong") + 1;
                PlayerPrefs.SetInt("Game2Wrong", wrongAnswers);
                textStatusWrong.text = wrongAnswers.ToString();     
           }
           else
           {
                GameObject.Find("Ground").GetComponent<Ground>().StartTiltRight();
                int wrongAnswers = PlayerPrefs.GetInt("Game2Wrong") + 1;
                PlayerPrefs.SetInt("Game2Wrong", wrongAnswers);
                textStatusWrong.text = wrongAnswers.ToString();
           }
        }

        // Frees the rigidbodies of every ball slot, hidden and deleted ones included, so the balls
        // move under physics for either outcome.
        for(int i=0; i<numberOfBalls; ++i)
        {
            ballsLeft[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            ballsRight[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }

        for(int i = 0; i<numberOfXBalls; ++i)
        {
            xBallsLeft[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            xBallsRight[i].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;

        }
    }

    /// <summary>
    /// Clears only the result message; it is queued with Invoke after status messages are shown.
    /// </summary>
    public void DeleteTextStatus()
    {
        textStatusResults.text = "";
    }

    void NewGame()
    {
        SceneManager.LoadScene("Game2");
    }

    void EndGame()
    {
        SceneManager.LoadScene("EndGame2");
    }
}
