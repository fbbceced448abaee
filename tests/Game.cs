using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example started at level 0 with its own scenes, a save file of its own and the enemy's moves
/// fixed; Do types commands and returns what they printed.
/// </summary>
public sealed class Game : IDisposable
{
    public const string ToMenu = "wait 1.1;press Continue";
    public const string QuickBout = ToMenu + ";press QuickGame;press Continue;press Continue;press Continue;show";
    public const string ChampionshipBout = ToMenu + ";press Championship;press Continue;press Continue;show";

    private readonly StringWriter _output = new StringWriter();
    private readonly TextWriter _console = Console.Out;
    public readonly string prefs = Path.GetTempFileName();

    public Game(string savedPrefs = "", string sheets = "http://127.0.0.1:1", Action beforeStart = null)
    {
        File.WriteAllText(prefs, savedPrefs);
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
        Environment.SetEnvironmentVariable("UNITY_WWW_BASE", sheets);
        UnityEngine.Random.seed = 7;
        Console.SetOut(_output);
        Program.Start();
        if (beforeStart != null) beforeStart();
    }

    /// <summary>Commands separated by ';'.</summary>
    public string Do(string commands)
    {
        return Capture(() =>
        {
            foreach (string command in commands.Split(';')) Program.Execute(command);
        });
    }

    /// <summary>What the action printed; no script may have thrown.</summary>
    public string Capture(Action action)
    {
        int start = _output.GetStringBuilder().Length;
        action();
        string printed = _output.ToString().Substring(start);
        Assert.DoesNotContain("Exception", printed);
        return printed;
    }

    public string All { get { return _output.ToString(); } }

    /// <summary>Steady punching behind a guard, a jab a second, until the bout ends or the times run out.</summary>
    public void Punch(int times)
    {
        for (int i = 0; i < times && Level == "5.Battle"; i++) Do("send Player Attack jab;send Player Covered;wait 1");
    }

    public string Level { get { return Application.loadedLevelName; } }

    public static GameObject Find(string name)
    {
        return Host.sceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public static string Text(string name)
    {
        return Find(name).GetComponent<UILabel>().text;
    }

    /// <summary>Runs frames until the condition holds, letting real time pass for downloads.</summary>
    public void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 100 && !condition(); i++)
        {
            Thread.Sleep(50);
            Do("wait 0.05");
        }
    }

    public void Dispose()
    {
        if (!Host.quit) Application.Quit();
        Console.SetOut(_console);
    }
}
