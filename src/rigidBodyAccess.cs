/*
 * Lets the body move under physics for three seconds and then freezes it as kinematic. A
 * TriggerRigidBody inside its trigger wakes it, and five seconds after one leaves it is frozen
 * again. Anything entering plays the child AudioSource when there is one.
 */
using UnityEngine;
using System.Collections;

public class rigidBodyAccess : MonoBehaviour {

	public System.Object objeto;
	public AudioSource sonidin;

	// Use this for initialization
	IEnumerator Start () {

		sonidin = (AudioSource)GetComponentInChildren(typeof(AudioSource));

		rigidbody.isKinematic=false;
		yield return new WaitForSeconds(3);
		rigidbody.isKinematic=true;
	}

	void OnTriggerEnter (Collider collider) {

		if ( sonidin ) sonidin.Play ();
		
	}

	void OnTriggerStay (Collider collider) {

		TriggerRigidBody triggerRigidBody=null;
		triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));

		if (triggerRigidBody) rigidbody.isKinematic=false;

	}

	/// <summary>
	/// Unity runs this as a coroutine, and each exit starts its own five-second wait that nothing
	/// cancels.
	/// </summary>
	IEnumerator OnTriggerExit (Collider collider) {

		TriggerRigidBody triggerRigidBody=null;
		triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));

		if (triggerRigidBody) {
			yield return new WaitForSeconds(5);
			rigidbody.isKinematic=true;
		}
	}
	
	void Main () {

	}
}
