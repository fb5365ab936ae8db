/*
 * Switches a map light set on and off as a SecureNafta collider enters and leaves this trigger,
 * only while levelManager.lightsOn is at least 1. The light itself changes only when
 * sunManager.shadowOff is also true, but onTrigger tracks presence either way. Main finds both
 * managers on the LevelManager object and the LightsControlMap on this object.
 */
using System;
using UnityEngine;

[Serializable]
public class RepairLightsTrigger : MonoBehaviour
{
	private LevelManager levelManager;

	private SunManager sunManager;

	public LightsControlMap lightsControlMap;

	public bool onTrigger;

	public RepairLightsTrigger()
	{
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		SecureNafta secureNafta = null;
		secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
		if ((bool)secureNafta && levelManager.lightsOn >= 1 && sunManager.shadowOff)
		{
			EnableLight();
		}
		if ((bool)secureNafta && levelManager.lightsOn >= 1)
		{
			onTrigger = true;
		}
	}

	public virtual void OnTriggerExit(Collider collider)
	{
		SecureNafta secureNafta = null;
		secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
		if ((bool)secureNafta && levelManager.lightsOn >= 1 && sunManager.shadowOff)
		{
			DisableLight();
		}
		if ((bool)secureNafta && levelManager.lightsOn >= 1)
		{
			onTrigger = false;
		}
	}

	public virtual void EnableLight()
	{
		// LightsOn is a coroutine, so it is started rather than called directly.
		StartCoroutine(lightsControlMap.LightsOn());
	}

	public virtual void DisableLight()
	{
		lightsControlMap.LightsOff();
	}

	public virtual void Main()
	{
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		sunManager = (SunManager)GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
		lightsControlMap = (LightsControlMap)GetComponent(typeof(LightsControlMap));
	}
}
