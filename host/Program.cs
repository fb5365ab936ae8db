/*
 * Opens a Session on a data folder, passes it each line of standard input until it ends or input
 * runs out, then saves the player prefs.
 */
using System;
using System.IO;

/// <summary>The start: loads "SplashScreen" and runs the typed commands from standard input.</summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string data = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
        // An unset or empty GAME_DATA_DIR falls back to a "truckgame" folder under local
        // application data.
        if (string.IsNullOrEmpty(data))
            data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "truckgame");
        // "--server" anywhere among the arguments turns server mode on.
        var session = new Session(data, Array.IndexOf(args, "--server") >= 0);
        string line;
        while (!session.Ended && (line = Console.ReadLine()) != null)
            session.Execute(line);
        session.Quit();
        return 0;
    }
}
