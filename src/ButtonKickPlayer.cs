/*
 * Kicks the player currently shown by the server camera manager. The press passes that manager's
 * currentPlayer and nickName to the network manager's KickPlayer coroutine. Nothing happens while
 * the manager's counter is -1.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonKickPlayer : MonoBehaviour
{
	private NetworkManager networkManager;

	private ServerMPCamManager serverMPCamManager;

	public bool pressed;

	public void Start()
	{
		// The NetworkManager object is looked up first, so a scene without it leaves
		// networkManager unset instead of throwing here.
		if ((bool)GameObject.Find("NetworkManager"))
		{
			networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
		}
	}

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (pressed && serverMPCamManager.counter != -1)
		{
			StartCoroutine_Auto(networkManager.KickPlayer(serverMPCamManager.currentPlayer, serverMPCamManager.nickName));
		}
	}

	public void Main()
	{
		serverMPCamManager = (ServerMPCamManager)GameObject.Find("ServerMPCamManager").GetComponent(typeof(ServerMPCamManager));
	}
}
