/*
 * A server-side variant of the zoom button that moves the single server chase camera. While a
 * press is held, the coroutine changes its distance once per fixed update. Nothing is written back
 * to the adaptive follower after release.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CamZoomMPServer : MonoBehaviour {
public bool zoomIn;

public CamSmoothFollow camSmoothFollow1; 
public AdaptativeCamSmoothFollow adaptativeCamSmoothFollow1;
public float speed=5.0f;
public float maxLimit=3.0f;
public float minLimit=20.0f;

	public bool pressed;

public void Start () {

	camSmoothFollow1 = GameObject.Find("camChaseMPServer1").GetComponent<CamSmoothFollow>();	
	adaptativeCamSmoothFollow1 = GameObject.Find("camChaseMPServer1").GetComponent<AdaptativeCamSmoothFollow>();	

}

public void OnPress(bool isPressed) {
pressed=isPressed;
	if(pressed){	
		StartCoroutine(Zoom());	
	}
}

public IEnumerator Zoom () {
		  while(pressed) {
      	  // If the zoom direction has hit its limit, neither branch runs, so a held zoom-in at
      	  // distance ≤ 3 stops there.
      	  if(zoomIn&&camSmoothFollow1.distance>3){
		     camSmoothFollow1.distance=camSmoothFollow1.distance-speed*Time.deltaTime;
		  }else if(!zoomIn&&camSmoothFollow1.distance<40){
		     camSmoothFollow1.distance=camSmoothFollow1.distance+speed*Time.deltaTime;
		  }
		     	
		       yield return new WaitForFixedUpdate();
	  }
	  
	  
}
public void Main () {
	
}
}
