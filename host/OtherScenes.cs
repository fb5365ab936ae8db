using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The level choice scene.</summary>
    static void SelectCar()
    {
    }

    /// <summary>The fireworks scene.</summary>
    static void Fireworks()
    {
    }
}
