/*
 * Test button for the suspension that starts TestSusp and then ignores further presses for about
 * 0.7 seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonTestSusp : MonoBehaviour
{
    public SuspManagerMenu suspManagerMenu;
    public bool pressed;
    public float timer;
    public bool startTimer;

    public virtual void FixedUpdate()
    {
        if (startTimer == true)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so timer adds up elapsed
            // time; once past 0.7 it resets to 0 and presses work again.
            timer += 1 * Time.deltaTime;
            if (timer > 0.7f)
            {
                startTimer = false;
                timer = 0;
            }

        }

    }

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        // timer == 0 is the gate, so a press during the cooldown does nothing.
        if (RuntimeServices.ToBool(isPressed) && timer == 0)
        {
            suspManagerMenu.TestSusp();
            startTimer = true;
        }

    }

    public virtual void Main()
    {
        suspManagerMenu = ((SuspManagerMenu) GameObject.Find(@"LevelManager").GetComponent(typeof(SuspManagerMenu)));
    }

}
