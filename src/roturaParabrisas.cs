/*
 * Hides the astillas mesh at Start and shows it when anything without NoCollidable enters. Because
 * the mesh stays visible afterwards, the sound plays only on the first such hit.
 */
using UnityEngine;

public class roturaParabrisas : MonoBehaviour {
	
	public GameObject astillas;

	void Start() {
		
		( (MeshRenderer)astillas.GetComponent (typeof (MeshRenderer)) ).enabled=false;
		
	}

	void OnTriggerEnter (Collider collider) {
		
		NoCollidable noCollidable=null;
		noCollidable = (NoCollidable)collider.GetComponent(typeof(NoCollidable));
		if ( noCollidable == null ) {
			if ( ! ( (MeshRenderer)astillas.GetComponent (typeof (MeshRenderer)) ).enabled ) audio.Play ();			
			( (MeshRenderer)astillas.GetComponent (typeof (MeshRenderer)) ).enabled=true;
		}
		
	}

	void Main () {

	}
}
