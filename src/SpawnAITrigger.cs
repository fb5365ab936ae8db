/*
 * Removes its own GameObject 0.1 s after Start. It is removed sooner if a collider carrying
 * SecureNafta or SecureTrailer enters its trigger.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

[Serializable]
public class SpawnAITrigger : UnityEngine.MonoBehaviour
{
	public SpawnAITrigger()
	{
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.1f);
		Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider collider)
	{
		SecureNafta secureNafta = null;
		secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
		SecureTrailer secureTrailer = null;
		secureTrailer = (SecureTrailer)collider.GetComponent(typeof(SecureTrailer));
		// Unity's bool conversion is false for a missing component, so either component alone is
		// enough.
		if ((bool)secureNafta || (bool)secureTrailer)
		{
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
