/*
 * Starts the trailer mod manager's Submit coroutine when pressed; Main must assign that manager
 * first.
 */
using System;
using UnityEngine;

[Serializable]
public class GetFileTrailerButton : MonoBehaviour
{
    private ModsManagerTrailerMenu modsManagerTrailerMenu;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = System.Convert.ToBoolean(isPressed);
        if (System.Convert.ToBoolean(isPressed))
        {
            // The coroutine runs on this button's MonoBehaviour, so disabling or destroying the
            // button stops it.
            StartCoroutine(modsManagerTrailerMenu.Submit());
        }
    }

    public virtual void Main()
    {
        modsManagerTrailerMenu =
            (ModsManagerTrailerMenu) GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu));
    }
}
