/*
 * Toggles between two cameras on each press and sets the scene ambient light to match. While a
 * press is held for more than five seconds, it runs an action chosen by the hiddenFunction string:
 * either wiping saved preferences and reloading the splash scene, or switching the menu manager to
 * a PC setup. Main looks up the three references by scene object name.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class CamaraManagerMenu : MonoBehaviour
{
    public Camera mainCamera;
    public Camera cockpitCamera;
    public MenuManager menuManager;
    public bool pressed = false;
    public float timer;
    public string hiddenFunction;

    public virtual void OnPress(object isPressed)
    {
        // pressed mirrors the latest press state, so a release ends the Timer loop on its next
        // check.
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
        {
            // Timer starts on every press, so the hold is measured from the same event that
            // toggles the view.
            StartCoroutine(Timer());
            if (mainCamera.enabled)
            {
                mainCamera.enabled = false;
                cockpitCamera.enabled = true;
                // The cockpit view gets a grey ambient light (70 on each colour channel, fully
                // opaque), and the other branch resets it to black.
                RenderSettings.ambientLight = new Color32(byte.Parse("70"), byte.Parse("70"), byte.Parse("70"), byte.Parse("255"));
            }
            else
            {
                mainCamera.enabled = true;
                cockpitCamera.enabled = false;
                RenderSettings.ambientLight = new Color32(byte.Parse("00"), byte.Parse("00"), byte.Parse("00"), byte.Parse("255"));
            }
        }
    }

    public virtual void BackToMainMenu()
    {
        // Acts only while the cockpit view is showing, so calling it from the main view changes
        // nothing.
        if (!mainCamera.enabled)
        {
            mainCamera.enabled = true;
            cockpitCamera.enabled = false;
            RenderSettings.ambientLight = new Color32(byte.Parse("00"), byte.Parse("00"), byte.Parse("00"), byte.Parse("255"));
        }
    }

    public virtual IEnumerator Timer()
    {
        timer = 0;
        var done = false;
        // Runs once per fixed update until release or until an action fires. With any other
        // hiddenFunction value, it keeps counting for as long as the press is held.
        while (pressed && !done)
        {
            timer += Time.deltaTime;
            if (!(timer <= 5))
                if (hiddenFunction == "reset")
                {
                    done = true;
                    PlayerPrefs.DeleteAll();
                    // Restores full screen at the size held by the menu manager before reloading.
                    Screen.SetResolution((int)menuManager.nativeWidth, (int)menuManager.nativeHeight, true);
                    Application.LoadLevel("SplashScreen");
                }
                else
                    if (hiddenFunction == "pcVersion")
                {
                    done = true;
                    menuManager.SetPcVersion();
                    print("SetPCVersion");
                }
            yield return new WaitForFixedUpdate();
        }
    }

    public virtual void Main()
    {
        mainCamera = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
        cockpitCamera = (Camera)GameObject.Find("CockpitCamera").GetComponent(typeof(Camera));
        menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
    }
}
