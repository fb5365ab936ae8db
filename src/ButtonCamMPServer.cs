/*
 * Toggles the multiplayer server's chase camera and audio listener on and off, and swaps each
 * button's sprite to match. The cam and mic flags choose which toggle this button drives, and a
 * single component may drive both. Start finds only the objects for the flags that are set, and
 * OnPress checks the same flags, so a toggle never reaches an unfound object.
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
public class ButtonCamMPServer : MonoBehaviour
{
	public bool cam = false;

	public bool mic = false;

	private Camera mpCam;

	private GameObject microp;

	private UISprite camSprite;

	private UISprite micSprite;

	private bool pressed = false;

	public virtual void Start()
	{
		if (cam)
		{
			mpCam = ((Camera)GameObject.Find("camChaseMPServer1").GetComponent(typeof(Camera)));
			camSprite = ((UISprite)GameObject.Find("ButtonCamMPServer").GetComponent(typeof(UISprite)));
		}
		if (mic)
		{
			microp = GameObject.Find("Alistener");
			micSprite = ((UISprite)GameObject.Find("ButtonSoundMPServer").GetComponent(typeof(UISprite)));
		}
	}

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (cam)
			{
				SetCam();
			}
			if (mic)
			{
				SetMic();
			}
		}
	}

	public virtual void SetCam()
	{
		// Only an exact far clip of 25000 counts as on. Any other value, including one set
		// elsewhere, is treated as off, so the next press turns the camera on.
		if (mpCam.farClipPlane == 25000)
		{
			// A far clip of 0.35 hides almost everything in front of the camera without disabling
			// it.
			mpCam.farClipPlane = 0.35f;
			camSprite.spriteName = "CameraButtonOffMP";
		}
		else
		{
			mpCam.farClipPlane = 25000f;
			camSprite.spriteName = "CameraButtonOnMP";
		}
	}

	public virtual void SetMic()
	{
		// The listener counts as on only at local y 0. Moving it to y 999999 puts it out of range
		// of the scene's audio, and a later press brings it back to 0.
		if (microp.transform.localPosition.y == 0)
		{
			Vector3 micPosition = microp.transform.localPosition;
			micPosition.y = 999999;
			microp.transform.localPosition = micPosition;
			micSprite.spriteName = "SpeakerButtonOffMP";
		}
		else
		{
			Vector3 micPosition = microp.transform.localPosition;
			micPosition.y = 0;
			microp.transform.localPosition = micPosition;
			micSprite.spriteName = "SpeakerButtonOnMP";
		}
	}

	public virtual void Main()
	{
	}
}
