/*
 * Hides panelPulsar, shows panelIXVARO after 1 s, and starts fading that panel 3 s later.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

[Serializable]
public class SplashScreenControl : UnityEngine.MonoBehaviour
{
	public UIPanel panelIXVARO;
	public UIPanel panelPulsar;
	public bool fadeOut;

	public SplashScreenControl()
	{
	}

	public virtual IEnumerator Start()
	{
		panelPulsar.enabled = false;
		yield return new WaitForSeconds(1f);
		panelIXVARO.enabled = true;
		yield return new WaitForSeconds(3f);
		fadeOut = true;
	}

	public virtual void FixedUpdate()
	{
		if (fadeOut)
		{
			// In FixedUpdate, Time.deltaTime is the fixed step, so alpha drops 0.7 per second,
			// from 1 to 0 in about 1.4 s.
			panelIXVARO.alpha = panelIXVARO.alpha - 0.7f * Time.deltaTime;
		}
	}

	public virtual void Main()
	{
	}
}
