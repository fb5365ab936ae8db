/*
 * Every frame, turns this object to face the Car object's transform.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class S_Camera : MonoBehaviour
{
	public GameObject Car;
	
	public virtual void Update()
	{
		transform.LookAt(Car.transform);
	}
	
	public virtual void Main()
	{
	}
}
