/*
 * On press, calls Sorteo on the MissionManager found on LevelManager; a release only updates
 * pressed, and Main must run first.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BotonMoreJobs : MonoBehaviour {
	private MissionManager missionManager;
	public bool pressed;
	public void OnPress(object isPressed) {
		
		pressed = (bool)isPressed; // Converting.

		if ((bool)isPressed) {
			/* Buttons Functions  */
			missionManager.Sorteo();
		}
		
	}

	public void Main (){
		
		missionManager = (MissionManager)GameObject.Find("LevelManager").GetComponent(typeof (MissionManager));
		
	}


}
