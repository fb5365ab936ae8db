using System;
using UnityEngine;

/// <summary>What the scene builders share: making an object with its scripts, as the editor's scene held it.</summary>
public static class SceneKit
{
    public static GameObject Make(string name, params Type[] components)
    {
        var go = new GameObject(name);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Make(Transform parent, string name, params Type[] components)
    {
        GameObject go = Make(name, components);
        go.transform.parent = parent;
        return go;
    }

    public static T Get<T>(string name) where T : Component { return GameObject.FindActive(name).GetComponent<T>(); }
}
