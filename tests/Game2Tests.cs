/*
 * Plays Game2 and checks its seesaw of number balls and x balls: that each puzzle balances for the
 * manager's xValue, how clicks select, change and delete balls, when CheckAnswer can be used, and
 * the scoring, timed reloads and end page. The tests read the puzzle from the Game2Manager fields
 * and the ball texts, and name balls by side, kind and position, such as LeftBall1 or RightX2.
 * LoadUntil sets the stored count of right answers and reloads until a puzzle of the wanted shape
 * is drawn. Solve cuts the balls down to one x and one number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class Game2Tests
{
    static readonly Color32 green = new Color32(61, 255, 0, 255), grey = new Color32(225, 225, 225, 255);

    /// <summary>
    /// Looked up afresh on each use, so after a reload it is the new scene's manager. Tests keep an
    /// earlier one and use NotSame to see that the puzzle was replaced.
    /// </summary>
    static Game2Manager Manager => Find<Game2Manager>("Game2Manager");

    static void StartGame2()
    {
        Load("Start");
        Click("StartGame2");
    }

    static void LoadUntil(int rightAnswers, Func<Game2Manager, bool> puzzle)
    {
        PlayerPrefs.SetInt("Game2Correct", rightAnswers);
        // The count of right answers is set once, before any load, and the puzzles drawn follow
        // it. Each load draws a new puzzle, and if the thousandth load still misses, the test
        // fails.
        for (int loads = 1; ; loads++)
        {
            Load("Game2");
            if (puzzle(Manager)) return;
            Assert.True(loads < 1000, "no such puzzle in 1000 loads");
        }
    }

    /// <summary>
    /// Gives Left whenever the left side has any x ball, so with x on both sides this names the
    /// left.
    /// </summary>
    static string XSide(Game2Manager manager) => manager.numberLeftXBalls > 0 ? "Left" : "Right";

    static string OtherSide(string side) => side == "Left" ? "Right" : "Left";

    static int Total(string side) => side == "Left" ? Manager.totalLeftSideValue : Manager.totalRightSideValue;

    static int Count(string side, bool xBalls) => (side, xBalls) switch
    {
        ("Left", false) => Manager.numberLeftBalls,
        ("Left", true) => Manager.numberLeftXBalls,
        (_, false) => Manager.numberRightBalls,
        _ => Manager.numberRightXBalls,
    };

    static Color32 Colour(string ball) => Find<SpriteRenderer>(ball).color;

    static void Delete(string ball, string side)
    {
        Click(ball);
        Click("Delete" + side);
    }

    // Leaves one x ball on a side that has x, and on the other side one ball set to x + offset.
    static void Solve(int offset)
    {
        string xSide = XSide(Manager), other = OtherSide(xSide);
        for (int i = 1; i <= Count(xSide, false); i++) Delete(xSide + "Ball" + i, xSide);
        for (int i = 2; i <= Count(xSide, true); i++) Delete(xSide + "X" + i, xSide);
        for (int i = 1; i <= Count(other, true); i++) Delete(other + "X" + i, other);
        for (int i = 2; i <= Count(other, false); i++) Delete(other + "Ball" + i, other);
        Click(other + "Ball1");
        // The number ball left on the other side is stepped one click at a time to xValue +
        // offset. With xValue 4, offset 1 and the ball showing 2, change is 3, so Increase is
        // clicked three times.
        int change = Manager.xValue + offset - int.Parse(Text(other + "Ball1"));
        for (int i = 0; i < Math.Abs(change); i++) Click((change > 0 ? "Increase" : "Decrease") + other);
    }

    // Shown balls and x balls match the counts, numbers are nonzero, and both sides weigh the same for xValue.
    static void AssertBalanced(Game2Manager manager)
    {
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i < manager.numberLeftBalls, manager.ballsLeft[i].activeSelf);
            Assert.Equal(i < manager.numberRightBalls, manager.ballsRight[i].activeSelf);
        }
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(i < manager.numberLeftXBalls, manager.xBallsLeft[i].activeSelf);
            Assert.Equal(i < manager.numberRightXBalls, manager.xBallsRight[i].activeSelf);
        }
        Assert.Equal(manager.ballsLeftValues.Select(v => v.ToString()), manager.ballsLeftText.Take(manager.numberLeftBalls).Select(t => t.text));
        Assert.Equal(manager.ballsRightValues.Select(v => v.ToString()), manager.ballsRightText.Take(manager.numberRightBalls).Select(t => t.text));
        Assert.DoesNotContain(0, manager.ballsLeftValues.Concat(manager.ballsRightValues));
        // The left side weighs its numbers plus its x balls times xValue. The right side and both
        // stored totals must equal that weight.
        int left = manager.ballsLeftValues.Sum() + manager.numberLeftXBalls * manager.xValue;
        Assert.Equal(left, manager.ballsRightValues.Sum() + manager.numberRightXBalls * manager.xValue);
        Assert.Equal(left, manager.totalLeftSideValue);
        Assert.Equal(left, manager.totalRightSideValue);
    }

    [Fact]
    public void PuzzleShowsNonzeroBallsThatBalanceForX()
    {
        StartGame2();

        var manager = Manager;
        AssertBalanced(manager);
        Assert.InRange(manager.numberLeftBalls, 1, 2);
        Assert.InRange(manager.numberRightBalls, 1, 2);
        Assert.Equal(1, manager.numberLeftXBalls + manager.numberRightXBalls);
    }

    // After 5 right answers: up to 3 balls and 2 x balls a side; SetValueX balances each of the six x counts.
    [Fact]
    public void PuzzleBalancesForEveryCountOfXBalls()
    {
        var xCounts = new HashSet<(int, int)>();
        int mostLeftBalls = 0, mostRightBalls = 0;
        LoadUntil(5, manager =>
        {
            AssertBalanced(manager);
            xCounts.Add((manager.numberLeftXBalls, manager.numberRightXBalls));
            mostLeftBalls = Math.Max(mostLeftBalls, manager.numberLeftBalls);
            mostRightBalls = Math.Max(mostRightBalls, manager.numberRightBalls);
            // Stops once six different pairs of x counts have been seen and each side has had
            // three balls. Every puzzle drawn along the way must balance.
            return xCounts.Count == 6 && mostLeftBalls == 3 && mostRightBalls == 3;
        });
    }

    [Theory]
    [InlineData("Left")]
    [InlineData("Right")]
    public void ClickedBallTurnsGreenAndTheOthersOnItsSideGrey(string side)
    {
        // At level 0 the one x ball is on the requested side, so that side shows both X1 and
        // Ball1.
        LoadUntil(0, manager => XSide(manager) == side);

        Click(side + "X1");
        Assert.Equal(green, Colour(side + "X1"));
        Assert.Equal(grey, Colour(side + "Ball1"));

        Click(side + "Ball1");
        Assert.Equal(green, Colour(side + "Ball1"));
        Assert.Equal(grey, Colour(side + "X1"));
        Assert.Equal(new Color32(255, 255, 255, 255), Colour(OtherSide(side) + "Ball1"));
    }

    [Fact]
    public void PlusAndMinusChangeTheSelectedBallAndItsSide()
    {
        StartGame2();

        foreach (string side in new[] { "Left", "Right" })
        {
            int number = int.Parse(Text(side + "Ball1")), total = Total(side);
            Click(side + "Ball1");
            // Two Increases and one Decrease make a net change of one, both on the ball's number
            // and on its side's total.
            Click("Increase" + side);
            Click("Increase" + side);
            Click("Decrease" + side);
            Assert.Equal((number + 1).ToString(), Text(side + "Ball1"));
            Assert.Equal(total + 1, Total(side));
        }
    }

    // Each side: a number ball next to an x goes; the side without x keeps its last ball.
    [Theory]
    [InlineData("Left")]
    [InlineData("Right")]
    public void DeleteRemovesTheSelectedBallButNeverEmptiesASide(string xSide)
    {
        LoadUntil(0, manager => XSide(manager) == xSide);
        string other = OtherSide(xSide);
        int total = Total(xSide), number = int.Parse(Text(xSide + "Ball1"));

        Delete(xSide + "Ball1", xSide);
        Assert.Null(GameObject.Find(xSide + "Ball1"));
        Assert.Equal(total - number, Total(xSide));

        // Counting down, each number ball on the side without x is asked to go. The last one
        // stays, and a status message explains why; the message clears after three seconds.
        for (int i = Count(other, false); i >= 1; i--) Delete(other + "Ball" + i, other);
        Assert.NotNull(GameObject.Find(other + "Ball1"));
        Assert.Equal("Det må være minst én kule på hver side", Text("textStatusResults"));
        Engine.Wait(3);
        Assert.Equal("", Text("textStatusResults"));
    }

    [Theory]
    [InlineData("Left")]
    [InlineData("Right")]
    public void AnXBallGoesOnlyWhileAnotherXIsLeft(string side)
    {
        LoadUntil(0, manager => XSide(manager) == side);
        int total = Total(side);
        Delete(side + "X1", side);
        Assert.NotNull(GameObject.Find(side + "X1"));
        Assert.Equal(total, Total(side));

        // At level 5 a puzzle with at least two x balls in all, one of them on this side, lets X1
        // go, and that side loses xValue.
        LoadUntil(5, manager => manager.numberLeftXBalls + manager.numberRightXBalls >= 2 && Count(side, true) > 0);
        total = Total(side);
        Delete(side + "X1", side);
        Assert.Null(GameObject.Find(side + "X1"));
        Assert.Equal(total - Manager.xValue, Total(side));
    }

    [Fact]
    public void CheckButtonTurnsOnWhenOneXAndOneNumberAreLeft()
    {
        StartGame2();
        Assert.False(Find<Button>("CheckAnswer").interactable);

        Solve(0);

        Assert.True(Find<Button>("CheckAnswer").interactable);
    }

    [Fact]
    public void TwoXBallsLeftCannotBeCheckedAndGiveANewPuzzleAfterThreeSeconds()
    {
        LoadUntil(5, manager => manager.numberLeftXBalls > 0 && manager.numberRightXBalls > 0);
        var puzzle = Manager;
        foreach (string side in new[] { "Left", "Right" })
        {
            for (int i = 1; i <= Count(side, false); i++) Delete(side + "Ball" + i, side);
            // This leaves one x ball on each side and no numbers. The status says x can't be seen,
            // CheckAnswer stays off, and three seconds later the puzzle is replaced.
            if (Count(side, true) == 2) Delete(side + "X2", side);
        }

        Assert.Equal("Umulig å se x-verdien", Text("textStatusResults"));
        Assert.False(Find<Button>("CheckAnswer").interactable);
        Engine.Wait(3);
        Assert.NotSame(puzzle, Manager);
    }

    [Fact]
    public void BalancedCheckScoresReleasesTheBallsAndGivesANewPuzzleAfterTwoSeconds()
    {
        StartGame2();
        var puzzle = Manager;
        Solve(0);

        Click("CheckAnswer");

        Assert.Equal("RIKTIG!", Text("textStatusResults"));
        Assert.Equal(1, PlayerPrefs.GetInt("Game2Correct"));
        Assert.Equal("1", Text("textStatusCorrect"));
        // After a right check the CheckAnswer object is no longer found, and every ball in the
        // manager's four arrays has its Rigidbody2D constraints set to None.
        Assert.Null(GameObject.Find("CheckAnswer"));
        Assert.All(puzzle.ballsLeft.Concat(puzzle.ballsRight).Concat(puzzle.xBallsLeft).Concat(puzzle.xBallsRight),
            ball => Assert.Equal(RigidbodyConstraints2D.None, ball.GetComponent<Rigidbody2D>().constraints));
        Engine.Wait(2);
        Assert.NotSame(puzzle, Manager);
    }

    // The number side heavier (+1) or lighter (-1) than x: the Ground tilts down on the heavier side for 4 s.
    [Theory]
    [InlineData(1)]
    [InlineData(-1)]
    public void UnbalancedCheckTiltsTheGroundToTheHeavierSideAndReloads(int offset)
    {
        StartGame2();
        var puzzle = Manager;
        // Offset +1 makes the number side heavier and -1 the x side. So the left is heavier when x
        // is on the left with offset -1, or x is on the right with offset +1.
        bool leftHeavier = (XSide(puzzle) == "Left") == (offset < 0);
        Solve(offset);

        Click("CheckAnswer");

        Assert.Equal(1, PlayerPrefs.GetInt("Game2Wrong"));
        Assert.Equal("1", Text("textStatusWrong"));
        // At 3.9 s the puzzle is still there and the Ground leans 39 to 40 degrees, positive when
        // the left is heavier. Another 0.2 s passes the four-second mark, and the scene reloads.
        Engine.Wait(3.9);
        Assert.Same(puzzle, Manager);
        float tilt = GameObject.Find("Ground").transform.rotation.eulerAngles.z;
        Assert.InRange(Math.Abs(tilt), 39, 40);
        Assert.Equal(leftHeavier ? 1 : -1, Math.Sign(tilt));
        Engine.Wait(0.2);
        Assert.NotSame(puzzle, Manager);
    }

    [Fact]
    public void TenthRightAnswerOpensTheEndPageWithTheTriesAndTheArrowStartsOver()
    {
        StartGame2();
        // Solve(1) leaves the number one above x, a wrong answer whose reload comes after four
        // seconds. So the end page counts 11 tries for 10 right.
        Solve(1);
        Click("CheckAnswer");
        Engine.Wait(4.1);

        for (int right = 0; right < 10; right++)
        {
            Assert.Equal("Game2", Engine.Scene);
            Solve(0);
            Click("CheckAnswer");
            Engine.Wait(2);
        }

        Assert.Equal("EndGame2", Engine.Scene);
        Assert.Equal("Du greide 10 oppgaver på 11 forsøk", Text("EndGame2"));
        Click("EndArrow1");
        Assert.Equal("Game2", Engine.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Game2Correct") + PlayerPrefs.GetInt("Game2Wrong"));
        Assert.Equal("0", Text("textStatusCorrect"));
    }
}
