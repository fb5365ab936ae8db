/*
 * Hides the object named ButtonApplyBrakeAssist, held in buttonApplyTurbo, when pressed; Main
 * finds that object by name.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonBrakeAssistBack : MonoBehaviour {
    public GameObject buttonApplyTurbo;
    public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
			buttonApplyTurbo.SetActive(false);
	}

	public void Main()
	{
		buttonApplyTurbo = GameObject.Find("ButtonApplyBrakeAssist");
	}
}
