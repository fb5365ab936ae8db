/*
 * Sends a wheel's tire rotation and its optional brake rotation and height from the owning peer
 * and applies them on the others; writer and reader serialize the same three values in the same
 * order, which keeps the stream aligned.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class WheelsNetworkSync : MonoBehaviour
{
	public Transform SCTire;
	[HideInInspector]
	public Transform SCBrake;
	
	public WheelsNetworkSync()
	{
	}
	
	public virtual void Start()
	{
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		// SCTire is read with no null check, so it must be assigned before the first
		// serialization.
		Quaternion tireRotation = SCTire.localRotation;
		Quaternion brakeRotation = default(Quaternion);
		brakeRotation = new Quaternion(0f, 0f, 0f, 0f);
		float brakeHeight = default(float);
		brakeHeight = 0f;
		if (SCBrake != null)
		{
			brakeRotation = SCBrake.localRotation;
			brakeHeight = SCBrake.localPosition.y;
		}
		else
		{
			brakeRotation = new Quaternion(0f, 0f, 0f, 0f);
			brakeHeight = 0;
		}
		if (stream.isWriting)
		{
			stream.Serialize(ref tireRotation);
			stream.Serialize(ref brakeRotation);
			stream.Serialize(ref brakeHeight);
		}
		else
		{
			stream.Serialize(ref tireRotation);
			stream.Serialize(ref brakeRotation);
			stream.Serialize(ref brakeHeight);
			SCTire.localRotation = tireRotation;
			if (SCBrake != null)
			{
				SCBrake.localRotation = brakeRotation;
				Vector3 localPosition = SCBrake.localPosition;
				localPosition.y = brakeHeight;
				SCBrake.localPosition = localPosition;
			}
		}
	}
	
	/// <summary>
	/// Only SCBrake is taken from this object's own transform; SCTire comes from the public field.
	/// </summary>
	public virtual void Main()
	{
		SCBrake = ((Transform)this.GetComponent(typeof(Transform)));

	}
}
