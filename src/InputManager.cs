using System;
using UnityEngine;

/// <summary>
/// Feeds a game pad to the driving controls. controller is "keyboard" for the touch and keyboard
/// modes and "xbox360" for the joystick mode (LevelManager's steering modes write it, and set the
/// joystick flag of the throttle, brake and both camera swipes); paused is set by PauseManager.
/// While the pad is in use and the game is not paused, each frame copies the axes
/// "JoystickSteering", "JoystickAccelerator", "JoystickBrake", "JoystickCameraX" and
/// "JoystickCameraY" into the joystick inputs of those controls.
/// </summary>
[Serializable]
public class InputManager : MonoBehaviour
{
    public string controller;
    public bool paused;
    public BotonAcelerador botonAcelerador;
    public BotonFreno botonFreno;
    public CamSwipe camSwipe;
    public CamSwipeCockpit camSwipeCockpit;
    private JoystickMasterControl joystickMasterControl;

    public InputManager()
    {
        controller = "keyboard";
    }

    public virtual void Update()
    {
        if (paused || controller != "xbox360")
            return;
        joystickMasterControl.joystickInput = Input.GetAxis("JoystickSteering");
        botonAcelerador.joystickInput = Input.GetAxis("JoystickAccelerator");
        botonFreno.joystickInput = Input.GetAxis("JoystickBrake");
        camSwipe.joystickInputX = Input.GetAxis("JoystickCameraX");
        camSwipe.joystickInputY = Input.GetAxis("JoystickCameraY");
        camSwipeCockpit.joystickInputX = Input.GetAxis("JoystickCameraX");
    }

    public virtual void Main()
    {
        botonAcelerador = (BotonAcelerador)GameObject.Find("acelerador").GetComponent(typeof(BotonAcelerador));
        botonFreno = (BotonFreno)GameObject.Find("freno").GetComponent(typeof(BotonFreno));
        camSwipe = (CamSwipe)GetComponent(typeof(CamSwipe));
        camSwipeCockpit = (CamSwipeCockpit)GetComponent(typeof(CamSwipeCockpit));
        joystickMasterControl = (JoystickMasterControl)GetComponent(typeof(JoystickMasterControl));
    }
}
