// The start: does what Unity's player does for the game. It registers the scenes, loads
// "Loading", then turns typed commands (one a line) into touches, frames and device events.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Boot(args.Length > 0 ? args[0] : "Loading");
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
        PlayerPrefs.Save();
    }

    // The first scene is "Loading", as in the game; "Test" opens the debug timer scene instead.
    public static void Boot(string firstScene = "Loading")
    {
        Scenes.Register();
        Engine.LoadScene(firstScene);
    }

    // Runs one command; false once the game should end.
    public static bool Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "click" when words.Length >= 3:
                GameObject target = Find(arg);
                if (target == null) return true;
                if (!target.activeInHierarchy)
                {
                    Console.WriteLine("not on screen: " + arg);
                    return true;
                }
                object value = null;
                if (words.Length > 3)
                {
                    if (int.TryParse(words[3], out int number)) value = number;
                    else if (Find(words[3]) is GameObject argument) value = argument.transform;
                    else return true;
                }
                Input.mousePosition = target.transform.position;
                ButtonLink link = target.GetComponent<ButtonLink>();
                (link != null && link.method == words[2] ? link.target.gameObject : target).SendMessage(words[2], value);
                Engine.Frame();
                break;
            case "open":
            case "close":
                Find(arg)?.SetActive(words[0] == "open");
                Engine.Frame();
                break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                Engine.RunSeconds(seconds);
                break;
            case "focus" when arg == "true" || arg == "false":
                bool focus = arg == "true";
                if (focus) Engine.SendPause(false);
                Engine.SendFocus(focus);
                if (!focus) Engine.SendPause(true);
                Engine.Frame();
                break;
            case "accel" when words.Length == 4:
                float[] a = words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
                Input.acceleration = new Vector3(a[0], a[1], a[2]);
                Engine.Frame();
                break;
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Input.PressKey(key);
                Engine.Frame();
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
        return !Application.hasQuit;
    }

    static GameObject Find(string path)
    {
        GameObject found = Engine.FindPath(path);
        if (found == null) Console.WriteLine("no object at path: " + path);
        return found;
    }

    // Prints the screen: each active object's path with its text, or its sprite's name.
    public static void Show()
    {
        Console.WriteLine("scene: " + Engine.ActiveScene);
        foreach (GameObject go in Engine.AllObjects().Where(g => g.activeInHierarchy))
        {
            string shown = go.GetComponent<Text>()?.text ?? go.GetComponent<Image>()?.sprite?.name;
            if (shown != null) Console.WriteLine(PathOf(go.transform) + ": " + shown.Replace("\n", " / "));
        }
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
}

// A scene button whose click calls a method on another object, as a Unity Button's onClick does.
public class ButtonLink : MonoBehaviour
{
    public Component target;
    public string method;
}
