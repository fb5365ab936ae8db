using UnityEngine;


public class CarCamAround : MonoBehaviour {
	
	// Distance to be behind the target
	private float distance = 5;
	
	private float heightDamping =  2;
	
	private float rotationDamping = 3; 
	
	private Vector3 lastPos = Vector3.zero;
	private Vector3 currentVelocity = Vector3.zero;
	
	private float wantedRotationAngle = 0;
	public float rot=0f;
	
	public	Transform target ;
	
	void  LateUpdate (){
		if (!target)
			return;
		
		// Horizontal velocity of the target; it is computed but unused below.
		Vector3 v =  (target.position - lastPos) / Time.deltaTime;
		v.y = 0;
		
		
		lastPos = target.position;
		
		// Orbit angle starts at -45 and drifts 30 degrees per second, e.g. -105 after 2 s.
		rot +=Time.deltaTime;
		float r = -45 - rot*30;
		wantedRotationAngle = r;
		
		float wantedHeight = 1.25f;
		
		
		
		// Current position and rotation differences with the wanted
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Calculate the final rotation and damped height. Lerp for a smooth transition.
		currentRotationAngle = wantedRotationAngle;
		// Height eases toward 1.25, the fraction moved per frame scaling with heightDamping and
		// frame time.
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		Vector3 pos =  target.position;
		pos -= currentRotation * Vector3.forward * distance;
		
		
		// Set the height of the camera
		pos.y = currentHeight;
		
		// Position moves a deltaTime*10 fraction of the way each frame, so motion smooths but
		// lags.
		transform.position = Vector3.Lerp(transform.position, pos,  Time.deltaTime*10); ;
		
		
		// Always look at the target
		Vector3 p = target.position;
		// Looks at the target's ground point, y = 0, not its centre.
		p.y = 0;
		transform.LookAt (p); 
	}
	
	void Main () {

	}
	
}
