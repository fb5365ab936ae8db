/*
 * Makes this object follow followedObject each frame by copying its world position and rotation.
 * The rr flag chooses between two branches, and both copy the same values.
 */
using System;
using UnityEngine;
[Serializable]
public class MasasLocation : MonoBehaviour
{
	public GameObject followedObject;
	public float correccion;
	public bool rr;
	public MasasLocation()
	{
	}
	public virtual void Update()
	{
		if (this.rr)
		{
			// Each axis is written back through a copied Vector3, because transform.position
			// returns a copy. After the three writes the whole position matches the followed
			// object.
			float x = this.followedObject.transform.position.x;
			Vector3 position = this.transform.position;
			position.x = x;
			this.transform.position = position;
			float y = this.followedObject.transform.position.y;
			Vector3 position2 = this.transform.position;
			position2.y = y;
			this.transform.position = position2;
			float z = this.followedObject.transform.position.z;
			Vector3 position3 = this.transform.position;
			position3.z = z;
			this.transform.position = position3;
			// Rotation is copied as well, so the object turns with its target. followedObject must
			// be assigned.
			this.transform.rotation = this.followedObject.transform.rotation;
		}
		else
		{
			float x2 = this.followedObject.transform.position.x;
			Vector3 position4 = this.transform.position;
			position4.x = x2;
			this.transform.position = position4;
			float y2 = this.followedObject.transform.position.y;
			Vector3 position5 = this.transform.position;
			position5.y = y2;
			this.transform.position = position5;
			float z2 = this.followedObject.transform.position.z;
			Vector3 position6 = this.transform.position;
			position6.z = z2;
			this.transform.position = position6;
			this.transform.rotation = this.followedObject.transform.rotation;
		}
	}
	public virtual void Main()
	{
	}
}
