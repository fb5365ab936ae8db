/*
 * Toggles the handbrake when pressed and keeps psiBrake, the air pressure that BotonFreno also
 * reads and changes. Turning on starts a coroutine that raises psiBrake; turning off releases the
 * brake and zeroes it. The component removes itself on a multiplayer server, and Main must assign
 * the sprite, car and brake references.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HandBrakeButton : MonoBehaviour
{
    public bool handBrakeOn = false;
    public UISprite hbSprite;
    private CarControl carControl;
    private BotonFreno botonFreno;
    public float psiBrake;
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
        if (System.Convert.ToBoolean(isPressed))
        {
            if (handBrakeOn)
            {
                TurnOffHB();
            }
            else
            {
                StartCoroutine(TurnOnHB());
            }
        }
    }

    public virtual void TurnOffHB()
    {
        hbSprite.spriteName = "handBrakeOff";
        handBrakeOn = false;
        carControl.Braking(0);

        if (psiBrake > 0.65f && !botonFreno.airBrakeSound2.isPlaying) botonFreno.airBrakeSound2.Play();

        psiBrake = 0;
    }

    public virtual IEnumerator TurnOnHB()
    {
        hbSprite.spriteName = "handBrakeOn";
        handBrakeOn = true;

        // Pressure climbs 1 per second up to 10, one step per physics update; BotonFreno resets it
        // to 0 each step once this button is released with the handbrake on, so it builds only
        // while held.
        while (handBrakeOn && psiBrake < 10)
        {
            psiBrake += 1f * Time.deltaTime;
            yield return new WaitForFixedUpdate();
        }
    }

    public virtual void Main()
    {
        hbSprite = (UISprite) GameObject.Find("HandBrakeButton").GetComponent(typeof(UISprite));
        carControl = (CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl));
        botonFreno = (BotonFreno) GameObject.Find("freno").GetComponent(typeof(BotonFreno));
    }
}
