/*
 * Selects a trailer texture slot and updates the apply button. The press assigns slotNumber's
 * texture and then compares the saved body texture with the current one for the job's trailer. The
 * apply button is enabled on a difference and disabled otherwise.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonSelectSlotTrailer : MonoBehaviour
{
	public int slotNumber;

	private ModsManagerTrailerMenu modsManagerTrailerMenu;

	private JobManager jobManager;

	[HideInInspector]
	public ButtonApplyModsTrailer buttonApplyMods;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			modsManagerTrailerMenu.AssignTexture(slotNumber);
			// Example: if the saved texture is 2 and the slot makes the current one 3, IsMod runs.
			// If the player picks the saved texture again, the button is disabled.
			if (modsManagerTrailerMenu.savedCurrentBodyTex != modsManagerTrailerMenu.currentBodyTex[jobManager.trailerNumber])
			{
				buttonApplyMods.IsMod();
			}
			else
			{
				buttonApplyMods.DisableButton();
			}
		}
	}

	public void Main()
	{
		modsManagerTrailerMenu = (ModsManagerTrailerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu));
		jobManager = (JobManager)GameObject.Find("LevelManager").GetComponent(typeof(JobManager));
		// The apply button is found by its object name, which overrides any Inspector value in the
		// hidden public field.
		buttonApplyMods = (ButtonApplyModsTrailer)GameObject.Find("ButtonApplyModsTrailer").GetComponent(typeof(ButtonApplyModsTrailer));
	}
}
