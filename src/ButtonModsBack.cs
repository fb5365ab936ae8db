/*
 * On press, resets ModsManagerMenu by calling its Awake directly, then starts GetPlPrefs as a
 * coroutine, so the reset always comes first.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonModsBack : MonoBehaviour {
	public ModsManagerMenu modsManagerMenu;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			modsManagerMenu.Awake();
			StartCoroutine(modsManagerMenu.GetPlPrefs());
		}
	}

	public void Main()
	{
		modsManagerMenu = (ModsManagerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerMenu));
	}
}
