/*
 * Plays Game1 through the Play helpers: each test loads Start, which zeroes the scores, then
 * clicks StartGame1, then moves the slider and clicks CheckAnswer. The asserts cover the equation
 * on the boxes, the slider's x, the scores in PlayerPrefs and on screen, the seesaw's masses and
 * scales, and the timed resets. RightSlider reads the equation back from the box texts, so a test
 * can aim the slider at the answer or away from it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class Game1Tests
{
    static void StartGame1()
    {
        Load("Start");
        Click("StartGame1");
    }

    // The slider value that makes the boxes' equation hold, read from the box texts ("x+3", "x-3" or "-3+x", and a number).
    static int RightSlider()
    {
        string left = Text("textLeft"), right = Text("textRight");
        string withX = left.Contains('x') ? left : right, number = left.Contains('x') ? right : left;
        // The constant is what is left of the x text once the x and a trailing plus are removed,
        // and int.Parse reads its sign: "x+3" leaves "+3", "x-3" leaves "-3" and "-3+x" leaves
        // "-3". With 7 on the other box and "x+3", x = 7 - 3 = 4, so the slider value is 14, since
        // the slider stands at x + 10 (13 shows "x = 3").
        return int.Parse(number) - int.Parse(withX.Replace("x", "").TrimEnd('+')) + 10;
    }

    static void Slide(float value)
    {
        Find<Slider>("slider").value = value;
        Engine.Frame();
    }

    static float Mass(string box) => Find<Rigidbody2D>(box).mass;

    static float Scale(string box) => GameObject.Find(box).transform.localScale.x;

    [Fact]
    public void NewProblemShowsAnEquationOnTheBoxesAndTheScores()
    {
        StartGame1();

        string left = Text("textLeft"), right = Text("textRight");
        // The x box holds x plus or minus a nonzero number, or a number plus x. The other box
        // holds an integer, and the answer must lie within the slider's 0..20.
        Assert.Matches(@"^(x[+-][1-9]\d*|-?\d+\+x)$", left.Contains('x') ? left : right);
        Assert.Matches(@"^-?\d+$", left.Contains('x') ? right : left);
        Assert.InRange(RightSlider(), 0, 20);
        Assert.Equal("0", Text("textStatusCorrect"));
        Assert.Equal("0", Text("textStatusWrong"));
    }

    [Fact]
    public void SliderShowsX()
    {
        StartGame1();

        Slide(13);

        Assert.Equal("x = 3", Text("sliderValue"));
    }

    [Fact]
    public void RightXScoresAndGivesANewProblemAfterTwoSeconds()
    {
        StartGame1();
        Slide(RightSlider());

        Click("CheckAnswer");

        Assert.Equal("RIKTIG!", Text("textStatus"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game1Correct"));
        Assert.Equal("1", Text("textStatusCorrect"));
        Engine.Wait(2);
        Assert.Equal("", Text("textStatus"));
        Assert.Contains("x", Text("textLeft") + Text("textRight"));
        Assert.Equal(10, Find<Slider>("slider").value);
    }

    [Fact]
    public void WrongXWeighsTheBoxesOnceAndResetsAfterFiveSeconds()
    {
        StartGame1();
        string equation = Text("textLeft") + "=" + Text("textRight");
        // Whichever slider end is not the answer, so the check is wrong.
        Slide(RightSlider() == 20 ? 0 : 20);

        Click("CheckAnswer");
        Click("CheckAnswer");

        Assert.Equal(1, PlayerPrefs.GetInt("Game1Wrong"));
        Assert.Equal("1", Text("textStatusWrong"));
        // Checking twice still counts one wrong answer. While the boxes are weighed, the masses
        // are 2 and 1 and no x is shown. Five seconds later the equation is back, both masses are
        // 0 and both scales are 1.
        Assert.Equal(3, Mass("leftBox") + Mass("rightBox"));
        Assert.DoesNotContain("x", Text("textLeft") + Text("textRight"));
        Engine.Wait(5);
        Assert.Equal(equation, Text("textLeft") + "=" + Text("textRight"));
        Assert.Equal(0, Mass("leftBox") + Mass("rightBox"));
        Assert.Equal(2, Scale("leftBox") + Scale("rightBox"));
        Assert.Equal(10, Find<Slider>("slider").value);
    }

    [Fact]
    public void TenthRightAnswerOpensTheEndPageWithTheTriesAndNewGameStartsOver()
    {
        StartGame1();
        // One wrong answer and its five-second reset come first, so the end page counts 11 tries
        // for the 10 right ones.
        Slide(RightSlider() == 20 ? 0 : 20);
        Click("CheckAnswer");
        Engine.Wait(5);

        for (int right = 0; right < 10; right++)
        {
            Assert.Equal("Game1", Engine.Scene);
            Slide(RightSlider());
            Click("CheckAnswer");
            Engine.Wait(2);
        }

        Assert.Equal("EndGame1", Engine.Scene);
        Assert.Equal("Du greide 10 oppgaver på 11 forsøk", Text("EndGame1"));
        Click("ArrowNewGame");
        Assert.Equal("Game1", Engine.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Game1Correct") + PlayerPrefs.GetInt("Game1Wrong"));
        Assert.Equal("0", Text("textStatusCorrect"));
    }

    [Fact]
    public void SpaceKeyMakesTheLeftBoxHeavy()
    {
        StartGame1();

        Engine.Press("space");
        Engine.Frame();

        Assert.Equal(2, Mass("leftBox"));
    }

    // The box that holds x grows when its side is heavier and shrinks when lighter, by 0.05 a unit up to 0.5;
    // the heavier side's box gets mass 2, the other 1. Both x sides, both heavier sides.
    [Fact]
    public void SeesawScalesTheXBoxByTheHeavierSide()
    {
        StartGame1();
        var xBoxesSeen = new System.Collections.Generic.HashSet<string>();
        while (xBoxesSeen.Count < 2)
        {
            int answer = RightSlider();
            string xBox = Text("textLeft").Contains('x') ? "leftBox" : "rightBox";
            xBoxesSeen.Add(xBox);
            // Two above and two below the answer, plus both slider ends, kept only where they are
            // in 0..20 and wrong. Distinct drops a repeat, as when the answer is 2 and answer - 2
            // is also 0.
            foreach (int slide in new[] { answer + 2, answer - 2, 0, 20 }.Where(s => s >= 0 && s <= 20 && s != answer).Distinct())
            {
                Slide(slide);
                Click("CheckAnswer");

                int delta = slide - answer;
                // With answer 14, slide 16 gives delta 2 and scale 1.1, and slide 0 gives delta
                // -14, capped at 10, and scale 0.5. The x box's side is the heavier one when the
                // slider is above the answer.
                Assert.Equal(1 + Math.Sign(delta) * Math.Min(Math.Abs(delta), 10) * 0.05f, Scale(xBox), 4);
                bool leftHeavier = (xBox == "leftBox") == (delta > 0);
                Assert.Equal(leftHeavier ? 2 : 1, Mass("leftBox"));
                Assert.Equal(leftHeavier ? 1 : 2, Mass("rightBox"));
                Engine.Wait(5);
            }
            Load("Game1");
        }
    }
}
