/*
 * Spins the object at rotSpeed degrees per second around its local axis named x, y or z; any other
 * string leaves it still. The defaults are 60 and z.
 */
using UnityEngine;

public class rotateGO : MonoBehaviour {

	public float rotSpeed;
	public string rotateAxis;

	public rotateGO () {
	
		rotSpeed = 60.0f;
		rotateAxis = "z";
	}
	
	void FixedUpdate () {
	
		if ( rotateAxis == "x" ) transform.Rotate(Vector3.right*rotSpeed*Time.deltaTime);
		else if ( rotateAxis == "y" ) transform.Rotate(Vector3.up*rotSpeed*Time.deltaTime);
		else if ( rotateAxis == "z" ) transform.Rotate(Vector3.forward*rotSpeed*Time.deltaTime);
	}

	void Main () {

	}
}
