/*
 * Runs each round of the seesaw game. Game1, Game2 or Game3 on the same GameObject writes a
 * problem into the box labels. CheckAnswer asks that component for masses computed from the slider
 * guess, which it reports back through SetMass. The masses set the labels, box scale and
 * Rigidbody2D weights, and the result updates the Game1Correct and Game1Wrong PlayerPrefs counters
 * for every subgame. Timed Invoke calls then reset after a miss, start a new problem after a hit,
 * or load EndGame1 at ten correct answers.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject leftBox;
    public GameObject rightBox;
    public GameObject Seesaw;
    public TextMeshPro textLeft;
    public TextMeshPro textRight;
    public Slider inputSlider;
    public TextMeshPro sliderValue;

    private float leftBoxMass, rightBoxMass;
    /// <summary>
    /// These hold the current problem's labels so that ResetScene can restore them after the boxes
    /// have shown masses.
    /// </summary>
    private string currentTextLeft, currentTextRight;
    private float deltaBoxMass;
    /// <summary>
    /// This flag is true while a check is allowed. CheckAnswer clears it, so repeated presses do
    /// nothing until ResetScene or NewProblem sets it again.
    /// </summary>
    private bool buttonCheck;
    private string xPlace;

    /// <summary>
    /// A value from 1 to 3 that is remembered so that CheckAnswer calls SetMass on the component
    /// that built the problem.
    /// </summary>
    private int gameType;
    public TextMeshPro textStatusCorrect, textStatusWrong, textStatus;


    // Start is called before the first frame update
    void Start()
    {
        NewProblem();
    }

    public void NewProblem()
    {
        textStatusCorrect.text = PlayerPrefs.GetInt("Game1Correct").ToString();
        textStatusWrong.text = PlayerPrefs.GetInt("Game1Wrong").ToString();
        buttonCheck = true;
        currentTextLeft = "";
        currentTextRight = "";
        // ResetScene runs before the new problem is built, so it shows empty labels that the
        // subgame's SetText then fills.
        ResetScene();
        // reset
        
        gameType = Random.Range(1, 4);

        if(gameType == 1)
        {
            GetComponent<Game1>().CreateProblem();
        } else if( gameType == 2)
        {
            GetComponent<Game2>().CreateProblem();
        }
        else
        {
            GetComponent<Game3>().CreateProblem();
        }
    }

    public void SetText(string leftText, string rightText)
    {
        // Set the text in the boxes
        currentTextLeft = leftText;
        currentTextRight = rightText;
        textLeft.text = currentTextLeft;
        textRight.text = currentTextRight;
    }

    public float GetSliderValue()
    {
        // The slider is offset by 10, so a slider value of 13 means a guess of 3.
        return inputSlider.value-10;
    }

    public void SetMass(float leftMass, float rightMass)
    {
        leftBoxMass = leftMass;
        rightBoxMass = rightMass;
    }

    public void CheckAnswer()
    {
        
        if(buttonCheck)
        {
            buttonCheck = false;
            // The chosen component calls GetSliderValue and then SetMass here, so leftBoxMass and
            // rightBoxMass are current before they are shown.
            if(gameType == 1)
            {
                GetComponent<Game1>().SetMass();
            }
            else if(gameType == 2)
            {
                GetComponent<Game2>().SetMass();
            }
            else
            {
                GetComponent<Game3>().SetMass();
            } 

            textLeft.text = leftBoxMass.ToString();
            textRight.text = rightBoxMass.ToString();
            TiltSeesaw();
            if (leftBoxMass == rightBoxMass)
            {
                textStatus.text = "RIKTIG!";
                // Invoke finds methods by name string, so renaming DeleteText, EndGame, NewProblem
                // or ResetScene breaks these delayed calls.
                Invoke("DeleteText", 2f);
                int correct = PlayerPrefs.GetInt("Game1Correct")+1;
                PlayerPrefs.SetInt("Game1Correct", correct);
                textStatusCorrect.text = correct.ToString();
                // The game ends only when the counter reaches exactly 10, and that path starts no
                // new problem.
                if(correct == 10){
                    Invoke("EndGame", 2f);
                }else{
                    Invoke("NewProblem", 2f);
                }

            }
            else
            {
                int wrong = PlayerPrefs.GetInt("Game1Wrong")+1;
                PlayerPrefs.SetInt("Game1Wrong", wrong);
                textStatusWrong.text = wrong.ToString();
                // A miss keeps the same problem: after 5 s, ResetScene restores its labels and
                // re-enables checking.
                Invoke("ResetScene", 5f);
            }
        }
        
        
    }

    private void TiltSeesaw()
    {
        textLeft.text = leftBoxMass.ToString();
        textRight.text = rightBoxMass.ToString();

        // Only the box on the x side changes size. It grows by 0.5 per 10 units of difference when
        // heavier and shrinks when lighter, clamped at 1.5 and 0.5. Example: left 6, right 2 with
        // x on the left gives 1 + 0.5·0.4 = 1.2.
        if(leftBoxMass > rightBoxMass)
        {
            deltaBoxMass = leftBoxMass - rightBoxMass;
            if(xPlace == "left")
            {
                if(deltaBoxMass < 10)
                {
                    leftBox.transform.localScale = new Vector3(1.0f+(0.5f*(deltaBoxMass/10f)), 1.0f+(0.5f*(deltaBoxMass/10f)), 0f);
                }
                else
                {
                    leftBox.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                }
            }
            else
            {
                if(deltaBoxMass < 10)
                {
                    rightBox.transform.localScale = new Vector3(1.0f-(0.5f*(deltaBoxMass/10f)), 1.0f-(0.5f*(deltaBoxMass/10f)), 0f);
                }
                else
                {
                    rightBox.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
                }
            }
            // The heavier side gets mass 2. With equal masses neither branch runs, so the masses
            // from ResetScene stay.
            leftBox.GetComponent<Rigidbody2D>().mass = 2f;
            rightBox.GetComponent<Rigidbody2D>().mass = 1f;
        }

        if(rightBoxMass > leftBoxMass)
        {
            deltaBoxMass = rightBoxMass - leftBoxMass;
            if(xPlace == "left")
            {
                if(deltaBoxMass < 10)
                {
                    leftBox.transform.localScale = new Vector3(1.0f-(0.5f*(deltaBoxMass/10f)), 1.0f-(0.5f*(deltaBoxMass/10f)), 0f);
                }
                else
                {
                    leftBox.transform.localScale = new Vector3(0.5f, 0.5f, 0f);
                }
            }
            else
            {
                if(deltaBoxMass < 10)
                {
                    rightBox.transform.localScale = new Vector3(1.0f+(0.5f*(deltaBoxMass/10f)), 1.0f+(0.5f*(deltaBoxMass/10f)), 0f);
                }
                else
                {
                    rightBox.transform.localScale = new Vector3(1.5f, 1.5f, 0f);
                }
            }
            leftBox.GetComponent<Rigidbody2D>().mass = 1f;
            rightBox.GetComponent<Rigidbody2D>().mass = 2f;
        }
        leftBox.transform.position += new Vector3(0, 0.01f, 0);
        rightBox.transform.position += new Vector3(0, 0.01f, 0);
    }

    public void ResetScene()
    {
        textStatusCorrect.text = PlayerPrefs.GetInt("Game1Correct").ToString();
        textStatusWrong.text = PlayerPrefs.GetInt("Game1Wrong").ToString();
        inputSlider.value = 10;
        buttonCheck = true;
        // set the boxes in place
        leftBox.transform.position = new Vector3(-3.0f, 7, 0);
        rightBox.transform.position = new Vector3(3.0f, 7, 0);

        leftBox.transform.localScale = new Vector3(1f, 1f, 0f);
        rightBox.transform.localScale = new Vector3(1f, 1f, 0f);

        // set mass to 0
        leftBox.GetComponent<Rigidbody2D>().mass = 0.0f;
        rightBox.GetComponent<Rigidbody2D>().mass = 0.0f;
        Seesaw.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        leftBox.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        rightBox.transform.rotation = Quaternion.Euler(0f, 0f, 0f);

        textLeft.text = currentTextLeft;
        textRight.text = currentTextRight;
        
    }

    public void ReadSliderValue()
    {
        float sliderValueNumber = inputSlider.value-10;
        sliderValue.text = "x = "+sliderValueNumber.ToString();
    }

    /// <summary>
    /// TiltSeesaw treats any value other than "left" as the right side.
    /// </summary>
    public void setXSide(string xSide)
    {
        xPlace = xSide;
    }

    private void DeleteText()
    {
        textStatus.text = "";
    }

    private void EndGame()
    {
        SceneManager.LoadScene("EndGame1");
    }

}
