/*
 * Joins a password-protected game, listed at index elementNumber, through the network manager. The
 * timer field also acts as a cooldown. A press starts Join only when timer is 0, and Join counts
 * it up to 5 seconds before setting it back to 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonEnterPass : MonoBehaviour
{
	private NetworkManager networkManager;

	public int elementNumber = 0;

	public float timer = 0f;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// A press during the 5-second window is ignored, so one connection attempt runs at a time.
		if (RuntimeServices.ToBool(isPressed) && timer == 0)
		{
			StartCoroutine_Auto(Join());
		}
	}

	public virtual IEnumerator Join()
	{
		networkManager.ConnectToWithPass(elementNumber);
		while (timer < 5)
		{
			// The timer adds the frame time on each frame, so the cooldown lasts about 5 seconds
			// of game time.
			timer += 1 * Time.deltaTime;
			yield return new WaitForEndOfFrame();
		}
		timer = 0;
	}

	public virtual void Main()
	{
		networkManager = ((NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager)));
	}
}
