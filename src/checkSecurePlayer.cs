using UnityEngine;

/// <summary>
/// Marker component found by type; cocoTrigger reacts only to colliders carrying it.
/// </summary>
public class checkSecurePlayer : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Main () {

	}
}
