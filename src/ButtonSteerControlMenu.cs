/*
 * Menu counterpart of the steering toggle: cycles controlType on MenuManager through arrows,
 * volante, tilt and joystick, then back to arrows, and sets the matching sprite. Main finds the
 * manager and sprite, and Start syncs the sprite at the end of the first frame. Unlike the
 * in-level version, a press only changes the field and the sprite and calls nothing afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonSteerControlMenu : MonoBehaviour
{
    private MenuManager menuManager;

    public UISprite buttonSteerControl;

    public bool pressed = false;

    public new virtual IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        SetSprite();
    }

    public new virtual void OnPress(object isPressed)
    {
        pressed = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isPressed);
        // Only press-down advances the mode; a release just records false in pressed.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed))
        {
            // Each branch moves to the next mode. A value outside the four modes leaves both the
            // mode and the sprite unchanged.
            if (menuManager.controlType == "arrows")
            {
                menuManager.controlType = "volante";
                buttonSteerControl.spriteName = "steeringWheel";
            }
            else
            {
                if (menuManager.controlType == "volante")
                {
                    menuManager.controlType = "tilt";
                    buttonSteerControl.spriteName = "accelerometerButtonBig";
                }
                else
                {
                    if (menuManager.controlType == "tilt")
                    {
                        menuManager.controlType = "joystick";
                        buttonSteerControl.spriteName = "joystickSteer";
                    }
                    else
                    {
                        if (menuManager.controlType == "joystick")
                        {
                            menuManager.controlType = "arrows";
                            buttonSteerControl.spriteName = "arrowSteer";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shows the sprite for the current mode without changing it, using the same pairs as OnPress.
    /// </summary>
    public virtual void SetSprite()
    {
        if (menuManager.controlType == "arrows")
        {
            buttonSteerControl.spriteName = "arrowSteer";
        }
        else
        {
            if (menuManager.controlType == "volante")
            {
                buttonSteerControl.spriteName = "steeringWheel";
            }
            else
            {
                if (menuManager.controlType == "tilt")
                {
                    buttonSteerControl.spriteName = "accelerometerButtonBig";
                }
                else
                {
                    if (menuManager.controlType == "joystick")
                    {
                        buttonSteerControl.spriteName = "joystickSteer";
                    }
                }
            }
        }
    }

    public new virtual void Main()
    {
        // Looks up the sprite among the children of "ButtonSteerControl", so that object must
        // exist in the menu scene.
        menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
        buttonSteerControl = (UISprite)GameObject.Find("ButtonSteerControl").GetComponentInChildren(typeof(UISprite));
    }
}
