/*
 * Disables this object's UIAnchor half a second after Start, using the reference fetched in Main.
 */
using UnityEngine;

public class corregirDesaparicion : MonoBehaviour {

	private UIAnchor uianchor;

	void Start () {
	
		Invoke ("ApagarUIAnchor", 0.5f);

	}

	public void ApagarUIAnchor () {
		
		uianchor.enabled = false;
		
	}	

	void Main () {

		uianchor = (UIAnchor)GetComponent (typeof(UIAnchor));

	}
}
