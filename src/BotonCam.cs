/*
 * Cycles the camera on each true press by reading CamaraManager's currentCam and calling the next
 * view's method. The order is cam1, cam4, cam2, cam3, camBack, camEnganche, then back to cam1.
 * Views whose methods are coroutines are started with StartCoroutine. Any other currentCam value
 * leaves the camera unchanged.
 */
using UnityEngine;

[System.Serializable]
public class BotonCam : MonoBehaviour {
	
	public bool pressed = false;
	private CamaraManager camaraManager;
	private ToolbarControl toolbarControl;
	
	void OnPress (object isPressed) {
		pressed = (bool) isPressed;
		if(pressed)
		{
			if(camaraManager.currentCam == "cam4" )camaraManager.Camara2();
			else if(camaraManager.currentCam == "cam1" )StartCoroutine(camaraManager.Camara4());
			else if(camaraManager.currentCam == "cam2" )camaraManager.Camara3();
			else if(camaraManager.currentCam == "cam3" )StartCoroutine(camaraManager.CamaraBack());
			else if(camaraManager.currentCam == "camBack" )camaraManager.CamaraEnganche();
			else if(camaraManager.currentCam == "camEnganche" )StartCoroutine(camaraManager.Camara1());
		}
	}
	
	void Main () {
		camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
	}

}
