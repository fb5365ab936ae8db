/*
 * Selects a texture slot for the current truck, then shows the apply-mods button only when the
 * chosen texture differs from the saved one.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonSelectSlot : MonoBehaviour {
	public int slotNumber;
	ModsManagerMenu modsManagerMenu;
	TruckSelection truckSelection;
	[HideInInspector]
	public ButtonApplyMods buttonApplyMods;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			modsManagerMenu.AssignTexture(slotNumber);

			// currentBodyTex is indexed by truckSelection.currentTruck; picking a texture equal to
			// savedCurrentBodyTex hides the apply button again.
			if (modsManagerMenu.savedCurrentBodyTex != modsManagerMenu.currentBodyTex[truckSelection.currentTruck])
				buttonApplyMods.IsMod();
			else
				buttonApplyMods.DisableButton();
		}
	}

	public void Main()
	{
		modsManagerMenu = (ModsManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerMenu));
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
		buttonApplyMods = (ButtonApplyMods)GameObject.Find("ButtonApplyMods").GetComponent(typeof(ButtonApplyMods));
	}
}
