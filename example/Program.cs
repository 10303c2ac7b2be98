// The host: does the engine's part for the game's scripts. It lists the build's scenes, starts at
// scene 0, and turns each typed line into input and frames (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loops until input ends, a line reads quit (surrounding spaces ignored) or a script calls
    /// Application.Quit; hasQuit is tested before each read, so a quit inside a command stops the
    /// loop before the next line.
    /// </summary>
    public static void Main()
    {
        Start("playerprefs.txt");
        string line;
        while (!Application.hasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit") Exec(line);
    }

    /// <summary>A fresh world with PlayerPrefs in that file (in memory when null), at scene 0.</summary>
    public static void Start(string prefsFile)
    {
        // Reset must come first: it drops objects, routines and input from any earlier world and
        // clears Application.hasQuit.
        Engine.Reset();
        PlayerPrefs.Open(prefsFile);
        // Scenes must be set before the load, since Engine.Load checks the index against
        // Scenes.Length and only records it as pending.
        Engine.Scenes = Scenes.All;
        SceneManager.LoadScene(0, LoadSceneMode.Single);
        // The pending load happens in this frame, which builds scene 0 and then runs Awake and
        // Start on its behaviours.
        Engine.Frame();
    }

    public static void Exec(string line)
    {
        // Runs of spaces collapse, so a blank line does nothing and a name in rest is rejoined
        // with single spaces.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        string rest = string.Join(" ", w.Skip(1));
        try
        {
            // A missing word makes w[1] throw IndexOutOfRangeException and a bad number
            // FormatException; the catch below turns both into bad command.
            switch (w[0])
            {
                case "scene":
                    if (int.TryParse(w[1], out int index)) SceneManager.LoadScene(index, LoadSceneMode.Single);
                    else SceneManager.LoadScene(w[1]);
                    Engine.Frame();
                    break;
                // The first frame sends OnMouseDown, the second OnMouseUp; no OnMouseDrag runs
                // between them because the release is already pending.
                case "click":
                    Engine.Press(Named(rest));
                    Engine.Frame();
                    Engine.Release();
                    Engine.Frame();
                    break;
                case "send":
                    // Only w[1] is the name here, so objects whose names hold spaces can't be
                    // reached; a fourth word goes to the method as an int, otherwise null.
                    Named(w[1]).SendMessage(w[2], w.Length > 3 ? int.Parse(w[3], CultureInfo.InvariantCulture) : null);
                    Engine.Frame();
                    break;
                // Leaves the object held, so each later frame sends OnMouseDrag until release.
                case "press":
                    Engine.Press(Named(rest));
                    Engine.Frame();
                    break;
                case "move":
                    // Steps in a straight line from the current mouse point to (x, y), one step a
                    // frame: from (0, 0) to (2, 1) over 2 frames gives (1, 0.5), then (2, 1); a
                    // count of 0 or less moves nothing.
                    var from = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    float x = Number(w[1]), y = Number(w[2]);
                    int frames = w.Length > 3 ? int.Parse(w[3], CultureInfo.InvariantCulture) : 1;
                    for (int i = 1; i <= frames; i++)
                    {
                        Engine.MoveMouse(new Vector3(from.x + (x - from.x) * i / frames, from.y + (y - from.y) * i / frames, 0));
                        Engine.Frame();
                    }
                    break;
                case "release":
                    Engine.Release();
                    Engine.Frame();
                    break;
                case "key":
                    Engine.Key(Enum.Parse<KeyCode>(w[1]));
                    Engine.Frame();
                    break;
                case "wait":
                    // Runs seconds / FrameTime frames, rounded: wait 0.5 runs 30.
                    Engine.Run(Number(w[1]));
                    break;
                case "show":
                    Engine.Print(Show(Named(rest)));
                    break;
                default:
                    Engine.Print("unknown command: " + w[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is MissingObject)
        {
            // Only these types are caught; exceptions thrown inside script methods are printed by
            // Engine.Call instead.
            Engine.Print(e is MissingObject ? e.Message : "bad command: " + line);
        }
    }

    class MissingObject : Exception
    {
        public MissingObject(string name) : base("no object named " + name) { }
    }

    /// <summary>
    /// Falls back to inactive objects, so show can look at hidden ones.
    /// </summary>
    static GameObject Named(string name) => Engine.FindAny(name) ?? throw new MissingObject(name);

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Active, position, scale, rotation, alpha and sprite, the parts that are on or playing, fill amount.</summary>
    public static string Show(GameObject go)
    {
        var t = go.transform;
        var text = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", position " + t.position + ", scale " + t.localScale
            + ", rotation " + t.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture);
        var renderer = go.GetComponent<SpriteRenderer>();
        if (renderer != null)
            text += ", alpha " + renderer.color.a.ToString("0.###", CultureInfo.InvariantCulture) + ", sprite " + renderer.sprite?.name + (renderer.enabled ? "" : " (hidden)");
        var parts = go.GetComponents<Component>().Where(c => !(c is Transform || c is SpriteRenderer)).Select(Part);
        text += ", parts: " + string.Join(", ", parts);
        var image = go.GetComponent<Image>();
        return image == null ? text : text + ", fill " + image.fillAmount.ToString("0.###", CultureInfo.InvariantCulture);
    }

    static string Part(Component c)
    {
        var name = c.GetType().Name;
        switch (c)
        {
            // AudioSource derives from Behaviour, so it must be tested first or it would report
            // on/off instead of playing.
            case AudioSource a: return name + (a.isPlaying ? " playing" : " stopped");
            case ParticleSystem p: return name + (p.isPlaying ? " playing" : " stopped");
            case Collider col: return name + (col.enabled ? " on" : " off") + (col.isTrigger ? " trigger" : "");
            case Behaviour b: return name + (b.enabled ? " on" : " off");
            default: return name;
        }
    }
}
