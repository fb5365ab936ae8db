/*
 * Handles a press of the trailer paint button. OnPress stores the boxed press state and, on press,
 * has ModsManagerTrailerMenu create its directory and load the saved texture, then disables the
 * apply-mods button. Main looks up both components by object name.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PaintTrailerButton : MonoBehaviour
{
	private ModsManagerTrailerMenu modsManagerTrailerMenu;

	[HideInInspector]
	public ButtonApplyModsTrailer buttonApplyModsTrailer;

	public bool pressed;

	public PaintTrailerButton()
	{
	}

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			modsManagerTrailerMenu.CreateDir();
			modsManagerTrailerMenu.GetSavedTex();
			buttonApplyModsTrailer.DisableButton();
		}
	}

	public virtual void Main()
	{
		modsManagerTrailerMenu = (ModsManagerTrailerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu));
		buttonApplyModsTrailer = (ButtonApplyModsTrailer)GameObject.Find("ButtonApplyModsTrailer").GetComponent(typeof(ButtonApplyModsTrailer));
	}
}
