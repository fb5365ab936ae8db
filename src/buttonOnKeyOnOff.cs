/*
 * Samples typed text and the JoystickSteering axis every frame. Once either is non-empty or
 * non-zero, the coroutine saves the "isKeyboard" pref and removes the component. If the pref
 * already exists, it is removed at Start.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class buttonOnKeyOnOff : MonoBehaviour {

public string key;
public float axis;

public void Start () {
		if(PlayerPrefs.HasKey("isKeyboard")){
			Destroy(this);
		}else{
			StartCoroutine(this.CheckForKeyboard());
	
		}
	}
	
	public void Update () {
		key = Input.inputString;
		axis = Input.GetAxis("JoystickSteering");
	}
	public IEnumerator CheckForKeyboard () {
		while (key == string.Empty && axis == 0) {
			yield return new WaitForFixedUpdate();
		}
		
		PlayerPrefs.SetInt("isKeyboard", 1);
		PlayerPrefs.Save();
		Destroy(this);
	}
public void Main () {
}
}
