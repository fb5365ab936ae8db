/*
 * Each press restarts the network manager's RefreshMasterServer coroutine. Main finds that manager
 * on the NetworkManager object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonRefreshServers : MonoBehaviour
{
	public NetworkManager networkManager;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			StartCoroutine_Auto(networkManager.RefreshMasterServer());
		}
	}

	public void Main()
	{
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
	}
}
