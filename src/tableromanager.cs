/*
 * Lights shift indicators from the CarSound engineRPM. Above 6500 the lower mesh and the yellow
 * light come on, and above 7100 the upper mesh and the red light join them. Start turns all four
 * off, and nothing changes while no CarSound is set.
 */
using UnityEngine;

public class tableromanager : MonoBehaviour {

	public GameObject shiftLightUp;
	public GameObject shiftLightDown;

	public Light lightRed;
	public Light lightYellow;

	public CarSound intro;

	void Start () {
		
		shiftLightUp.GetComponent<MeshRenderer> ().enabled = false;
		lightRed.enabled = false;
		shiftLightDown.GetComponent<MeshRenderer> ().enabled = false;
		lightYellow.enabled = false;

	}

	// Update is called once per frame
	void Update () {
	
		if ( intro != null ) {
			
			// An RPM of exactly 7100 matches neither branch, so the indicators keep their previous
			// state; the same holds at 6500.
			if ( intro.engineRPM > 7100 ) {
				shiftLightUp.GetComponent<MeshRenderer> ().enabled = true;
				lightRed.enabled = true;
			} else if ( intro.engineRPM < 7100 ) {
				shiftLightUp.GetComponent<MeshRenderer> ().enabled = false;
				lightRed.enabled = false;
			}
			
			if ( intro.engineRPM > 6500 ) {
				shiftLightDown.GetComponent<MeshRenderer> ().enabled = true;
				lightYellow.enabled = true;
			} else if ( intro.engineRPM < 6500 ) {
				shiftLightDown.GetComponent<MeshRenderer> ().enabled = false;
				lightYellow.enabled = false;
			}
		}
	
	}

	void Main () {
		
		// The CarSound comes from this same object.
		intro = (CarSound)GetComponent(typeof ( CarSound ));

	}
}
