/*
 * Drives smoke and fire effects from motorMax on this object's CarControl each frame. Smoke emits
 * at 3 or below, and both fire emitters run at 1.5 or below. Start switches every effect off
 * first.
 */
using UnityEngine;

public class smokeController : MonoBehaviour {

	public GameObject smoke;
	public GameObject fireIn;
	public Light fireLight;
	public GameObject fireOut;

	public CarControl isSmoking;
	public CarControl isOnFire;

	void Start () {
	
		smoke.particleEmitter.emit = false;
		
		fireIn.particleEmitter.emit = false;
		fireLight.enabled = false;
		fireOut.particleEmitter.emit = false;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if ( !(isSmoking.motorMax > 3) ) smoke.particleEmitter.emit = true;
		else smoke.particleEmitter.emit = false;
		
		if ( !(isSmoking.motorMax > 1.5f) ) {
			fireIn.particleEmitter.emit = true;
			fireOut.particleEmitter.emit = true;
			fireLight.enabled = false;
		} else {
			fireIn.particleEmitter.emit = false;
			fireOut.particleEmitter.emit = false;
			fireLight.enabled = false;
		}
		
	}

	void Main () {
		
		// Both fields receive the same CarControl from this object, and Update reads only
		// isSmoking.
		isSmoking = (CarControl)GetComponent(typeof ( CarControl ));
		isOnFire = (CarControl)GetComponent(typeof ( CarControl ));

	}
}
