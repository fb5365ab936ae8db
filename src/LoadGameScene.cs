using System;
using UnityEngine;

/// <summary>
/// Starts the level named in scene; ChallengesControl sets scene for the chosen challenge and
/// then calls Launch.
/// </summary>
[Serializable]
public class LoadGameScene : MonoBehaviour
{
    public string scene;

    public virtual void Launch()
    {
        Application.LoadLevel(scene);
    }

    public virtual void Main()
    {
    }
}
