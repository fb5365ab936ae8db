/*
 * Sends a chat message through the scene's network chat object when pressed. Main has to fill that
 * reference before the first press.
 */
using System;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonChatMPServer : MonoBehaviour
{
	private NetworkChat networkChat;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// The unboxed field is tested directly, so only press down sends a message, never release.
		if (pressed)
		{
			networkChat.SendChatMPServer();
		}
	}

	public virtual void Main()
	{
		networkChat = ((NetworkChat)GameObject.Find("NetworkChat").GetComponent(typeof(NetworkChat)));
	}
}
