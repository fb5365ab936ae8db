/*
 * Steps the truck lights forward on each press: reglamentary lights on, then low beam on, then
 * high beam in place of low, then all off. The toolbar's auto-hide timer is reset on every press
 * and release. Main must run first to find the lights and toolbar components.
 */
using UnityEngine;

[System.Serializable]
public class BotonLowLights : MonoBehaviour {

	private LightsControl lightsControl;
	private ToolbarControl toolbarControl;
	private UISprite buttonLowLights;
	public bool pressed;

	void Awake() {
		if (MPServer.isServerMP) Destroy(this);
	}
	public void OnPress(object isPressed) {
		
		pressed = (bool)isPressed; // Converting.

		if ((bool)isPressed) {
			/* Buttons Functions  */
			if (! lightsControl.reglamentaryLightsOn){
				lightsControl.PrenderReglamentaria();
			} else if (! lightsControl.lowLightsOn && ! lightsControl.hiLightsOn) {
				lightsControl.PrenderBaja();
			} else if (! lightsControl.hiLightsOn) {
				lightsControl.ApagarBaja();
				lightsControl.PrenderAlta();
			} else {
				lightsControl.ApagarAlta();
				lightsControl.ApagarReglamentaria();
			}
		}

		// Also runs on release, so any touch keeps the toolbar visible.
		toolbarControl.ResetTimerAutoHide();

	}
	
	public void Main (){
		
		lightsControl = (LightsControl) GameObject.Find("Player").GetComponent(typeof (LightsControl));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof (ToolbarControl));
		buttonLowLights = (UISprite)GameObject.Find("ButtonLowLights").GetComponent(typeof (UISprite));
	}
	
}
