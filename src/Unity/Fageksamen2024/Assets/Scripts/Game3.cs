/*
 * Builds the same b + x = c problems as Game2. A variation flag picks the "+x" or "-x" form for
 * both the label and the mass. SetText fixes the flag at 1, so the "+x" form is produced.
 */
using UnityEngine;


public class Game3 : MonoBehaviour
{
    private float xValue;
    private float number1Value;
    private float number2Value;

    private string text1, text2, leftText, rightText;
    private float sliderValue, leftBoxMass, rightBoxMass;
    private int gameType, variation;

    void Start()
    {
    }

    public void CreateProblem()
    {
        gameType = Random.Range(0, 2);
        SetValues();
        SetText();
    }

    private void SetValues()
    {
        // Set values for x and b for this problem
        xValue = Random.Range(0, 11);
        number1Value = Random.Range(-10, 11);
        number2Value = xValue+number1Value;
    }

    private void SetText()
    {
        // Set the boxes numbers/problem.
        variation = 1;

        // With variation 0 the label reads "b-x" and SetMass subtracts the guess instead of adding
        // it.
        if(variation == 0)
        {
            text1 = (number1Value).ToString()+"-x";
        }
        else
        {
            text1 = (number1Value).ToString()+"+x";
        }

        text2 = (number2Value).ToString();

        if(gameType == 0)
        {
            GetComponent<GameManager>().SetText(text1, text2);
            GetComponent<GameManager>().setXSide("left");
        }
        else
        {
            GetComponent<GameManager>().SetText(text2, text1);
            GetComponent<GameManager>().setXSide("right");
        }
    }

    public void SetMass()
    {
        //read slider value
        sliderValue = GetComponent<GameManager>().GetSliderValue();

        //set the boxes as they should be
        if (gameType == 0)
        {
            // variation is set only in SetText, so CreateProblem must run before SetMass; until
            // then it is 0 and the subtracting branch runs.
            if(variation == 0)
            {
                leftBoxMass = number1Value-sliderValue;
            }
            else
            {
                leftBoxMass = number1Value+sliderValue;
            }
            
            rightBoxMass = number2Value;
        }
        else
        {
            if(variation == 0)
            {
                rightBoxMass = number1Value-sliderValue;
            }
            else
            {
                rightBoxMass = number1Value+sliderValue;
            }

            // Example with the "+x" form: b = 3, x = 5 and c = 8; a guess of 5 gives a right box
            // of 8, which equals the left box.
            leftBoxMass = number2Value;
        }

        GetComponent<GameManager>().SetMass(leftBoxMass, rightBoxMass);
    }


}
