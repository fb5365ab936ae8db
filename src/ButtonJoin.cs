/*
 * Joins a network game from a list entry. A press saves the selected truck's light colour,
 * connects to entry elementNumber and then counts timer up to 5 seconds. OnPress starts a join
 * only while timer is 0, so each press locks out further joins for about five seconds.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonJoin : MonoBehaviour
{
	private NetworkManager networkManager;

	public int elementNumber;

	public float timer;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed) && timer == 0f)
		{
			StartCoroutine_Auto(Join());
		}
	}

	public IEnumerator Join()
	{
		TruckSelection truckSelection = null;
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
		truckSelection.truckDataMenu.SaveLightsColor(truckSelection.selectedTruck);
		networkManager.ConnectTo(elementNumber);
		// Timer grows by frame time each frame. Once it reaches 5 it returns to 0, which lets
		// OnPress accept presses again.
		while (timer < 5f)
		{
			timer += 1f * Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		timer = 0f;
	}

	public void Main()
	{
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
	}
}
