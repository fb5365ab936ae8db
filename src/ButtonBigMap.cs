/*
 * Closes the big map when this button is pressed. Main finds the map button that owns the close
 * logic, and it must run before the first press.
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
public class ButtonBigMap : MonoBehaviour
{
	public MapButton mapButton;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// Only press down (true) closes the map; release does nothing but update pressed.
		if (RuntimeServices.ToBool(isPressed))
		{
			mapButton.CloseBigMap();
		}
	}

	public virtual void Main()
	{
		mapButton = ((MapButton)GameObject.Find("MapButton").GetComponent(typeof(MapButton)));
	}
}
