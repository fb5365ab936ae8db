using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

/// <summary>
/// Sends one wheel's local rotation and local Y offset over a NetworkView and applies them on the
/// receiving side.
/// </summary>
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
		// Without an established network peer there is nothing to sync, so the component removes
		// itself.
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
	{
		Quaternion quaternion = default(Quaternion);
		// Defaults keep the write and read sizes fixed when SCTire is missing: a zero quaternion
		// and 0.
		quaternion = new Quaternion((((float)0)), (((float)0)), (((float)0)), (((float)0)));
		float num = default(float);
		num = (((float)0));
		if (SCTire != null)
		{
			quaternion = SCTire.localRotation;
			num = SCTire.localPosition.y;
		}
		if (stream.isWriting)
		{
			// Write and read order must match: rotation first, then the Y offset.
			stream.Serialize(ref quaternion);
			stream.Serialize(ref num);
		}
		else
		{
			stream.Serialize(ref quaternion);
			stream.Serialize(ref num);
			if (SCTire != null)
			{
				SCTire.localRotation = quaternion;
				float num2 = default(float);
				num2 = num;
				Vector3 localPosition = SCTire.localPosition;
				localPosition.y = num2;
				SCTire.localPosition = localPosition;
				float num3 = default(float);
				// X is reset to the local initPosX and is never taken from the network, so
				// sideways drift is not replicated.
				num3 = initPosX;
				Vector3 localPosition2 = SCTire.localPosition;
				localPosition2.x = num3;
				SCTire.localPosition = localPosition2;
			}
		}
	}
	
	public virtual void Main()
	{
		SCTire = ((Transform)this.GetComponent(typeof(Transform)));

	}

}
