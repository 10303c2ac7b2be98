// Runs typed lines through the example host, as a player would, and reads the world back.
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>A fresh launch, as a new process would be: new shared state, PlayerPrefs in that file or in memory.</summary>
    public static string Launch(string prefsFile = null)
    {
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        selectionscript.ch1 = selectionscript.ch2 = false;
        LoadingScene.SceneNumber = 0;
        return Capture(() => Program.Start(prefsFile));
    }

    /// <summary>Runs the lines and returns what they printed.</summary>
    public static string Run(params string[] lines) => Capture(() => { foreach (var line in lines) Program.Exec(line); });

    static string Capture(System.Action action)
    {
        var output = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        try { action(); }
        finally { System.Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Obj(string name) => Engine.FindAny(name);
    public static T Part<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    public static float Alpha(string name) => Part<SpriteRenderer>(name).color.a;
    public static bool Active(string name) => Obj(name).activeInHierarchy;
    public static bool On(string button) => Part<tk2dButton>(button).enabled;
    public static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    public static void At(string name, float x, float y)
    {
        var p = Obj(name).transform.position;
        Assert.Equal(x, p.x, 2);
        Assert.Equal(y, p.y, 2);
    }
}
