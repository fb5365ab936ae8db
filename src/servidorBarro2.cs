/*
 * 0.2 seconds after Start, decides from the wheelRR suspension distance whether this object stays.
 * Outside [alturaMin, alturaMax) it is destroyed. When networked, it first clears its buffered
 * RPCs and sends a buffered destroy RPC to all peers. If it is kept while offline, only its
 * NetworkView is removed.
 */
using UnityEngine;
using System.Collections;

public class servidorBarro2 : MonoBehaviour {

	public WheelCollider wheelRR;
	public float alturaMin;
	public float alturaMax;
	public NetworkView nview;

	// Use this for initialization
	void Start () {

		nview = (NetworkView)GetComponent(typeof(NetworkView));

		StartCoroutine (SetBarro ());
	}

	public IEnumerator SetBarro () {

		yield return new WaitForSeconds(0.2f);
		// With no wheel assigned, nothing is destroyed and the NetworkView stays.
		if (wheelRR!=null) {
			if (wheelRR.suspensionDistance < alturaMin || wheelRR.suspensionDistance >= alturaMax) {
				if (Network.peerType!=NetworkPeerType.Disconnected && Network.peerType!=NetworkPeerType.Connecting) {
					// Earlier buffered calls for this view are cleared first, so a peer that joins
					// later receives only the destroy call.
					Network.RemoveRPCs (nview.viewID);
					nview.RPC ("DestroyCubreBarroRPC", RPCMode.AllBuffered);
				}
				Destroy (this.gameObject);
			} else if (Network.peerType==NetworkPeerType.Disconnected || Network.peerType==NetworkPeerType.Connecting) Destroy (nview);
		}
	}

	[RPC]
	public void DestroyCubreBarroRPC () {

		Destroy (this.gameObject);

	}

	void Main () {

	}
}
