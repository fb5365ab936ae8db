/*
 * Restart button: on press down it shows the loading panel and reloads the current level, using
 * the panel manager that Main finds on LevelManager.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BotonRestart : MonoBehaviour
{
    public PanelsManagerInGame panelsManagerInGame;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
        {
            // The loading panel is opened first so it is visible while the level reloads.
            panelsManagerInGame.OpenPanelLoading();
            Application.LoadLevel(Application.loadedLevel);
        }

    }

    public virtual void Main()
    {
        panelsManagerInGame = ((PanelsManagerInGame) GameObject.Find(@"LevelManager").GetComponent(typeof(PanelsManagerInGame)));
    }

}
