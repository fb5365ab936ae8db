/*
 * Turns device tilt into steering on the Player's CarControl each physics step, scaling it down as
 * the StatusManager's velocity rises. Main must run first to fill both references.
 */
using System;
using UnityEngine;

[Serializable]
public class TiltMasterControl : MonoBehaviour
{
    public CarControl carControl;
    private StatusManager statusManager;
    public float steerSpeedAdjust;
    public float lerpSensivity;

    public virtual void FixedUpdate()
    {
        // The scale is continuous at 90: InverseLerp(110, 20, 90) = 20/90 ≈ 0.222; at 20 or below
        // it is 1, at 65 it is 0.5.
        if (statusManager.velocity > 90)
            steerSpeedAdjust = 0.222222f;
        else
            steerSpeedAdjust = Mathf.InverseLerp(110, 20, statusManager.velocity);
        // A ±0.03 dead zone; the offset makes steering start at zero at its edge, e.g. x = 0.13
        // with scale 1 and sensitivity 1 gives 0.2.
        if (Input.acceleration.x > 0.03f)
            carControl.steerInput = (Input.acceleration.x - 0.03f) * 2 * steerSpeedAdjust * lerpSensivity;
        else if (Input.acceleration.x < -0.03f)
            carControl.steerInput = (Input.acceleration.x + 0.03f) * 2 * steerSpeedAdjust * lerpSensivity;
        else
            carControl.steerInput = 0;
    }

    public virtual void Main()
    {
        carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
        statusManager =
            (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
    }
}
