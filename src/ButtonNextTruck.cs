/*
 * Steps through the truck selection on press: with forward set it calls NextTruck, otherwise
 * LastTruck, so one component serves both arrow buttons.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonNextTruck : MonoBehaviour {
	public TruckSelection truckSelection;
	public bool forward;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (forward)
				truckSelection.NextTruck();
			else
				truckSelection.LastTruck();
		}
	}

	public void Main()
	{
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
	}
}
