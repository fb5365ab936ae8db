/*
 * Deletes one texture slot: a press starts ModsManagerMenu.DeleteSlot with this button's
 * slotNumber as a coroutine on this button, so it stops if the button's object is deactivated.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonDelTexture : MonoBehaviour {
    public int slotNumber;
    ModsManagerMenu modsManagerMenu;
    public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
			StartCoroutine(modsManagerMenu.DeleteSlot(slotNumber));
	}

	public void Main()
	{
		modsManagerMenu = (ModsManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerMenu));
	}
}
