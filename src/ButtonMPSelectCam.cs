/*
 * Moves the server camera manager forward or back one camera on each press. The Inspector flag
 * next chooses between NextCam and PrevCam.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonMPSelectCam : MonoBehaviour
{
	private ServerMPCamManager serverMPCamManager;

	public bool next;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (pressed)
		{
			if (next)
			{
				serverMPCamManager.NextCam();
			}
			else
			{
				serverMPCamManager.PrevCam();
			}
		}
	}

	public void Main()
	{
		serverMPCamManager = (ServerMPCamManager)GameObject.Find("ServerMPCamManager").GetComponent(typeof(ServerMPCamManager));
	}
}
