/*
 * Pages through the network manager's list. The string field page selects the direction: "up"
 * calls PageUp, "down" calls PageDown, and any other value makes the button do nothing.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonPage : MonoBehaviour
{
	public NetworkManager networkManager;

	public string page;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (page == "up")
			{
				networkManager.PageUp();
			}
			else if (page == "down")
			{
				networkManager.PageDown();
			}
		}
	}

	public void Main()
	{
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
	}
}
