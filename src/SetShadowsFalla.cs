/*
 * Runs the shadow frame-rate test every time, saves the result under "shadows", marks
 * "shadowstest" as "done", and then loads selectCar. From 3 s after Start, Update averages FPS
 * over updateInterval seconds with the light's current shadows, turns them off, averages again and
 * restores hard shadows. inicio decides 15 s later while Blink flashes guiInfo. luz must be
 * assigned by Main before Update runs.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

[Serializable]
public class SetShadowsFalla : UnityEngine.MonoBehaviour
{
	public float updateInterval;
	private float accum;
	private int frames;
	private float timeleft;
	public float fpsNoShadows;
	public float fpsWithShadows;
	public Light luz;
	public bool start;
	public UILabel guiInfo;
	public UILabel guiNoShadows;
	public UILabel guiWithShadows;

	public SetShadowsFalla()
	{
		updateInterval = 0.5f;
	}

	public virtual void Start()
	{
		timeleft = updateInterval;
		StartCoroutine_Auto(inicio());
		StartCoroutine_Auto(Blink());
	}

	public virtual void Update()
	{
		if (start)
		{
			timeleft -= Time.deltaTime;
			// Each frame adds its instantaneous FPS, timeScale / deltaTime, and dividing by frames
			// gives the mean for the window. The window resets every updateInterval seconds.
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
		yield return new WaitForSeconds(3f);
		start = true;
		yield return new WaitForSeconds(15f);
		// "on" is saved only when FPS with shadows is at least 70% of FPS without; e.g. 40 against 50
		// (limit 35).
		if (fpsWithShadows >= fpsNoShadows * 0.7f)
		{
			PlayerPrefs.SetString("shadows", "on");
			PlayerPrefs.SetString("shadowstest", "done");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("shadows", "off");
			PlayerPrefs.SetString("shadowstest", "done");
			PlayerPrefs.Save();
		}
		Application.LoadLevel("selectCar");
	}

	public virtual IEnumerator Blink()
	{
		// Each of the 14 cycles shows guiInfo for 1 s and then hides it for 1 s, 28 s in all. That
		// is longer than the 18 s before inicio loads the next scene.
		for (int i = 0; i < 14; i++)
		{
			yield return new WaitForSeconds(1f);
			guiInfo.enabled = false;
			yield return new WaitForSeconds(1f);
			guiInfo.enabled = true;
		}
	}

	public virtual void Main()
	{
		luz = (Light)GameObject.Find("Directional light").GetComponent(typeof(Light));
	}
}
