/*
 * On any trigger entry, it shows camStatic1 and runs time at 0.3 speed, then hides the camera and
 * restores normal time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ControlCamaraSalto : MonoBehaviour
{
	public Camera camStatic1;

	public virtual IEnumerator OnTriggerEnter(Collider collider)
	{
		camStatic1.enabled = true;
		Time.timeScale = 0.3f;
		// WaitForSeconds counts scaled time, so at a time scale of 0.3 the 0.6-second wait lasts
		// about 2 real seconds.
		yield return new WaitForSeconds(0.6f);
		camStatic1.enabled = false;
		Time.timeScale = 1f;
	}

	public virtual void Main()
	{
	}
}
