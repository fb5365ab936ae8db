/*
 * Turns joystickInput into the car's steerInput each physics step, squaring the input and scaling
 * it down as speed rises.
 */
using System;
using UnityEngine;

[Serializable]
public class JoystickMasterControl : MonoBehaviour
{
    private CarControl carControl;
    private StatusManager statusManager;
    public float joystickInput;
    public float steerSpeedAdjust;
    public float lerpSensivity;

    public virtual void FixedUpdate()
    {
        if (statusManager.velocity <= 90)
        {
            // InverseLerp from 110 to 20 gives 1 at speed 20 or below, 0.5 at 65 and 20/90 ≈
            // 0.2222 at 90, the value the else branch holds above 90.
            steerSpeedAdjust = Mathf.InverseLerp(110.0f, 20.0f, statusManager.velocity);
        }
        else
        {
            steerSpeedAdjust = 0.222222f;
        }

        if (joystickInput > 0.01f)
        {
            carControl.steerInput = Mathf.Pow(joystickInput, 2) * steerSpeedAdjust * lerpSensivity;
        }
        else
        {
            // Squaring drops the sign, so it is restored here: input -0.5 at speed 65 with
            // sensitivity 1 gives -0.125.
            carControl.steerInput = Mathf.Pow(joystickInput, 2) * -1 * steerSpeedAdjust * lerpSensivity;
        }
    }

    public virtual void Main()
    {
        carControl = (CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl));
        statusManager = (StatusManager) GetComponent(typeof(StatusManager));
    }
}
