/*
 * Leaving the lights menu: a press starts BulbsManager's SetTruck and SetLightSet(1) on this
 * button and calls UnDimmLights, using the manager that Main finds on LevelManager.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonLightsBack : MonoBehaviour {
	private BulbsManager bulbsManager;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			StartCoroutine(bulbsManager.SetTruck());
			StartCoroutine(bulbsManager.SetLightSet(1));
			bulbsManager.UnDimmLights();
		}
	}

	public void Main()
	{
		bulbsManager = (BulbsManager)GameObject.Find("LevelManager").GetComponent(typeof(BulbsManager));
	}
}
