/*
 * Toggles a full-screen map on press. Opening hides the HUD and control panels, shows the big-map
 * camera, labels and collider, forces the map zoom to 2 and then pauses. Closing reverses these
 * steps and restores the saved zoom. Main looks up every reference by object name, and those
 * fields must be set before a press arrives.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MapButton : MonoBehaviour 
{
	public GameObject cameraMapBig;
	private PauseManager pauseManager;
	private PanelsManagerInGame panelsManagerInGame;
	private MapSystem mapManager;
	public BoxCollider colliderBigMap;
	public int cachedZoomMap;

	public bool pressed;

	/// <summary>
	/// The camera component is enabled before its object is deactivated, so it renders as soon as
	/// OpenBigMap reactivates the object.
	/// </summary>
	void  Start () 
	{
		((Camera)cameraMapBig.GetComponent(typeof(Camera))).enabled = true;
		cameraMapBig.SetActive(false);
	}

	void  OnPress ( bool isPressed  ){
		pressed = isPressed;
		// Only the press-down edge toggles the map; a release just clears pressed.
		if(isPressed)
		if(cameraMapBig.activeSelf)
			CloseBigMap();
		else
			StartCoroutine(OpenBigMap());
	}	
	
	public IEnumerator OpenBigMap(){
		panelsManagerInGame.CloseAll ();
		panelsManagerInGame.OpenPanelBigMapLabels();
		cameraMapBig.SetActive(true);
		panelsManagerInGame.ClosePanel("PanelHud");
		panelsManagerInGame.ClosePanel("PanelControls");

		colliderBigMap.enabled = true;
		
		// Saves the current zoom so CloseBigMap can restore it after the forced zoom of 2.
		cachedZoomMap = mapManager.mapZoom;
		mapManager.mapZoom = 2;
		mapManager.Clicked();
		mapManager.bigMapOn = true;
		
		// The small map camera is switched off and the game paused only after the frame ends, once
		// the map changes above have been made.
		yield return new WaitForEndOfFrame();
		((Camera)mapManager.camMap.GetComponent(typeof(Camera))).enabled = false;
		pauseManager.PauseOnly();

	}
	
	public void CloseBigMap(){
		mapManager.timer = 0;
		StartCoroutine(pauseManager.UnPauseOnly());
		colliderBigMap.enabled = false;
		mapManager.bigMapOn = false;
		panelsManagerInGame.OpenPanel("PanelHud",0,0);
		panelsManagerInGame.OpenPanel("PanelControls",0,0);
		panelsManagerInGame.ClosePanelBigMapLabels();
		cameraMapBig.SetActive(false);
		mapManager.mapZoom = cachedZoomMap;
	}

	void  Main (){
		cameraMapBig = GameObject.Find("CameraMapBig");
		pauseManager = (PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		mapManager = (MapSystem)GameObject.Find("MapSystem").GetComponent("MapSystem");
		colliderBigMap = (BoxCollider)GameObject.Find("ColliderBigMap").GetComponent(typeof(BoxCollider));
	}
}
