/*
 * Plays a truck's back-up sound on remote peers. Copies that are offline or still connecting
 * destroy themselves in Start. The owner calls StartSoundRPC or EndSoundRPC, each clearing the
 * view's buffered RPCs before a buffered send, so late joiners get only the latest start or end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NetworkTruckBackSync : MonoBehaviour
{
	public AudioSource audioBack;

	public NetworkView nview;

	public NetworkTruckBackSync()
	{
	}

	public virtual void Start()
	{
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
		{
			UnityEngine.Object.Destroy(this.transform.gameObject);
		}
	}

	public virtual void StartSoundRPC()
	{
		Network.RemoveRPCs(this.nview.viewID);
		base.networkView.RPC("StartSound", RPCMode.AllBuffered);
	}

	public virtual void EndSoundRPC()
	{
		Network.RemoveRPCs(this.nview.viewID);
		base.networkView.RPC("EndSound", RPCMode.AllBuffered);
	}

	[RPC]
	public virtual IEnumerator StartSound()
	{
		if (!base.networkView.isMine)
		{
			this.audioBack.Play();
			// Playing, waiting one frame, then stopping and playing again restarts the clip from
			// its beginning.
			yield return new WaitForEndOfFrame();
			this.audioBack.Stop();
			this.audioBack.Play();
		}
	}

	[RPC]
	public virtual void EndSound()
	{
		if (!base.networkView.isMine)
		{
			this.audioBack.Stop();
		}
	}

	public virtual void Main()
	{
		nview = (NetworkView)GetComponent(typeof(NetworkView));
	}
}
