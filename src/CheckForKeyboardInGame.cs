/*
 * Decides once whether a keyboard or joystick is present, keeping InputManager disabled until any
 * typed character or JoystickSteering movement is seen. It polls every fixed update for up to
 * waitLimit seconds, then every 0.3 s with no limit. When input arrives it enables InputManager,
 * saves the "isKeyboard" pref so later runs skip the check, and removes itself.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CheckForKeyboardInGame : MonoBehaviour {

public string key;
public float axis;
public float waitLimit;
public InputManager inputManager;
public void Start () {
		if(PlayerPrefs.HasKey("isKeyboard")){
			Destroy(this);
		}else{
			StartCoroutine(this.CheckForKeyboard());
			inputManager.enabled=false;
		}
	}

	public IEnumerator CheckForKeyboard () {
	float timer=0;
		while (axis == 0 && key == string.Empty && timer<waitLimit) {
		
		key = Input.inputString;
		axis = Input.GetAxis("JoystickSteering");
		timer+=1*Time.deltaTime;
		yield return new WaitForFixedUpdate();
		}
		
		// The timer is still below the limit only when the loop ended because input appeared.
		if(timer<waitLimit){
		
		inputManager.enabled=true;
		PlayerPrefs.SetInt("isKeyboard", 1);
		PlayerPrefs.Save();
		Destroy(this);
		}else{
		
		StartCoroutine(CheckForKeyboardSlow());
		}
		
	}
	
	public IEnumerator CheckForKeyboardSlow () {
		while (key == string.Empty && axis == 0) {
		key = Input.inputString;
		axis = Input.GetAxis("JoystickSteering");
			yield return new WaitForSeconds(0.3f);
		}
		inputManager.enabled=true;
		PlayerPrefs.SetInt("isKeyboard", 1);
		PlayerPrefs.Save();
		Destroy(this);
	}
public void Main () {
inputManager=GetComponent<InputManager>();
}
}
