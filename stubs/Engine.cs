// A stand-in for Unity, not the engine: the frame clock that runs the scripts and the host's handle on it
// (register and load scenes, run frames, click, press keys). Frames are a fixed 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        public const double Step = 0.02;
        const double Slack = 0.0001; // float delays such as 0.02f fall due on the frame they name

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(IEnumerator routine, double due)> routines = new List<(IEnumerator, double)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static HashSet<string> keysDown = new HashSet<string>();
        static HashSet<string> keysPressed = new HashSet<string>();
        internal static string sceneToLoad;
        static long frame;

        public static double Now => frame * Step;
        public static string Scene { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string scene, Action build) => scenes[scene] = build;

        // Drops the current scene's objects with their Invokes and coroutines, builds the scene and starts it.
        public static void Load(string scene)
        {
            sceneToLoad = null;
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Scene = scene;
            scenes[scene]();
            ForEachBehaviour(Start);
        }

        public static void Frame()
        {
            frame++;
            (keysDown, keysPressed) = (keysPressed, new HashSet<string>());
            ForEachBehaviour(Start);
            ForEachBehaviour(behaviour => behaviour.Call("Update"));
            foreach (var call in invokes.Where(call => call.due <= Now).ToList())
            {
                invokes.Remove(call);
                call.owner.Call(call.method);
            }
            foreach (var waiting in routines.Where(waiting => waiting.due <= Now).ToList())
            {
                routines.Remove(waiting);
                Resume(waiting.routine);
            }
            if (sceneToLoad != null) Load(sceneToLoad);
        }

        public static void Wait(double seconds)
        {
            for (long frames = (long)Math.Round(seconds / Step); frames > 0; frames--) Frame();
        }

        // A click on an active object: its button's onClick (while interactable) and its scripts' OnMouseDown.
        public static bool Click(string name)
        {
            var target = GameObject.Find(name);
            if (target == null) return false;
            var button = target.GetComponent<UI.Button>();
            if (button != null && button.interactable) button.onClick.Invoke();
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList()) behaviour.Call("OnMouseDown");
            return true;
        }

        // Input.GetKeyDown(key) is true in the next frame.
        public static void Press(string key) => keysPressed.Add(key);

        internal static void Later(MonoBehaviour owner, string method, float seconds) =>
            invokes.Add((owner, method, Now + seconds - Slack));

        // Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Now + (routine.Current is WaitForSeconds wait ? wait.seconds : Step / 2) - Slack));
        }

        static void Start(MonoBehaviour behaviour)
        {
            if (behaviour.started) return;
            behaviour.started = true;
            behaviour.Call("Start");
        }

        // Start and Update go to the scripts of active objects only, as in Unity.
        static void ForEachBehaviour(Action<MonoBehaviour> act)
        {
            foreach (var gameObject in objects.ToList())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (gameObject.active) act(behaviour);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Loaded at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
    }
}
