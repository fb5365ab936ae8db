/*
 * Moves a wheel mesh to follow a WheelCollider. After a 1 s delay it removes itself if no collider
 * is assigned. Otherwise, every 0.04 s it places the wheel on the ground or at full suspension
 * drop, applies spin and steering, and spawns SlipPrefab when sideways slip is high.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WheelAlignment : MonoBehaviour {

	public ConfigurableJoint cfgJoint;

	public bool acoplado;
	public WheelCollider CorrespondingCollider;
	public WheelCollider CorrespondingColliderRotation;
	public GameObject SlipPrefab;
	public float RotationValue = 0.0f;

	void Start () {
		StartCoroutine(CheckForStart());
	}

	IEnumerator CheckForStart () {

		// The one-second wait lets CorrespondingCollider be assigned before the null check decides
		// whether the component stays.
		yield return new WaitForSeconds(1.0f);
		
		if (CorrespondingCollider != null)
			StartCoroutine(WheelAnimation());
		else
			Destroy(this);
	}
	
	IEnumerator WheelAnimation () {
		
		bool start = true;
		
		while (start) {
		
			RaycastHit hit;
			Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
			
			// The ray reaches suspension travel plus the wheel radius; a hit puts the wheel centre
			// one radius above the contact point.
			if (Physics.Raycast (ColliderCenterPoint, -CorrespondingCollider.transform.up, out hit, CorrespondingCollider.suspensionDistance + CorrespondingCollider.radius)) {
				transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
			}else {
				// Without ground contact the wheel hangs at full suspension extension below the
				// collider centre.
				transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
			}	
		
			transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, 0.0f);
			// rpm × 6 converts revolutions per minute to degrees per second (360/60); for example,
			// 100 rpm adds 600° per second of deltaTime.
			RotationValue += CorrespondingCollider.rpm * 6 * Time.deltaTime;
			
			//Apply Skidmarks
			
			WheelHit CorrespondingGroundHit;
			CorrespondingCollider.GetGroundHit(out CorrespondingGroundHit);
			
			// Skid prefabs spawn only when sideways slip exceeds 1.5 in either direction and
			// SlipPrefab is set.
			if (Mathf.Abs(CorrespondingGroundHit.sidewaysSlip) > 1.5f) {
				if (SlipPrefab)
					Instantiate(SlipPrefab, CorrespondingGroundHit.point, Quaternion.identity);
			}
			yield return new WaitForSeconds(0.04f);
		}
		
	}

	void Main () {
		
	}
}
