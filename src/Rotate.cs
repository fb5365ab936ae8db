using UnityEngine;

public class Rotate : MonoBehaviour {

	public Vector3 speed=Vector3.zero;

	// Use this for initialization
	void Start () {

		// Random starting phase so several copies do not rotate in step.
		transform.Rotate( speed* Random.Range(0.0f, 1.0f) );
	
	}
	
	// Update is called once per frame
	void Update () {
			// Rotate this object at the desired speed.
			transform.Rotate(speed * Time.deltaTime);
	}

	void Main () {

	}
}
