/*
 * Keeps this object and its components alive across scene loads.
 */
using UnityEngine;

public class musicPLay : MonoBehaviour {

	void Awake () {

		DontDestroyOnLoad(gameObject);

	}

	void Main () {

	}
}
