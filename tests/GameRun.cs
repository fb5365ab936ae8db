using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the host's session in-process on a data folder, with its log taken as text.</summary>
public sealed class GameRun
{
    public readonly string DataPath;
    public Session Session;
    readonly StringWriter log = new StringWriter();

    static GameRun()
    {
        // No test reaches outside this machine: web requests go to a closed port here.
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
        Environment.SetEnvironmentVariable("https_proxy", "http://127.0.0.1:9");
    }

    public GameRun() : this(Path.Combine(Path.GetTempPath(), "truckgame-test-" + Guid.NewGuid().ToString("N"))) { }

    public GameRun(string dataPath)
    {
        DataPath = dataPath;
        EngineLoop.Out = log;
        Session = new Session(dataPath);
    }

    /// <summary>Carries out typed commands, one a line, and returns what they logged.</summary>
    public string Do(params string[] commands)
    {
        int start = log.GetStringBuilder().Length;
        foreach (string c in commands) Session.Execute(c);
        return log.ToString().Substring(start);
    }

    public string Log { get { return log.ToString(); } }

    /// <summary>A new session on the same data folder, as the next start of the game.</summary>
    public GameRun Restart()
    {
        Session.Quit();
        return new GameRun(DataPath);
    }
}
