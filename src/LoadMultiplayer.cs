/*
 * When this client connects to a server, it spawns playerPrefab over the network at this object's
 * transform.
 */
using UnityEngine;

[System.Serializable]
public class LoadMultiplayer : MonoBehaviour {

	public Transform playerPrefab;
	
	public virtual void OnConnectedToServer() {
		Network.Instantiate(playerPrefab, transform.position, transform.rotation, 0);
	}

	public virtual void Main () {

	}
}
