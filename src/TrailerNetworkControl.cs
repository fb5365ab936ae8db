/*
 * Turns a network-instantiated trailer owned by another peer into a passive replica, and marks the
 * owner's copy as activated. For a remote copy OnNetworkInstantiate removes control, joints and
 * bodies, switches layer and tag, waits five seconds, then SetCollidersOn re-enables the delayed
 * colliders and removes this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrailerNetworkControl : MonoBehaviour {

	public GameObject networkingGO;
	public GameObject[] goToDestroy;
	public GameObject[] goToChangeLayer;
	public Collider[] collidersToDelay;
	public Rigidbody[] rbsToTakeGravity;
	public Rigidbody[] rbsToDestroy;
	public ConfigurableJoint[] cfjsToDestroy;
	public TriggerRigidBody triggerRigidBody;
	public TrailerControl altTrailerControl;
	public TriggerMPSpawnTrailer triggerMPSpawnTrailer;
	
	public void Start () {
		// Only a connected client keeps networkingGO; offline play and the server drop it at
		// startup.
		if(Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Server)
			Destroy(networkingGO);
	}
	
	public IEnumerator OnNetworkInstantiate (NetworkMessageInfo info) {
	
	    if(!networkView.isMine)
	    {
	    	// Colliders go off first and stay off through the five-second wait, so the replica
	    	// does not collide while it is stripped.
	    	foreach(Collider col in collidersToDelay)
	    		col.enabled = false;
	   		
	        if(MPServer.isServerMP)
	        {
	        	// On the server, objects named ParkingTriggers, TrailerCOM and Shadow survive; a
	        	// client destroys every listed object.
	        	foreach(GameObject go in goToDestroy)
	        		if(go.name!="ParkingTriggers" && go.name!="TrailerCOM" && go.name!="Shadow")
	            	    Destroy(go);
	        }
	        else
	        {
	        	foreach(GameObject go in goToDestroy)
	        		Destroy(go);
	        }
	            
	        // An assigned altTrailerControl is removed instead of the TrailerControl on this
	        // object.
	        if(altTrailerControl != null)
		        Destroy(altTrailerControl);
		    else
	            Destroy((TrailerControl)GetComponent(typeof(TrailerControl)));
	            
	        Destroy(triggerRigidBody);
	           
	        foreach(ConfigurableJoint cfj in cfjsToDestroy)
	            Destroy(cfj);

	        foreach(Rigidbody rb in rbsToDestroy)          
	            Destroy(rb);       
	        
	        foreach(Rigidbody rb in rbsToTakeGravity)          
	            rb.useGravity = false;	            
	        
	        foreach(GameObject go in goToChangeLayer)       
                go.layer = 15;
            
            transform.gameObject.tag = "TrailerMP";
	            
	        yield return new WaitForSeconds(5);
	        
	        SetCollidersOn();       
	    }
	    else
	    {
	    	triggerMPSpawnTrailer.activated = true;
	    }
  
	}
	
	public void SetCollidersOn () {
		foreach(Collider col in collidersToDelay)
				col.enabled = true;	
         
        Destroy(this);         
	}
	
}
