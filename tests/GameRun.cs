using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start program's own code, in a clean engine with its own save
/// folder, and runs typed commands, returning what they printed.
/// </summary>
public static class GameRun
{
    public static string Folder { get; private set; }

    // A clean engine and save folder; the game's static events are cleared as a new process has them.
    public static void Reset(string folder = null)
    {
        Folder = folder ?? Path.Combine(Path.GetTempPath(), "yu-tests", Guid.NewGuid().ToString("N"));
        Engine.Reset(Folder);
        // Food lands at random places, and one tap takes every food under it: a fixed seed keeps
        // the tests' foods apart.
        UnityEngine.Random.InitState(0);
        foreach (Type type in typeof(GameSystem).Assembly.GetTypes().Concat(typeof(Engine).Assembly.GetTypes()))
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (typeof(Delegate).IsAssignableFrom(f.FieldType) && !f.IsLiteral && !f.IsInitOnly) f.SetValue(null, null);
    }

    public static string Start(string folder = null, string firstScene = "Loading")
    {
        Reset(folder);
        return Capture(() => Program.Boot(firstScene));
    }

    // A started game past the story, in the play scene, with the tutorial closed.
    public static void Playing()
    {
        Start();
        Run("wait 3.1", "click StoryBoard Skipe", "wait 1", "close Canvas/Tutorial");
    }

    public static string Run(params string[] commands) => Capture(() =>
    {
        foreach (string c in commands) Program.Execute(c);
    });

    public static string Capture(Action action)
    {
        TextWriter old = Console.Out;
        var writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    public static string Show() => Run("show");

    public static GameData.DataSources Data => GameData.Instance._dataSources;

    public static T Find<T>(string path) => Engine.FindPath(path).GetComponent<T>();

    public static string Text(string path) => Find<UnityEngine.UI.Text>(path).text;

    public static bool Active(string path) => Engine.FindPath(path)?.activeInHierarchy == true;

    public static int Foods => SystemManager.Instance._enemySpawn._lst_enemys.Count;

    // Opens the adventure window and its event, then goes.
    public static string GoAdventure() => Run("click Canvas/Footer ClickOnAdventure", "open Canvas/Adventure/Event", "click Canvas/Adventure/Event GoAdventure");

    // Reads each line of a typing dialog to its end, tapping METHOD after every line.
    public static void Read(string path, string method, int taps)
    {
        for (int i = 0; i < taps; i++) Run("wait 1", "click " + path + " " + method);
    }
}
