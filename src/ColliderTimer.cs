/*
 * Keeps the BoxCollider disabled until about 0.8 seconds of fixed steps have passed, then enables
 * it and removes this component.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ColliderTimer : MonoBehaviour
{
	public float timer;
	
	public virtual void FixedUpdate()
	{
		if (timer < 0.8f)
		{
			timer += Time.deltaTime;
			return;
		}
		((BoxCollider)GetComponent(typeof(BoxCollider))).enabled = true;
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void Main()
	{
	}
}
