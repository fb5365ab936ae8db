/*
 * Returns to the main menu. It closes the open panels, shows the loading panel, waits one second
 * and then loads the "Menu" scene. Main finds the panels manager that OnPress uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonGoMenu : MonoBehaviour
{
	public PanelsManager panelsManager;

	public bool pressed = false;

	public virtual IEnumerator OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// Only press down starts the return to the menu. A release only updates pressed.
		if (RuntimeServices.ToBool(isPressed))
		{
			panelsManager.CloseAll();
			panelsManager.ClosePanel("Trucks", 0f);
			panelsManager.OpenPanel("PanelLoading", 0, 0f, 0);
			// The one-second wait comes before the scene load, so the loading panel is on screen
			// when the load starts.
			yield return new WaitForSeconds(1);
			Application.LoadLevel("Menu");
		}
	}

	public virtual void Main()
	{
		panelsManager = ((PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager)));
	}
}
