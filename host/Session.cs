using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// One run of the game: resets the stand-in engine on a data folder, registers the scenes, loads
/// "SplashScreen" and carries out the typed commands, playing the touch part of NGUI's UICamera and,
/// on an object with a collider, Unity's own (Input.touches, OnMouseDown, OnMouseUp); a finger reaches
/// only an active object whose colliders, where it has any, are not all disabled.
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
            case "drag": Drag(words); break;
            case "tilt": Input.acceleration = Point(words, 1); EngineLoop.Frame(); break;
            case "axis": Input.axes[words[1]] = Number(words[2]); EngineLoop.Frame(); break;
            case "move": Move(words); break;
            case "type": Type(words); break;
            case "slide": Slide(words); break;
            case "submit": Submit(rest); break;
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

    /// <summary>The active object a finger can reach: refused, with a line saying so, where its colliders are all disabled.</summary>
    static GameObject Reach(string name)
    {
        GameObject go = Target(name);
        Component[] boxes = go == null ? new Component[0] : go.GetComponents(typeof(Collider));
        if (boxes.Length == 0 || boxes.Any(c => ((Collider)c).enabled)) return go;
        EngineLoop.Out.WriteLine("refused: " + name + " has no enabled collider");
        return null;
    }

    static void Send(string name, string message, object value)
    {
        GameObject go = Target(name);
        if (go != null) go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>A touch on the object: OnPress(true), a frame, OnPress(false) and OnClick, a frame.</summary>
    static bool Touch(string name, bool down, bool up, bool click)
    {
        GameObject go = Reach(name);
        if (go == null) return false;
        var box = go.GetComponents(typeof(Collider)).FirstOrDefault() as Collider;
        if (down)
        {
            if (box) Input.touches = ScreenTouch(box, TouchPhase.Began);
            go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            EngineLoop.Frame();
            if (box) Input.touches = new Touch[0];
        }
        if (up)
        {
            if (go) go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
            if (go) go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
            if (click && go) go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (box && go) Input.touches = ScreenTouch(box, TouchPhase.Ended);
            EngineLoop.Frame();
            if (box) Input.touches = new Touch[0];
        }
        return true;
    }

    /// <summary>Unity's own part of a touch on an object with a collider: the finger (beginning in the press frame, ending in the release frame) at the point of the screen where the main camera sees it.</summary>
    static Touch[] ScreenTouch(Collider box, TouchPhase phase)
    {
        Camera cam = Camera.main;
        if (cam == null) return new Touch[0];
        Vector3 p = Quaternion.Inverse(cam.transform.rotation) * (box.bounds.center - cam.transform.position);
        if (p.z <= 0) return new Touch[0];
        float tan = Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad), aspect = (float)Screen.width / Screen.height;
        var at = new Vector2((p.x / p.z / (tan * aspect) + 1) * Screen.width / 2, (p.y / p.z / tan + 1) * Screen.height / 2);
        return new[] { new Touch { position = at, phase = phase } };
    }

    /// <summary>
    /// A finger moving over the object by DX, DY pixels: it begins where the main camera sees the object's
    /// collider (the screen's middle for an object with none on screen), moves in five steps, each with
    /// NGUI's OnDrag(step) to the object, and lifts; a frame each, with the finger in Input.touches.
    /// </summary>
    static void Drag(string[] words)
    {
        GameObject go = words.Length > 3 ? Reach(string.Join(" ", words.Skip(1).Take(words.Length - 3))) : null;
        if (go == null) return;
        var step = new Vector2(Number(words[^2]), Number(words[^1])) * 0.2f;
        var box = go.GetComponents(typeof(Collider)).FirstOrDefault() as Collider;
        Touch[] seen = box ? ScreenTouch(box, TouchPhase.Began) : new Touch[0];
        Vector2 at = seen.Length > 0 ? seen[0].position : new Vector2(Screen.width / 2f, Screen.height / 2f);
        Finger(at, TouchPhase.Began, Vector2.zero);
        for (int i = 0; i < 5; i++)
        {
            at += step;
            go.SendMessage("OnDrag", step, SendMessageOptions.DontRequireReceiver);
            Finger(at, TouchPhase.Moved, step);
        }
        Finger(at, TouchPhase.Ended, Vector2.zero);
        Input.touches = new Touch[0];
    }

    static void Finger(Vector2 at, TouchPhase phase, Vector2 delta)
    {
        Input.touches = new[] { new Touch { position = at, phase = phase, deltaPosition = delta } };
        EngineLoop.Frame();
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static Vector3 Point(string[] words, int at) { return new Vector3(Number(words[at]), Number(words[at + 1]), Number(words[at + 2])); }

    /// <summary>Text typed into a field: the UIInput's value and, as NGUI shows it, its label.</summary>
    static void Type(string[] words)
    {
        GameObject go = words.Length > 1 ? Target(words[1]) : null;
        if (go == null) return;
        string text = string.Join(" ", words.Skip(2));
        go.GetComponent<UIInput>().value = text;
        UILabel label = go.GetComponentInChildren<UILabel>();
        if (label != null) label.text = text;
        EngineLoop.Frame();
    }

    /// <summary>The Enter of a field: its onSubmit link runs; a frame.</summary>
    static void Submit(string name)
    {
        GameObject go = Target(name);
        if (go == null) return;
        go.GetComponent<UIInput>().onSubmit?.Invoke();
        EngineLoop.Frame();
    }

    /// <summary>A slider dragged to a value from 0 to 1.</summary>
    static void Slide(string[] words)
    {
        GameObject go = words.Length > 2 ? Target(words[1]) : null;
        if (go == null) return;
        go.GetComponent<UIProgressBar>().value = float.Parse(words[2], CultureInfo.InvariantCulture);
        EngineLoop.Frame();
    }

    static void Move(string[] words)
    {
        GameObject go = words.Length > 1 ? Target(words[1]) : null;
        if (go == null) return;
        if (words.Length >= 5) go.transform.position = Point(words, 2);
        else
        {
            GameObject other = Target(string.Join(" ", words.Skip(2)));
            if (other == null) return;
            go.transform.position = other.transform.position;
        }
        EngineLoop.Frame();
    }

    static void Show()
    {
        EngineLoop.Out.WriteLine("scene: " + Application.loadedLevelName);
        var open = UnityEngine.Object.FindObjectsOfType(typeof(UIPanel)).Cast<UIPanel>().Where(p => p.alpha > 0).Select(p => p.name);
        EngineLoop.Out.WriteLine("open panels: " + string.Join(", ", open));
        foreach (UILabel label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)).Cast<UILabel>())
            EngineLoop.Out.WriteLine("  " + label.name + ": " + label.text);
    }

    static void Prefs(string key)
    {
        foreach (var kv in PlayerPrefs.Dump())
            if (key.Length == 0 || kv.Key == key) EngineLoop.Out.WriteLine("  " + kv.Key + " = " + kv.Value);
    }
}
