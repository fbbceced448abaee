// The host's part, which Unity plays in the game: it starts level 0 and turns typed commands, one a
// line, into the player's touches and keys. Scenes.cs holds what each level's scene contains.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    private const float Step = 0.05f;

    public static void Main()
    {
        Start();
        Run(Console.In);
    }

    public static void Start()
    {
        Host.Start(Scenes.Levels, Scenes.Build);
    }

    /// <summary>Runs the commands until the input ends or the game quits.</summary>
    public static void Run(TextReader input)
    {
        string line;
        while (!Host.quit && (line = input.ReadLine()) != null)
        {
            Execute(line);
        }

        if (!Host.quit) Application.Quit();
    }

    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;

        Console.WriteLine("> " + line);
        switch (words[0])
        {
            case "press":
                GameObject button = Find(words[1], false);
                if (button == null) break;
                Host.Frame(Step, () => button.SendMessage("OnPress", true));
                Host.Frame(Step, () => button.SendMessage("OnPress", false));
                break;
            case "send":
                GameObject target = Find(words[1], true);
                if (target == null) break;
                Host.Frame(Step, () => target.SendMessage(words[2], words.Length > 3 ? words[3] : null));
                break;
            case "escape":
                Host.PressKey(KeyCode.Escape);
                Host.Frame(Step);
                break;
            case "wait":
                int frames = (int)Math.Round(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) / Step);
                for (int i = 0; i < frames && !Host.quit; i++) Host.Frame(Step);
                break;
            case "show":
                Show();
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("unknown command: " + words[0]);
                break;
        }
    }

    private static GameObject Find(string name, bool byTag)
    {
        GameObject found = Host.sceneObjects.FirstOrDefault(o => o.activeInHierarchy && (o.name == name || byTag && o.tag == name));
        if (found == null) Console.WriteLine("no active object " + name);
        return found;
    }

    /// <summary>A frame of no length first, so that a scene just loaded has started.</summary>
    private static void Show()
    {
        Host.Frame(0f);
        Console.WriteLine("level " + Application.loadedLevelName);
        foreach (GameObject shown in Host.sceneObjects.Where(o => o.activeInHierarchy))
        {
            UILabel label = shown.GetComponent<UILabel>();
            GUIText text = shown.GetComponent<GUIText>();
            UISlider slider = shown.GetComponent<UISlider>();
            if (label != null) Console.WriteLine("  " + shown.name + ": " + label.text.Replace("\n", " "));
            if (text != null) Console.WriteLine("  " + shown.name + ": " + text.text);
            if (slider != null) Console.WriteLine("  " + shown.name + ": " + slider.value.ToString("0.00"));
        }
    }
}
