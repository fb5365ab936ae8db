/*
 * Unpauses the game when the stuck panel is closed. The menu's PauseManager runs that work as a
 * coroutine. Main has to set the reference before the first press.
 */
using System;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonClosePanelStuck : MonoBehaviour
{
	private PauseManager pauseManager;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// The coroutine runs on this button, so it stops if this object is disabled or
			// destroyed first.
			StartCoroutine_Auto(pauseManager.UnPauseOnly());
		}
	}

	public virtual void Main()
	{
		pauseManager = ((PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager)));
	}
}
