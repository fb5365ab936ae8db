/*
 * Stores the press state, and on press (but not on release) asks PenteManager for data; the
 * argument must be a boxed bool or the cast throws.
 */
using UnityEngine;

[System.Serializable]
public class TurboButton : MonoBehaviour {

	public PenteManager penteManager;
	public bool pressed;

	void OnPress (object isPressed) {
		pressed = (bool)isPressed;
		if((bool)isPressed){
			penteManager.GetPenteData();
		}
	}

	void Main () {
		penteManager = (PenteManager)GameObject.Find("LevelManager").GetComponent(typeof(PenteManager));
	}
}
