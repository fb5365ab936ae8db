/*
 * Cycles the in-level steering mode stored on LevelManager through arrows, volante, tilt and
 * joystick, then back to arrows, and keeps the button sprite in step. Main finds the LevelManager
 * and the sprite, and Start syncs the sprite with the current mode at the end of the first frame.
 * After each press, LevelManager reloads its direction setting and sensitivity so the new mode
 * takes effect. An unrecognized mode is left unchanged and keeps its sprite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonSteerControl : MonoBehaviour
{
    private LevelManager levelManager;

    public UISprite buttonSteerControl;

    public bool pressed = false;

    /// <summary>
    /// The first sprite sync waits until the end of the first frame instead of running during
    /// Start.
    /// </summary>
    public new virtual IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        SetSprite();
    }

    public new virtual void OnPress(object isPressed)
    {
        pressed = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isPressed);
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed))
        {
            // Each branch moves to the next mode and sets that mode's sprite. With "tilt" the
            // result is "joystick" and "joystickSteer".
            if (levelManager.controlType == "arrows")
            {
                levelManager.controlType = "volante";
                buttonSteerControl.spriteName = "steeringWheel";
            }
            else
            {
                if (levelManager.controlType == "volante")
                {
                    levelManager.controlType = "tilt";
                    buttonSteerControl.spriteName = "accelerometerButtonBig";
                }
                else
                {
                    if (levelManager.controlType == "tilt")
                    {
                        levelManager.controlType = "joystick";
                        buttonSteerControl.spriteName = "joystickSteer";
                    }
                    else
                    {
                        if (levelManager.controlType == "joystick")
                        {
                            levelManager.controlType = "arrows";
                            buttonSteerControl.spriteName = "arrowSteer";
                        }
                    }
                }
            }
            // These calls run on every press, even when controlType matched none of the four modes
            // and did not change.
            levelManager.GetDireccionPPrefs();
            levelManager.SetSensivity();
        }
    }

    /// <summary>
    /// Uses the same mode-to-sprite pairs as OnPress but does not advance the mode.
    /// </summary>
    public virtual void SetSprite()
    {
        if (levelManager.controlType == "arrows")
        {
            buttonSteerControl.spriteName = "arrowSteer";
        }
        else
        {
            if (levelManager.controlType == "volante")
            {
                buttonSteerControl.spriteName = "steeringWheel";
            }
            else
            {
                if (levelManager.controlType == "tilt")
                {
                    buttonSteerControl.spriteName = "accelerometerButtonBig";
                }
                else
                {
                    if (levelManager.controlType == "joystick")
                    {
                        buttonSteerControl.spriteName = "joystickSteer";
                    }
                }
            }
        }
    }

    public new virtual void Main()
    {
        // The sprite is taken from the children of the "ButtonSteerControl" object, not from this
        // component's own object.
        levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        buttonSteerControl = (UISprite)GameObject.Find("ButtonSteerControl").GetComponentInChildren(typeof(UISprite));
    }
}
