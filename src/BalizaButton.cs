/*
 * Toggles the player's baliza on each press but not on release: it calls ApagarBaliza when
 * balizaOn is set and otherwise starts PrenderBaliza as a coroutine. Awake strips the component on
 * a multiplayer server.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BalizaButton : MonoBehaviour
{
    private LightsControl lightsControl;

    public bool pressed;

    public virtual void Awake()
    {
        if (MPServer.isServerMP)
            UnityEngine.Object.Destroy(this);
    }

    public virtual void OnPress(object isPressed)
    {
        // pressed mirrors both press and release, and only a press acts.
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed)) {
            if (lightsControl.balizaOn)
                lightsControl.ApagarBaliza();
            else
                StartCoroutine_Auto(lightsControl.PrenderBaliza());
        }
    }

    public virtual void Main()
    {
        lightsControl = (LightsControl) GameObject.Find("Player").GetComponent(typeof(LightsControl));
    }
}
