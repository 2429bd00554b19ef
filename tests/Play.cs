using TMPro;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes as a player does: each action is followed by one frame.
static class Play
{
    public static void Load(string scene)
    {
        // Runs before every load, so a test may open any scene first.
        Scenes.Register();
        Engine.Load(scene);
    }

    public static void Click(string name)
    {
        // A missing object fails the test with its name instead of the click quietly doing
        // nothing.
        Assert.True(Engine.Click(name), name + " is not there");
        // One frame lets the click take effect before the asserts run.
        Engine.Frame();
    }

    /// <summary>
    /// GameObject.Find only sees active objects, so an inactive or missing name throws here.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Text(string name) => Find<TextMeshPro>(name).text;
}
