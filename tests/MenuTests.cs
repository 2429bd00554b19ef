/*
 * Checks the Start menu and the back arrows: loading Start zeroes all four score keys, each menu
 * button opens its scene, and each listed arrow leads back to Start.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    static readonly string[] scoreKeys = { "Game1Correct", "Game1Wrong", "Game2Correct", "Game2Wrong" };

    [Theory]
    [InlineData("StartGame1", "Game1")]
    [InlineData("StartGame2", "Game2")]
    [InlineData("InfoGame1", "InfoGame1")]
    [InlineData("ArrowRight1", "InfoGame1")]
    [InlineData("InfoGame2", "InfoGame2")]
    [InlineData("ArrowRight2", "InfoGame2")]
    public void StartClearsTheScoresAndOpensEachPage(string clicked, string scene)
    {
        // Nonzero scores are stored first, so zeros after loading Start show that Start cleared
        // them.
        foreach (string key in scoreKeys) PlayerPrefs.SetInt(key, 3);
        Load("Start");
        Assert.All(scoreKeys, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));

        Click(clicked);

        Assert.Equal(scene, Engine.Scene);
        // The game scenes show both score counters at 0 on entry.
        if (scene.StartsWith("Game"))
        {
            Assert.Equal("0", Text("textStatusCorrect"));
            Assert.Equal("0", Text("textStatusWrong"));
        }
    }

    [Theory]
    [InlineData("InfoGame1", "InfoArrow1")]
    [InlineData("InfoGame1", "ArrowLeft")]
    [InlineData("InfoGame2", "InfoArrow2")]
    [InlineData("InfoGame2", "ArrowLeft2")]
    [InlineData("Game1", "ArrowBackToMenu")]
    [InlineData("Game2", "ArrowBackToMenu")]
    [InlineData("EndGame1", "ArrowBackToMenu")]
    [InlineData("EndGame2", "EndArrow2")]
    public void BackArrowsReturnToStart(string scene, string arrow)
    {
        // The scene is loaded directly, so each back arrow is checked without passing through the
        // menu.
        Load(scene);

        Click(arrow);

        Assert.Equal("Start", Engine.Scene);
    }
}
