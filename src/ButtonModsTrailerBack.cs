/*
 * Reloads the trailer mods menu on each press. It calls the menu's Awake directly and then
 * restarts its GetPlPrefs coroutine.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonModsTrailerBack : MonoBehaviour
{
	public ModsManagerTrailerMenu modsManagerTrailerMenu;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			modsManagerTrailerMenu.Awake();
			StartCoroutine_Auto(modsManagerTrailerMenu.GetPlPrefs());
		}
	}

	public void Main()
	{
		modsManagerTrailerMenu = (ModsManagerTrailerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu));
	}
}
