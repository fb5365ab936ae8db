/*
 * Plays this object's audio the first time something without NoCollidable enters; once crashed is
 * set, later hits stay silent.
 */
using UnityEngine;

public class roturaVentanilla : MonoBehaviour {

	public bool crashed;

	void OnTriggerEnter (Collider collider) {
		
		NoCollidable noCollidable=null;
		noCollidable = (NoCollidable)collider.GetComponent(typeof(NoCollidable));
		if ( noCollidable == null ) {
			if ( ! crashed ) audio.Play ();
			
			crashed = true;
		}
		
	}

	void Main () {

	}
}
