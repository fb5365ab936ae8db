/*
 * On press, calls MapSystem's Clicked when its map camera is enabled, else SetZoomAgain; Main must
 * run first, since it finds the MapSystem object.
 */
using UnityEngine;
[System.Serializable]
public class CamMapTrigger : MonoBehaviour {
	private MapSystem mapManager;
	public bool pressed = false;
	public void  OnPress (object isPressed) {
		pressed = (bool)isPressed;
		if ((bool)isPressed) {
			if (((Behaviour)mapManager.camMap.GetComponent(typeof(Camera))).enabled) {
				mapManager.Clicked();
			}
			else {
				mapManager.SetZoomAgain();
			}
		}
	}
	
	public void  Main () {
		mapManager = (MapSystem) GameObject.Find("MapSystem").GetComponent(typeof(MapSystem));
	}
}
