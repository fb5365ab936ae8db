/*
 * Measures average frame rate with and without the directional light's shadows, saves "on" or
 * "off" under the "shadows" preference, then loads pruebaterreno3ds. If either value is already
 * stored, inicio loads the scene at once. Otherwise, 3 s after Start, Update averages FPS over
 * updateInterval seconds in the light's current shadow mode, turns shadows off, averages again and
 * sets hard shadows, and inicio compares the two results 3 s later. luz is set only in Main, which
 * must run before Update.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

[Serializable]
public class SetShadows : UnityEngine.MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public float fpsNoShadows;
	public float fpsWithShadows;
	public Light luz;
	public bool start;
	public GUIText guiNoShadows;
	public GUIText guiWithShadows;

	public SetShadows()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
		StartCoroutine_Auto(inicio());
	}

	public virtual void Update()
	{
		if (start)
		{
			timeleft -= Time.deltaTime;
			// Time.timeScale / Time.deltaTime is this frame's FPS and accum / frames is the
			// running mean. For example, frames of 0.02 s and 0.025 s at timeScale 1 give (50 +
			// 40) / 2 = 45.
			accum += Time.timeScale / Time.deltaTime;
			frames++;
			fpsWithShadows = accum / (float)frames;
			guiWithShadows.text = RuntimeServices.op_Addition("FPS with Shadows ", fpsWithShadows.ToString());
			if (!(timeleft > 0f))
			{
				timeleft = updateInterval;
				accum = 0f;
				frames = 0;
				start = false;
				luz.shadows = LightShadows.None;
			}
		}
		else if (luz.shadows == LightShadows.None)
		{
			// This branch also runs before the test if the light starts with no shadows. After the
			// second window the light is Hard and start is false, so neither branch runs again.
			timeleft -= Time.deltaTime;
			accum += Time.timeScale / Time.deltaTime;
			frames++;
			fpsNoShadows = accum / (float)frames;
			fpsNoShadows.ToString();
			guiNoShadows.text = RuntimeServices.op_Addition("FPS no Shadows ", fpsNoShadows.ToString());
			if (!(timeleft > 0f))
			{
				timeleft = updateInterval;
				accum = 0f;
				frames = 0;
				luz.shadows = LightShadows.Hard;
			}
		}
	}

	public virtual IEnumerator inicio()
	{
		if (PlayerPrefs.GetString("shadows") == "on")
		{
			Application.LoadLevel("pruebaterreno3ds");
			yield break;
		}
		if (PlayerPrefs.GetString("shadows") == "off")
		{
			Application.LoadLevel("pruebaterreno3ds");
			yield break;
		}
		yield return new WaitForSeconds(3f);
		start = true;
		yield return new WaitForSeconds(3f);
		// Shadows are saved "on" only when FPS with shadows stays at or above 70% of FPS without; e.g.
		// 30 against 50 (limit 35) saves "off".
		if (fpsWithShadows >= fpsNoShadows * 0.7f)
		{
			PlayerPrefs.SetString("shadows", "on");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("shadows", "off");
			PlayerPrefs.Save();
		}
		print(PlayerPrefs.GetString("shadows"));
		Application.LoadLevel("pruebaterreno3ds");
	}

	public virtual void Main()
	{
		luz = (Light)GameObject.Find("Directional light").GetComponent(typeof(Light));
	}
}
