using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// One run of the game: resets the stand-in engine on a data folder, registers the scenes, loads
/// "SplashScreen" and carries out the typed commands, playing the touch part of NGUI's UICamera.
/// </summary>
public class Session
{
    public bool Ended { get; private set; }

    public Session(string dataPath, bool server = false)
    {
        Scenes.Server = server;
        EngineLoop.Reset(dataPath);
        Application.quitRequested = false;
        Scenes.Register();
        EngineLoop.LoadLevelNow("SplashScreen");
    }

    public void Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        EngineLoop.Out.WriteLine("> " + line.Trim());
        string rest = string.Join(" ", words.Skip(1));
        switch (words[0])
        {
            case "wait": EngineLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "tap": Touch(rest, true, true, true); break;
            case "press": Touch(rest, true, false, false); break;
            case "release": Touch(rest, false, true, false); break;
            case "doubletap":
                if (Touch(rest, true, true, true) && Touch(rest, true, true, true)) Send(rest, "OnDoubleClick", null);
                break;
            case "move": Move(words); break;
            case "type": Type(words.Length > 1 ? words[1] : "", string.Join(" ", words.Skip(2))); break;
            case "show": Show(); break;
            case "prefs": Prefs(rest); break;
            case "quit": Ended = true; break;
            default: EngineLoop.Out.WriteLine("unknown command: " + words[0]); break;
        }
        if (Application.quitRequested) Ended = true;
    }

    public void Quit() { PlayerPrefs.Save(); }

    static GameObject Target(string name)
    {
        GameObject go = GameObject.FindActive(name);
        if (go == null) EngineLoop.Out.WriteLine("no active object " + name);
        return go;
    }

    static void Send(string name, string message, object value)
    {
        GameObject go = Target(name);
        if (go != null) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A touch on the object: OnPress(true), a frame, OnPress(false) and OnClick, a frame.</summary>
    static bool Touch(string name, bool down, bool up, bool click)
    {
        GameObject go = Target(name);
        if (go == null) return false;
        if (down)
        {
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
        }
        if (up)
        {
            if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (click && go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
        }
        return true;
    }

    static void Move(string[] words)
    {
        GameObject go = words.Length > 1 ? Target(words[1]) : null;
        if (go == null) return;
        if (words.Length >= 5)
        {
            var f = words.Skip(2).Take(3).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
            go.transform.position = new Vector3(f[0], f[1], f[2]);
        }
        else
        {
            GameObject other = Target(string.Join(" ", words.Skip(2)));
            if (other == null) return;
            go.transform.position = other.transform.position;
        }
        EngineLoop.Frame();
    }

    /// <summary>Typing into a field: the UIInput's value becomes the text.</summary>
    static void Type(string name, string text)
    {
        GameObject go = Target(name);
        if (go != null) go.GetComponent<UIInput>().value = text;
    }

    static void Show()
    {
        EngineLoop.Out.WriteLine("scene: " + Application.loadedLevelName);
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>())
            EngineLoop.Out.WriteLine("  " + label.name + ": " + label.text);
    }

    static void Prefs(string key)
    {
        foreach (var kv in PlayerPrefs.Dump())
            if (key.Length == 0 || kv.Key == key) EngineLoop.Out.WriteLine("  " + kv.Key + " = " + kv.Value);
    }
}
