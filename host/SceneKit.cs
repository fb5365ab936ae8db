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

    /// <summary>A sound with its clip (blank: the art is not here), looping or not.</summary>
    public static AudioSource Sound(Transform parent, string name, bool loop = false, float length = 1f)
    {
        var sound = Make(parent, name, typeof(AudioSource)).GetComponent<AudioSource>();
        sound.clip = new AudioClip { length = length };
        sound.loop = loop;
        return sound;
    }

    public static T Get<T>(string name) where T : Component { return GameObject.FindActive(name).GetComponent<T>(); }
}
