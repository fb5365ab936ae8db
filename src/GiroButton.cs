/*
 * Toggles the left or right turn signal on LightsControl from a press, and removes itself on a
 * multiplayer server in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class GiroButton : MonoBehaviour
{
    private LightsControl lightsControl;
    public string side;
    public bool pressed;

    public virtual void Awake()
    {
        if (MPServer.isServerMP)
        {
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void OnPress(object isPressed)
    {
        pressed = System.Convert.ToBoolean(isPressed);
        // Presses do nothing while balizaOn is set, and side must be exactly "left" or "right" for
        // anything to happen.
        if (System.Convert.ToBoolean(isPressed) && !lightsControl.balizaOn)
        {
            if (side == "left")
            {
                if (lightsControl.giroLeftOn)
                {
                    lightsControl.ApagarGiros();
                }
                else
                {
                    // Pressing the side that is already on only calls ApagarGiros; pressing the
                    // other side calls it and then starts this side's coroutine.
                    lightsControl.ApagarGiros();
                    StartCoroutine(lightsControl.PrenderGiroLeft());
                }
            }
            else if (side == "right")
            {
                if (lightsControl.giroRightOn)
                {
                    lightsControl.ApagarGiros();
                }
                else
                {
                    lightsControl.ApagarGiros();
                    StartCoroutine(lightsControl.PrenderGiroRight());
                }
            }
        }
    }

    public virtual void Main()
    {
        lightsControl = (LightsControl) GameObject.Find("Player").GetComponent(typeof(LightsControl));
    }
}
