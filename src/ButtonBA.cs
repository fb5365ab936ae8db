/*
 * Shows the brake assist apply button when pressed, using the BrakeAssistManager that Main finds
 * on LevelManager; the button is activated whether or not isBrakeAssist is already true.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonBA : MonoBehaviour {
	private BrakeAssistManager brakeAssistManager;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (!brakeAssistManager.isBrakeAssist)
				brakeAssistManager.buttonApplyBrakeAssist.SetActive(true);
			else
				brakeAssistManager.buttonApplyBrakeAssist.SetActive(true);
		}
	}

	public void Main()
	{
		brakeAssistManager = (BrakeAssistManager)GameObject.Find("LevelManager").GetComponent(typeof(BrakeAssistManager));
	}
}
