/*
 * On each press, tells the level's camera manager to switch the mirrors. Main must find that
 * manager first.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonMirrors : MonoBehaviour
{
	private CamaraManager camaraManager;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			camaraManager.SwitchMirrors();
		}
	}

	public void Main()
	{
		camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
	}
}
