/*
 * Sets up a car spawned over the network in timed stages, then removes this component. Offline or
 * while connecting, Awake destroys the networking object instead. After instantiation, listed
 * parts are destroyed or activated and the delayed colliders are enabled, then destroyed 1.5 s
 * later. Rigidbody spin limits are raised, objects are moved to layer 0 and the spawn trigger is
 * cleared. Finally the chat is told it is ready.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CarNetworkControl : MonoBehaviour {
public GameObject networkingGO;

public GameObject[] goToDestroy;
public GameObject[] goToNotDestroy;
public GameObject[] goToChangeLayer;

public Collider[] collidersToDelay;

public Rigidbody rb1;
public Rigidbody rb2;

public CarAntiRollBar antiRoll1;
public CarAntiRollBar antiRoll2;
public S_Deformable s_deformableCabin;

public TriggerMPSpawn triggerMPSpawn;
public void Awake () {
	
	if(Network.peerType==NetworkPeerType.Disconnected||Network.peerType==NetworkPeerType.Connecting){
	Destroy(networkingGO);
	}
	
							
	} 
public IEnumerator OnNetworkInstantiate (NetworkMessageInfo info) {

yield return new WaitForSeconds(0.5f);
     			//Destroy Parts
			foreach (GameObject t in goToDestroy) {  
			 Destroy(t);
			}
			foreach (GameObject n in goToNotDestroy) {
			n.SetActive(true);
			}
			// Colliders are enabled here; this component is destroyed once the setup below completes.
			SetCollidersOn();
			yield return new WaitForSeconds(1.5f);	
			foreach (Collider c in collidersToDelay) {  
			 Destroy(c);
			}
			foreach (Rigidbody r in GetComponentsInChildren<Rigidbody>()) {  
			 // The limit is multiplied by ten; a limit of 7 becomes 70.
			 r.maxAngularVelocity=r.maxAngularVelocity*10;
			}
			foreach (GameObject a in goToChangeLayer) {  
			 a.layer=0;
			}
			
			triggerMPSpawn.activated=false;
			
			yield return new WaitForSeconds(0.5f);
// Reached about 2.5 s after instantiation (0.5 + 1.5 + 0.5). ReadyToChat is delivered by name
// through SendMessage.
NetworkChat networkChat=GameObject.Find("ChatPortatil").GetComponent<NetworkChat>();
networkChat.SendMessage("ReadyToChat");
Destroy(this);
			

}

public void SetCollidersOn () {
foreach (Collider i in collidersToDelay) {  
			 i.enabled=true;
			}	
}
public void Main () {
					
}
}
