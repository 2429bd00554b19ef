// The console example: does the engine's part for the game. It loads the scene "Start", then reads one command
// a line (click NAME, slide VALUE, key KEY, wait SECONDS, quit), runs one frame and prints what the scene shows.
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Engine.Load("Start");
Print();
for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
{
    string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (words.Length == 0) continue;
    string command = words[0], argument = words.Length > 1 ? words[1] : "";
    var slider = Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Slider>()).FirstOrDefault(s => s != null);
    if (command == "click" && !Engine.Click(argument))
    {
        Console.WriteLine($"Nothing active here is named \"{argument}\".");
        continue;
    }
    else if (command == "slide" && slider != null && float.TryParse(argument, out float value)) slider.value = value;
    else if (command == "key" && argument != "") Engine.Press(argument);
    else if (command == "wait" && double.TryParse(argument, out double seconds)) Engine.Wait(seconds);
    else if (command != "click")
    {
        Console.WriteLine($"Can't do \"{line.Trim()}\" here. Commands: click NAME, slide VALUE, key KEY, wait SECONDS, quit.");
        continue;
    }
    Engine.Frame();
    Print();
}

// The scene's name, then a line per active object that shows something.
static void Print()
{
    Console.WriteLine($"== {Engine.Scene}");
    foreach (var shown in Engine.Objects.Where(o => o.activeSelf))
    {
        var parts = new List<string>();
        if (shown.GetComponent<TextMeshPro>() is TextMeshPro text) parts.Add($"\"{text.text}\"");
        if (shown.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) parts.Add($"colour {sprite.color.r},{sprite.color.g},{sprite.color.b}");
        if (shown.GetComponent<Rigidbody2D>() is Rigidbody2D body) parts.Add($"scale {shown.transform.localScale.x}, mass {body.mass}");
        if (shown.transform.rotation.eulerAngles.z != 0) parts.Add($"rotation {shown.transform.rotation.eulerAngles.z:0.##}");
        if (shown.GetComponent<Button>() is Button button) parts.Add(button.interactable ? "button on" : "button off");
        if (shown.GetComponent<Slider>() is Slider bar) parts.Add($"slider {bar.value}");
        if (parts.Count > 0) Console.WriteLine($"  {shown.name}: {string.Join(", ", parts)}");
    }
}
