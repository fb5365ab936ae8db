/*
 * Touch buttons that zoom the chase cameras in or out, or toggle their rotation lock, depending on
 * the flags set per button. Main looks up the camera manager, the hitch button and the lock icon,
 * which Zoom, Lock and CheckLock all read. A held zoom press changes the active camera's distance.
 * On release, that distance is stored in the adaptive follower as the with-trailer or no-trailer
 * distance. The locked flag is shared by both cameras, so CheckLock re-reads it from the active
 * camera.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CamZoom : MonoBehaviour {
public bool zoomIn;
public bool camRotate;
public bool locked;
private CamaraManager camaraManager;
private BotonEnganche botonEnganche;
public CamSmoothFollow camSmoothFollow1; 
public CamSmoothFollow camSmoothFollow2;
public AdaptativeCamSmoothFollow adaptativeCamSmoothFollow1;
public AdaptativeCamSmoothFollow adaptativeCamSmoothFollow2;
public float speed=5.0f;
/// <summary>
/// maxLimit is the closest allowed distance, used when zooming in.
/// </summary>
public float maxLimit=3.0f;
/// <summary>
/// minLimit is the farthest allowed distance, used when zooming out.
/// </summary>
public float minLimit=20.0f;
public UISprite camLockRotate;
	public bool pressed;

public void Start () {

// The server has a single chase camera, so the camChase2 followers are not looked up there.
if(MPServer.isServerMP){

camSmoothFollow1 = GameObject.Find("camChaseMPServer1").GetComponent<CamSmoothFollow>();	
adaptativeCamSmoothFollow1 = GameObject.Find("camChaseMPServer1").GetComponent<AdaptativeCamSmoothFollow>();	

}else{
camSmoothFollow1 = GameObject.Find("camChase1").GetComponent<CamSmoothFollow>();	
camSmoothFollow2 = GameObject.Find("camChase2").GetComponent<CamSmoothFollow>();	
adaptativeCamSmoothFollow1 = GameObject.Find("camChase1").GetComponent<AdaptativeCamSmoothFollow>();	
adaptativeCamSmoothFollow2 = GameObject.Find("camChase2").GetComponent<AdaptativeCamSmoothFollow>();	
}
}

public void OnPress(bool isPressed) {
pressed=isPressed;
	// camRotate turns the button into a lock toggle; otherwise each press starts a zoom coroutine
	// that lasts until release.
	if(pressed){
	 if(!camRotate){
		StartCoroutine(Zoom());
		}else{
		Lock();
		}
	}
}

public IEnumerator Zoom () {
		  // The loop advances once per fixed update at speed units per second; at 5, zooming from
		  // 20 in to 3 takes 3.4 s of holding. Only the camera named by currentCam ("cam1" or
		  // "cam4") moves.
		  while(pressed) {
      	  if(zoomIn){
      	  if(camaraManager.currentCam=="cam1"&&camSmoothFollow1.distance>maxLimit){
		     camSmoothFollow1.distance=camSmoothFollow1.distance-speed*Time.deltaTime;
		  	 
		  	 } if(camaraManager.currentCam=="cam4"&&camSmoothFollow2.distance>maxLimit){	    
		  		 camSmoothFollow2.distance=camSmoothFollow2.distance-speed*Time.deltaTime;
		  	 }
		  	 	 
		  	 }else{
		  		 if(camaraManager.currentCam=="cam1"&&camSmoothFollow1.distance<minLimit){	    
		  			 camSmoothFollow1.distance=camSmoothFollow1.distance+speed*Time.deltaTime;
		  		 }
		  		 if(camaraManager.currentCam=="cam4"&&camSmoothFollow2.distance<minLimit){		  	
		  		 	camSmoothFollow2.distance=camSmoothFollow2.distance+speed*Time.deltaTime;
		  		  }
		  		}
		     	
		       yield return new WaitForFixedUpdate();
	  }
// This runs after release, so the new distance is kept for the current hitch state.
if(camaraManager.currentCam=="cam1"){

	if(botonEnganche.enganchado)adaptativeCamSmoothFollow1.distanceWithTrailer=camSmoothFollow1.distance;
	else adaptativeCamSmoothFollow1.distanceNoTrailer=camSmoothFollow1.distance;
}else if(camaraManager.currentCam=="cam4"){
	if(botonEnganche.enganchado)adaptativeCamSmoothFollow2.distanceWithTrailer=camSmoothFollow2.distance;
	else adaptativeCamSmoothFollow2.distanceNoTrailer=camSmoothFollow2.distance;
}
}
public void Lock () {
	if(camaraManager.currentCam=="cam1"){
		if(!locked){
		camSmoothFollow1.followVelocity=false;
		camLockRotate.spriteName="LockRotation";
		locked=true;
		}else{
		camSmoothFollow1.followVelocity=true;
		camLockRotate.spriteName="UnlockRotation";
		locked=false;
		}
	}else if(camaraManager.currentCam=="cam4"){	
			if(!locked){
			camSmoothFollow2.followVelocity=false;
			camLockRotate.spriteName="LockRotation";
			locked=true;
			}else{
			camSmoothFollow2.followVelocity=true;
			camLockRotate.spriteName="UnlockRotation";
			locked=false;
			}
	}
}
/// <summary>
/// The icon and locked are set to match the active camera's followVelocity, so the next Lock
/// toggles from the true state.
/// </summary>
public void CheckLock () {
	if(camaraManager.currentCam=="cam1"){
		if(camSmoothFollow1.followVelocity){
		locked=false;
		camLockRotate.spriteName="UnlockRotation";
		}else{
		locked=true;
		camLockRotate.spriteName="LockRotation";
		}
	}else if(camaraManager.currentCam=="cam4"){	
		
			if(camSmoothFollow2.followVelocity){
			locked=false;
			camLockRotate.spriteName="UnlockRotation";
			}else{
			locked=true;
			camLockRotate.spriteName="LockRotation";
			}
	}
}
public void Main () {
	camaraManager=GameObject.Find("LevelManager").GetComponent<CamaraManager>();
	botonEnganche=GameObject.Find("EngancheButton").GetComponent<BotonEnganche>();
	camLockRotate=GameObject.Find("CamLockRotate").GetComponent<UISprite>();
}
}
