/*
 * Turns touches on four named level plates into a two-tap choice. The first tap on a plate selects
 * that level. A tap on the already selected plate starts a short countdown, and a further tap
 * while the countdown runs saves selectedRival and loads the race scene. Each touch is raycast up
 * to 100 units.
 */
using UnityEngine;

public class botonTouch : MonoBehaviour {

	public SelectLevelCamera selectLevelCamera;

	
	public bool timeRunning;
	public float timer=1f;

	void Update () {
	
		// timer falls from 1 at 3 per second, so the confirm window lasts about a third of a
		// second, after which it resets to 1 and stops.
		if ( timeRunning == true ) {
			if ( !(timer <= 0) ) timer -= 3*Time.deltaTime;
			if ( !(timer > 0) ) { timeRunning = false; timer = 1; }
		}
	
		// Only the Began phase counts, so a finger held on a plate acts once.
		for (var i = 0; i < Input.touches.Length; i++) {
			var t = Input.touches[i];
			if( t.phase == TouchPhase.Began ) {
				var ray = Camera.main.ScreenPointToRay(t.position);
				var hit = new RaycastHit();
				if( Physics.Raycast ( ray, out hit, 100.0f ) ) {
					// !(timer >= 1) holds only while the countdown is running, because timer rests
					// at 1 otherwise. The tap that starts the countdown cannot also load, since
					// timer is still 1 in that frame.
					if ( hit.collider.gameObject.name == "placaLevel1" && selectLevelCamera.levelNumber==1 && !(timer >= 1) ) {
						PlayerPrefs.SetString("selectedRival", selectLevelCamera.selectedRival);
						PlayerPrefs.Save();
						Application.LoadLevel("pruebaterreno3ds");
					} else if ( hit.collider.gameObject.name == "placaLevel1" && selectLevelCamera.levelNumber==1 ) {
						timeRunning=true;
					} else if ( hit.collider.gameObject.name == "placaLevel1" ) {
						selectLevelCamera.levelNumber=1;
					}
					
					if ( hit.collider.gameObject.name == "placaLevel2" && selectLevelCamera.levelNumber==2 && !(timer >= 1) ) {
						PlayerPrefs.SetString("selectedRival", selectLevelCamera.selectedRival);
						PlayerPrefs.Save();
						Application.LoadLevel("pruebaterreno3ds");
					} else if ( hit.collider.gameObject.name == "placaLevel2" && selectLevelCamera.levelNumber==2 ) {
						timeRunning=true;
					} else if ( hit.collider.gameObject.name == "placaLevel2" ) {
						selectLevelCamera.levelNumber=2;
					}
					
					if ( hit.collider.gameObject.name == "placaLevel3" && selectLevelCamera.levelNumber==3 && !(timer >= 1) ) {
						PlayerPrefs.SetString("selectedRival", selectLevelCamera.selectedRival);
						PlayerPrefs.Save();
						Application.LoadLevel("pruebaterreno3ds");
					} else if ( hit.collider.gameObject.name == "placaLevel3" && selectLevelCamera.levelNumber==3 ) {
						timeRunning=true;
					} else if ( hit.collider.gameObject.name == "placaLevel3" ) {
						selectLevelCamera.levelNumber=3;
					}
					
					if ( hit.collider.gameObject.name == "placaLevel4" && selectLevelCamera.levelNumber==4 && !(timer >= 1) ) {
						PlayerPrefs.SetString("selectedRival", selectLevelCamera.selectedRival);
						PlayerPrefs.Save();
						Application.LoadLevel("pruebaterreno3ds");
					} else if ( hit.collider.gameObject.name == "placaLevel4" && selectLevelCamera.levelNumber==4 ) {
						timeRunning=true;
					} else if ( hit.collider.gameObject.name == "placaLevel4" ) {
						selectLevelCamera.levelNumber=4;
					}
				}
			}
		}
	}

	/// <summary>
	/// Main runs these lookups after Awake and before Start.
	/// </summary>
	void Main () {

		// This lookup overwrites any SelectLevelCamera assigned in the inspector.
		selectLevelCamera = (SelectLevelCamera)GameObject.Find ("Directional light").GetComponent (typeof(SelectLevelCamera));

	}
}
