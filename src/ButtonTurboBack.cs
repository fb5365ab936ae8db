/*
 * Hides the "ButtonApplyTurbo" object found by Main when pressed. A release only records false in
 * pressed.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonTurboBack : MonoBehaviour
{
    public GameObject buttonApplyTurbo;

    public bool pressed = false;

    public new virtual void OnPress(object isPressed)
    {
        pressed = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isPressed);
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed))
        {
            buttonApplyTurbo.SetActive(false);
        }
    }

    public new virtual void Main()
    {
        buttonApplyTurbo = GameObject.Find("ButtonApplyTurbo");
    }
}
