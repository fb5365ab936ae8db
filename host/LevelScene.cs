using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>The driving level ("level1", also loaded as "pruebaterreno3ds").</summary>
    static void Level()
    {
        MultiplayerLevel();
    }
}
