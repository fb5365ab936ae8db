/*
 * Opens a web page through Application.OpenURL when the button goes down; release only updates
 * pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class FbLinkButton : MonoBehaviour
{
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        this.pressed = System.Convert.ToBoolean(isPressed);
        if (System.Convert.ToBoolean(isPressed))
        {
            Application.OpenURL("https://www.facebook.com/ExampleStudioPage?fref=ts");
        }
    }

    public virtual void Main()
    {
    }
}
