/*
 * Deletes the trailer texture saved in this button's slot. The slot number comes from the
 * inspector, and the deletion runs as a coroutine of the trailer mods manager.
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
public class ButtonDelTextureTrailer : MonoBehaviour
{
	public int slotNumber = 0;

	private ModsManagerTrailerMenu modsManagerTrailerMenu;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// The coroutine is started on this button, so it ends if this object is disabled or
			// destroyed first.
			StartCoroutine_Auto(modsManagerTrailerMenu.DeleteSlot(slotNumber));
		}
	}

	public virtual void Main()
	{
		modsManagerTrailerMenu = ((ModsManagerTrailerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu)));
	}
}
