/*
 * Keeps the UIAnchor enabled for the first 0.2 seconds of accumulated fixed-step time, then
 * disables it on every later step.
 */
using UnityEngine;

public class corregirDesaparicionSinPanel : MonoBehaviour {

	public UIAnchor uianchor;

	public float timer;
	
	void FixedUpdate () {
	
		timer=timer+=Time.deltaTime;
		if(!(timer<=0.2f)) uianchor.enabled = false;
		else uianchor.enabled = true;
	
	}

	void Main () {

		uianchor = (UIAnchor)GetComponent (typeof(UIAnchor));

	}
}
