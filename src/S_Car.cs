/*
 * Pushes and turns a rigidbody from the Vertical and Horizontal input axes and shows a line of
 * control help on screen.
 */
using System;
using UnityEngine;

[System.Serializable]
public class S_Car : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		// Inside FixedUpdate deltaTime is the fixed step, so each step applies the same impulse
		// for a given axis value.
		rigidbody.AddForce(transform.forward * Input.GetAxis("Vertical") * Time.deltaTime * 20, ForceMode.Impulse);
		rigidbody.AddTorque(Vector3.up * Input.GetAxis("Horizontal") * Time.deltaTime * 12, ForceMode.Impulse);
	}
	
	public virtual void OnGUI()
	{
		GUILayout.Label("Arrows to control the car. Click and hold on car to repair damages under mouse cursor.", new GUILayoutOption[0]);
	}
	
	public virtual void Main()
	{
	}
}
