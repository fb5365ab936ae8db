using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

/// <summary>
/// Syncs tire rotation plus optional brake rotation and Y offset. SCTire is read without a null
/// check, so it must be assigned.
/// </summary>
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
		Quaternion quaternion = SCTire.localRotation;
		Quaternion quaternion2 = default(Quaternion);
		quaternion2 = new Quaternion((((float)0)), (((float)0)), (((float)0)), (((float)0)));
		float num = default(float);
		num = (((float)0));
		// When there is no brake, zero values are still written so the stream layout stays at two
		// quaternions and one float.
		if (SCBrake != null)
		{
			quaternion2 = SCBrake.localRotation;
			num = SCBrake.localPosition.y;
		}
		else
		{
			quaternion2 = new Quaternion((((float)0)), (((float)0)), (((float)0)), (((float)0)));
			num = 0;
		}
		if (stream.isWriting)
		{
			// Serialize order (tire, brake, brake Y) must be identical on both sides.
			stream.Serialize(ref quaternion);
			stream.Serialize(ref quaternion2);
			stream.Serialize(ref num);
		}
		else
		{
			stream.Serialize(ref quaternion);
			stream.Serialize(ref quaternion2);
			stream.Serialize(ref num);
			SCTire.localRotation = quaternion;
			if (SCBrake != null)
			{
				SCBrake.localRotation = quaternion2;
				float num2 = default(float);
				num2 = num;
				Vector3 localPosition = SCBrake.localPosition;
				localPosition.y = num2;
				SCBrake.localPosition = localPosition;
			}
		}
	}
	
	public virtual void Main()
	{
		SCBrake = ((Transform)this.GetComponent(typeof(Transform)));

	}
}
