/*
 * Keeps a trailer tire's local rotation and height in step across the network, and pins its local
 * x to initPosX on receivers.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class WheelTrailerNetworkSync : MonoBehaviour
{
	public Transform SCTire;
	public float initPosX;
	
	public WheelTrailerNetworkSync()
	{
	}
	
	public virtual void Start()
	{
		// Without an established connection there is nothing to sync, so the component removes
		// itself.
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		Quaternion tireRotation = default(Quaternion);
		tireRotation = new Quaternion(0f, 0f, 0f, 0f);
		float tireHeight = default(float);
		tireHeight = 0f;
		// A missing tire still sends a zero quaternion and zero height, and a reader still reads
		// both values, so the stream keeps its two-value layout.
		if (SCTire != null)
		{
			tireRotation = SCTire.localRotation;
			tireHeight = SCTire.localPosition.y;
		}
		if (stream.isWriting)
		{
			stream.Serialize(ref tireRotation);
			stream.Serialize(ref tireHeight);
		}
		else
		{
			stream.Serialize(ref tireRotation);
			stream.Serialize(ref tireHeight);
			if (SCTire != null)
			{
				SCTire.localRotation = tireRotation;
				Vector3 localPosition = SCTire.localPosition;
				localPosition.y = tireHeight;
				SCTire.localPosition = localPosition;
				Vector3 localPosition2 = SCTire.localPosition;
				localPosition2.x = initPosX;
				SCTire.localPosition = localPosition2;
			}
		}
	}
	
	public virtual void Main()
	{
		SCTire = ((Transform)this.GetComponent(typeof(Transform)));

	}

}
