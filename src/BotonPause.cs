/*
 * On press, saves the position through SaveManager and then, at the end of the frame, starts
 * PauseManager's Pause coroutine. Main must run first to find both managers on LevelManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonPause : MonoBehaviour {

	public PauseManager pauseManager;
	public SaveManager saveManager;
	public bool pressed;

	public IEnumerator OnPress(object isPressed) {
		
		pressed = (bool)isPressed; // Converting.
		
		if ((bool)isPressed) {	
			saveManager.SavePosition();
			// The pause begins only after the rest of the frame has run following the save.
			yield return new WaitForEndOfFrame();
			StartCoroutine(pauseManager.Pause());
		}
		
	}

	public void Main (){
		
		pauseManager = (PauseManager) GameObject.Find("LevelManager").GetComponent(typeof (PauseManager));
		saveManager = (SaveManager) GameObject.Find("LevelManager").GetComponent(typeof (SaveManager));
		
	}
}
