/*
 * Pays the toll through the StatusManager on LevelManager when the button goes down; pressed
 * mirrors the latest state, and release pays nothing.
 */
using UnityEngine;

[System.Serializable]
public class TollButton : MonoBehaviour {

	public StatusManager statusManager;
	public bool pressed;
	
	public void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
	}
	
	public void OnPress (object isPressed) {
		
		pressed = (bool)isPressed;
		
		if((bool)isPressed)
			statusManager.PayToll();
	}
	
}
