/*
 * Clears the driver selection and disables the hire button when the drivers panel is closed. Main
 * finds the drivers manager that both calls use.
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
public class ButtonClosePanelDrvs : MonoBehaviour
{
	private DriversManager driversManager;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// Selections are cleared before the hire button is disabled, so no driver stays
			// selected once hiring is off.
			driversManager.DisableSelections();
			driversManager.DisableButtonHire();
		}
	}

	public virtual void Main()
	{
		driversManager = ((DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager)));
	}
}
