/*
 * Opens or closes bottom toolbar 1 or 2, as chosen by controlNbr, through the in-game panels
 * manager, and a countdown closes it again. Presses are ignored while the results, out-of-time,
 * in-job fuel or in-job health panel is showing. Lock stops the countdown, and Unlock restarts it
 * from a shorter value.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ControlBottomBar : MonoBehaviour
{
	private PanelsManagerInGame panelsManagerInGame;
	
	public bool estaActiva;
	
	public float timerAutoHide;
	
	public bool pressed;
	
	public bool locked;
	
	public int controlNbr;
	
	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (!panelsManagerInGame.panelResultsStatus && !panelsManagerInGame.panelOutOfTimeStatus && !panelsManagerInGame.panelInJobFuelStatus && !panelsManagerInGame.panelInJobHealthStatus && RuntimeServices.ToBool(isPressed))
		{
			if (estaActiva)
			{
				if (controlNbr == 1)
				{
					panelsManagerInGame.CloseToolBarBottom1();
				}
				else if (controlNbr == 2)
				{
					panelsManagerInGame.CloseToolBarBottom2();
				}
				timerAutoHide = 3;
			}
			else
			{
				if (controlNbr == 1)
				{
					panelsManagerInGame.OpenToolBarBottom1();
				}
				else if (controlNbr == 2)
				{
					panelsManagerInGame.OpenToolBarBottom2();
				}
				timerAutoHide = 3;
			}
		}
	}
	
	public virtual IEnumerator Timer()
	{
		// The loop ends as soon as the bar is inactive or locked, so Unlock has to start it again.
		while (estaActiva && !locked)
		{
			// Ticks come every 0.2 s but subtract six times the last frame's deltaTime; at 60 fps
			// that is about 0.1 a tick, so 3 lasts about 30 ticks, or 6 s.
			timerAutoHide -= 6 * Time.deltaTime;
			if (timerAutoHide <= 0)
			{
				if (controlNbr == 1)
				{
					panelsManagerInGame.CloseToolBarBottom1();
				}
				else if (controlNbr == 2)
				{
					panelsManagerInGame.CloseToolBarBottom2();
				}
				timerAutoHide = 3;
			}
			yield return new WaitForSeconds(0.2f);
		}
	}
	
	public virtual void Lock()
	{
		locked = true;
		timerAutoHide = 3;
	}
	
	public virtual void Unlock()
	{
		locked = false;
		timerAutoHide = 1;
		StartCoroutine(Timer());
	}
	
	public virtual void Main()
	{
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
	}
}
