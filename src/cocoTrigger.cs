/*
 * Turns on gravity for the coco object when something carrying checkSecurePlayer enters this
 * trigger, so it starts to fall.
 */
using UnityEngine;

public class cocoTrigger : MonoBehaviour {

	public GameObject coco;

	void OnTriggerEnter(Collider collider) {

		checkSecurePlayer playerCheck=null;
		playerCheck = (checkSecurePlayer)collider.GetComponent(typeof(checkSecurePlayer));
		if(playerCheck) coco.rigidbody.useGravity=true;
	}

	void Main () {

		coco = GameObject.Find ("coco");

	}
}
