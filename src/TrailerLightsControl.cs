/*
 * Holds scene references to a trailer's light objects and runs no logic of its own.
 */
using UnityEngine;

[System.Serializable]
public class TrailerLightsControl : MonoBehaviour {

	public GameObject reglamentary;
	public GameObject stop;
	public GameObject reverse;
	public GameObject baliza;
    public GameObject giroRight;
    public GameObject giroLeft;
	
	public void Main () {
	
	}
}
