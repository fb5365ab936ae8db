/*
 * While the left mouse button is held, casts a ray from the main camera through the cursor and
 * calls Repair on the S_Deformable at the hit point, passing the frame's deltaTime.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class S_Repair : MonoBehaviour
{
	private S_Deformable deformable;
	
	public virtual void Awake()
	{
		deformable = (S_Deformable)GetComponent(typeof(S_Deformable));
	}
	
	public virtual void Update()
	{
		if (Input.GetMouseButton(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = default(RaycastHit);
			// Only colliders whose transform is a direct child of this object count; a hit on this
			// object's own collider is ignored.
			if (Physics.Raycast(ray, out hit) && hit.collider.transform.parent == transform)
			{
				deformable.Repair(Time.deltaTime, hit.point, 1f);
			}
		}
	}
	
	public virtual void Main()
	{
	}
}
