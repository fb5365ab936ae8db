/*
 * Applies the menu setup when this close button is pressed. Main has to find the menu manager
 * before the first press.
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
public class ButtonClosePanelSetup : MonoBehaviour
{
	public MenuManager menuManager;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// Only press down applies the setup, so the release does not apply it a second time.
		if (RuntimeServices.ToBool(isPressed))
		{
			menuManager.ApplySetup();
		}
	}

	public virtual void Main()
	{
		menuManager = ((MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager)));
	}
}
