// The seven scenes that Unity would load, built in code: the objects by their names, their components,
// the scripts' public fields and the buttons' and slider's events wired as the Unity editor would.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Each name maps to a builder that Engine.Load runs after clearing the last scene. Every
    /// GameObject built joins Engine.Objects in its constructor. Registering a name twice keeps the
    /// later builder.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Start", StartScene);
        Engine.Register("InfoGame1", () => { Sprite<InfoArrow1>("InfoArrow1"); Sprite<ArrowLeft>("ArrowLeft"); });
        Engine.Register("InfoGame2", () => { Sprite<InfoArrow2>("InfoArrow2"); Sprite<ArrowLeft2>("ArrowLeft2"); });
        Engine.Register("Game1", Game1Scene);
        Engine.Register("EndGame1", EndGame1Scene);
        Engine.Register("Game2", Game2Scene);
        Engine.Register("EndGame2", EndGame2Scene);
    }

    static void StartScene()
    {
        var manager = new GameObject("StartManager").AddComponent<StartManager>();
        Button("StartGame1", manager.StartGame1);
        Button("InfoGame1", manager.InfoGame1);
        Button("StartGame2", manager.StartGame2);
        Button("InfoGame2", manager.InfoGame2);
        Sprite<ArrowRight1>("ArrowRight1");
        Sprite<ArrowRight2>("ArrowRight2");
    }

    static void Game1Scene()
    {
        var managerObject = new GameObject("GameManager");
        // All four scripts share one object, so GetComponent on it finds any of them. The engine
        // calls their Start and Update in the order they were added.
        var manager = managerObject.AddComponent<GameManager>();
        managerObject.AddComponent<Game1>();
        managerObject.AddComponent<Game2>();
        managerObject.AddComponent<Game3>();
        // Public fields are set after AddComponent but before any Start runs, because Engine.Load
        // calls Start only once this builder returns.
        manager.leftBox = Box("leftBox");
        manager.leftBox.AddComponent<LeftCube>();
        manager.rightBox = Box("rightBox");
        manager.Seesaw = Sprite<Seesaw>("Seesaw");
        manager.textLeft = Text("textLeft");
        manager.textRight = Text("textRight");
        manager.sliderValue = Text("sliderValue", "x = 0");
        manager.textStatusCorrect = Text("textStatusCorrect");
        manager.textStatusWrong = Text("textStatusWrong");
        manager.textStatus = Text("textStatus");
        manager.inputSlider = new GameObject("slider").AddComponent<Slider>();
        // maxValue must be set before value. The setter clamps to minValue..maxValue, so with the
        // default maximum of 1, a value of 10 would become 1; later, "slide 25" gives 20.
        manager.inputSlider.maxValue = 20;
        manager.inputSlider.value = 10;
        // The listener is added after the start value is set, so 10 calls no ReadSliderValue. The
        // label keeps "x = 0" until the first slide, and the new float is dropped.
        manager.inputSlider.onValueChanged.AddListener(_ => manager.ReadSliderValue());
        Button("CheckAnswer", manager.CheckAnswer);
        Sprite<ArrowBackToMenu>("ArrowBackToMenu");
    }

    static void Game2Scene()
    {
        var manager = new GameObject("Game2Manager").AddComponent<Game2Manager>();
        manager.ballsLeft = new[] { Ball<LeftBall1>("LeftBall1"), Ball<LeftBall2>("LeftBall2"), Ball<LeftBall3>("LeftBall3") };
        manager.ballsRight = new[] { Ball<RightBall1>("RightBall1"), Ball<RightBall2>("RightBall2"), Ball<RightBall3>("RightBall3") };
        // Both text arrays are built from the ball arrays in the same order, so ballsLeftText[i]
        // is the text on ballsLeft[i]. The number balls start with empty text and the x balls with
        // "x".
        manager.ballsLeftText = manager.ballsLeft.Select(ball => ball.GetComponent<TextMeshPro>()).ToArray();
        manager.ballsRightText = manager.ballsRight.Select(ball => ball.GetComponent<TextMeshPro>()).ToArray();
        manager.xBallsLeft = new[] { Ball<LeftX1>("LeftX1", "x"), Ball<LeftX2>("LeftX2", "x") };
        manager.xBallsRight = new[] { Ball<RightX1>("RightX1", "x"), Ball<RightX2>("RightX2", "x") };
        manager.leftPosX = -4;
        manager.ballsDistance = 1;
        manager.firstBallYPos = -2;
        Sprite<Ground>("Ground");
        // buttonCheck2 is the Button component and buttonCheck its GameObject, so both refer to
        // the one CheckAnswer object.
        manager.buttonCheck2 = Button("CheckAnswer", manager.CheckAnswer);
        manager.buttonCheck = manager.buttonCheck2.gameObject;
        Button("IncreaseLeft", manager.IncreaseNumberLeftBall);
        Button("DecreaseLeft", manager.DecreaseNumberLeftBall);
        Button("IncreaseRight", manager.IncreaseNumberRightBall);
        Button("DecreaseRight", manager.DecreaseNumberRightBall);
        Button("DeleteLeft", manager.DeleteLeftBall);
        Button("DeleteRight", manager.DeleteRightBall);
        manager.textStatusResults = Text("textStatusResults");
        manager.textStatusCorrect = Text("textStatusCorrect");
        manager.textStatusWrong = Text("textStatusWrong");
        Sprite<ArrowBackToMenu>("ArrowBackToMenu");
    }

    static void EndGame1Scene()
    {
        var page = new GameObject("EndGame1").AddComponent<EndGame1>();
        // The status text sits on the page's own object, so Print lists it under the name
        // EndGame1.
        page.statusEndGame = page.gameObject.AddComponent<TextMeshPro>();
        Sprite<ArrowNewGame>("ArrowNewGame");
        Sprite<ArrowBackToMenu>("ArrowBackToMenu");
    }

    static void EndGame2Scene()
    {
        var page = new GameObject("EndGame2").AddComponent<EndGame2>();
        page.statusEndGame = page.gameObject.AddComponent<TextMeshPro>();
        Sprite<EndArrow1>("EndArrow1");
        Sprite<EndArrow2>("EndArrow2");
    }

    /// <summary>
    /// The constraint matches AddComponent, which needs a Component with a parameterless
    /// constructor. Print shows the renderer's colour, which stays white until a script changes it.
    /// </summary>
    static GameObject Sprite<T>(string name) where T : MonoBehaviour, new()
    {
        var sprite = new GameObject(name);
        sprite.AddComponent<SpriteRenderer>();
        sprite.AddComponent<T>();
        return sprite;
    }

    static GameObject Box(string name)
    {
        // The body makes Print show the box's scale and mass, which read 1 and 1 until a script
        // changes them.
        var box = new GameObject(name);
        box.AddComponent<Rigidbody2D>();
        return box;
    }

    // A ball: its script, sprite, a body held in place until the check, and its number (or "x") as text.
    static GameObject Ball<T>(string name, string text = "") where T : MonoBehaviour, new()
    {
        var ball = Sprite<T>(name);
        ball.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        // The text shares the ball's object, which Game2Scene reads back with
        // GetComponent<TextMeshPro>.
        ball.AddComponent<TextMeshPro>().text = text;
        return ball;
    }

    static TextMeshPro Text(string name, string text = "")
    {
        // Each label is its own object with only a Transform and this text, so Print shows it even
        // when it is empty, as name: "".
        var label = new GameObject(name).AddComponent<TextMeshPro>();
        label.text = text;
        return label;
    }

    static Button Button(string name, Action onClick)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }
}
