/*
 * A button that restores default suspension settings through SuspManagerMenu, with a short
 * cooldown that ignores repeated presses.
 */
using UnityEngine;

public class BotonDefaultSusp : MonoBehaviour
{
	public SuspManagerMenu suspManagerMenu;
	public bool pressed;
	public float timer;
	public bool startTimer;
	
	public void FixedUpdate()
	{
		if(startTimer)
		{
			// Inside FixedUpdate, Time.deltaTime returns the fixed step, so the timer advances in
			// physics ticks until it passes 0.7 seconds.
			timer = timer + 1 * Time.deltaTime;
			
			if(timer > 0.7f)
			{
				startTimer = false;
				timer = 0;
			}
		}
	}
	
	public void OnPress(bool isPressed)
	{
		pressed = isPressed;
		
		// The timer is 0 only when no cooldown is running, so a press within about 0.7 s of the
		// last reset does nothing.
		if(isPressed && timer == 0)
		{
			suspManagerMenu.ResetToDefault();
			
			startTimer = true;
		}
	}
	
	public void Main()
	{	
		suspManagerMenu = (SuspManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(SuspManagerMenu));
	}
}
