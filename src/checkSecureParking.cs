using UnityEngine;

/// <summary>
/// Marker component found by type on colliders; it has no behaviour.
/// </summary>
public class checkSecureParking : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Main () {

	}
}
