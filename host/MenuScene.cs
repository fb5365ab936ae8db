using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The menu scene.</summary>
    static void Menu()
    {
        MultiplayerMenu();
    }

    /// <summary>The repair scene.</summary>
    static void Repair()
    {
    }
}
