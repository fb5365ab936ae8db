/*
 * Toggles MenuManager's cockpit camera control between "tilt" and "swipe" and keeps the button
 * sprite matching the setting. Any other value is left as it is by the toggle, and SetSprite
 * leaves the sprite unchanged for it.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonCamControlMenu : MonoBehaviour {
	private MenuManager menuManager;

	public UISprite buttonCamCockpit;
	public bool pressed;

	/// <summary>
	/// The sprite is set at the end of the first frame rather than at once in Start.
	/// </summary>
	public System.Collections.IEnumerator Start()
	{
		yield return new WaitForEndOfFrame();
		SetSprite();
	}

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// Each press flips the value once: "tilt" becomes "swipe" with SwipeButtonBig, and
			// "swipe" becomes "tilt" with accelerometerButtonBig.
			if (menuManager.camCockpitControl == "tilt")
			{
				menuManager.camCockpitControl = "swipe";
				buttonCamCockpit.spriteName = "SwipeButtonBig";
			}
			else if (menuManager.camCockpitControl == "swipe")
			{
				menuManager.camCockpitControl = "tilt";
				buttonCamCockpit.spriteName = "accelerometerButtonBig";
			}
		}
	}

	public void SetSprite()
	{
		if (menuManager.camCockpitControl == "tilt")
			buttonCamCockpit.spriteName = "accelerometerButtonBig";
		else if (menuManager.camCockpitControl == "swipe")
			buttonCamCockpit.spriteName = "SwipeButtonBig";
	}

	public void Main()
	{
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		buttonCamCockpit = (UISprite)GameObject.Find("ButtonCamCockpit").GetComponentInChildren(typeof(UISprite));
	}
}
