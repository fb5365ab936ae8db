/*
 * Loads the scene named in scene, either on click or when a LoadLevel message arrives.
 */
using UnityEngine;

[System.Serializable]
public class botonGenerico : MonoBehaviour {

	public string scene;
	
	void OnClick () {
		Application.LoadLevel(scene);
	}

	void LoadLevel () {
		Application.LoadLevel(scene);
	}


	void Main () {
	
	}
}
