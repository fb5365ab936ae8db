/*
 * Each mouse click on this object's collider repairs its S_Deformable by a fixed 0.25, and a label
 * on screen prompts the click.
 */
using System;
using UnityEngine;

[System.Serializable]
public class S_DemoCube : MonoBehaviour
{
	private S_Deformable deformable;
	
	public virtual void Awake()
	{
		deformable = (S_Deformable)GetComponent(typeof(S_Deformable));
	}
	
	public virtual void OnMouseDown()
	{
		deformable.Repair(0.25f);
	}
	
	public virtual void OnGUI()
	{
		GUILayout.Label("Click on the cube to repair it", new GUILayoutOption[0]);
	}
	
	public virtual void Main()
	{
	}
}
