/*
 * Reacts when an object carrying SecureNafta enters this trigger: single player reloads the
 * current level, a connected multiplayer client disconnects and unregisters its host, and a server
 * or disconnected peer does nothing.
 */
using UnityEngine;

[System.Serializable]
public class TopLimitTrigger : MonoBehaviour {
	private StatusManager statusManager;	
	
	public void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
	}
	
	
	public void OnTriggerEnter (Collider collider) {
		
		SecureNafta secureNafta;
		
		secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
		if(secureNafta)
		{
			if(!statusManager.isMp)
			    Application.LoadLevel(Application.loadedLevel);
			else
				if(Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Server)
				{
					Network.Disconnect();
					MasterServer.UnregisterHost();
				}
			    
		}
	}
}
