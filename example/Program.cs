// The start: plays the part of Unity's scene files and player. It makes the game's five scenes with
// the real scripts on them, loads StartMenu and runs frames of a fixed time step, one command a line
// from standard input: a button's method name, LeftArrow or RightArrow, or wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// 50 frames make one second of game time.
    /// </summary>
    public const float step = 0.02f;   // seconds a frame

    /// <summary>
    /// Only registers a builder per scene; Engine.Frame runs it when the scene loads, after
    /// clearing all objects, so each load starts fresh and a second Make just replaces the entries.
    /// </summary>
    public static void Make()
    {
        Engine.scenes["StartMenu"] = () =>
        {
            new GameObject("Menu", typeof(StartMenu));
            new GameObject("Doll", typeof(DollAnimated));
        };
        Engine.scenes["AboutUs"] = () => new GameObject("About", typeof(AboutUsScript));
        Engine.scenes["Lv2Intro"] = () =>
        {
            var intro = new GameObject("Intro", typeof(ImageAnimation), typeof(Image)).GetComponent<ImageAnimation>();
            intro.sprites = new[] { new Sprite { name = "Intro1" }, new Sprite { name = "Intro2" }, new Sprite { name = "Intro3" } };   // blank placeholders
            new GameObject("Doll", typeof(Animator), typeof(MoveController));
            Set(new GameObject("Loader", typeof(LoadToGameInSeconds)).GetComponent<LoadToGameInSeconds>(), "delay", 3f);
        };
        Engine.scenes["GamePlay"] = () =>
        {
            foreach (string name in new[] { "Level", "Timer", "Score" }) new GameObject(name, typeof(Text));
            // Bare object whose Transform both scrolling scripts share; a test moving it to x=10
            // expects Background at 5 and Tilemap at 2, as the speeds 0.5 and 0.2 give.
            Transform cam = new GameObject("Main Camera").transform;
            var background = new GameObject("Background", typeof(CanvasGamePlay)).GetComponent<CanvasGamePlay>();
            background.cam = cam;
            background.speed = 0.5f;
            var tilemap = new GameObject("Tilemap", typeof(TilemapRenderer), typeof(ScrolledTileMap)).GetComponent<ScrolledTileMap>();
            tilemap.cam = cam;
            tilemap.speed = 0.2f;
            new GameObject("Doll", typeof(Rigidbody2D), typeof(Animator), typeof(DollScript));
        };
        Engine.scenes["GameOver"] = () =>
        {
            new GameObject("GetScore", typeof(Text));
            // GameObject.Find skips it while it is inactive, which is how the tests tell whether
            // the buttons show.
            new GameObject("Console");   // the buttons
            new GameObject("GameOver", typeof(GameOver));
            Set(new GameObject("Delay", typeof(DelayBeforeDisplayButton)).GetComponent<DelayBeforeDisplayButton>(), "delay", 1f);
        };
    }

    /// <summary>
    /// A public or misspelled field gives null from GetField, and SetValue then throws.
    /// </summary>
    static void Set(object script, string field, object value)   // as the Inspector sets a serialized field
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    /// <summary>
    /// So each Step advances game time by 0.04 s, and the second frame has no key held.
    /// </summary>
    public static void Step(params KeyCode[] keys)   // the command's frame, and one more so that a scene it loads has started
    {
        Engine.Frame(step, keys);
        Engine.Frame(step);
    }

    /// <summary>
    /// Rounding, not truncating, makes 0.08 s four frames even if the float division lands just
    /// under 4.
    /// </summary>
    public static void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / step); i > 0; i--) Engine.Frame(step);
    }

    /// <summary>
    /// Checks active root objects in creation order and only the first MonoBehaviour of each;
    /// DeclaredOnly keeps inherited methods such as ToString from counting as buttons.
    /// </summary>
    public static bool Click(string button)   // calls the button's method on the scene's script that has it
    {
        foreach (GameObject o in SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf))
        {
            var script = o.GetComponent<MonoBehaviour>();
            MethodInfo method = script?.GetType().GetMethod(button, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (method == null) continue;
            method.Invoke(script, null);
            Step();
            return true;
        }
        return false;
    }

    static void Main()
    {
        // Application.Quit only raises quitting here, so this flag is what ends the loop.
        bool quit = false;
        Application.quitting += () => quit = true;
        Make();
        // Step's first frame builds StartMenu at its end; the second runs its Awake, Start and
        // first Update.
        SceneManager.LoadScene("StartMenu");
        Step();
        Print();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // A number that does not parse throws; a lone wait falls through to Click.
            if (words[0] == "wait" && words.Length > 1) Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "LeftArrow" || words[0] == "RightArrow") Step(Enum.Parse<KeyCode>(words[0]));
            else if (!Click(words[0])) Console.WriteLine("no button " + words[0] + " here");
            if (!quit) Print();
        }
    }

    /// <summary>
    /// Prints the scene, then each active object's x to two decimals, with text and sprite name
    /// only where present.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (GameObject o in SceneManager.GetActiveScene().GetRootGameObjects().Where(o => o.activeSelf))
        {
            string text = o.GetComponent<Text>()?.text, sprite = o.GetComponent<Image>()?.sprite?.name;
            Console.WriteLine("  " + o.name + " x=" + o.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture)
                + (text != null ? " text=\"" + text + "\"" : "") + (sprite != null ? " sprite=" + sprite : ""));
        }
    }
}
