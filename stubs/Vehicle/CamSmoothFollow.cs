// Stand-in for the vehicle kit's CamSmoothFollow: a chase camera that follows its target in LateUpdate.
using UnityEngine;

/// <summary>
/// Stays distance behind the target and height above it, turning toward the target's heading
/// (or, with followVelocity, toward the way its body moves) at rotationDamping and rising at
/// heightDamping, and looks at a point targetHeightRatio of the height above the target.
/// correctorX turns the view by that many degrees; correctorY raises the look point by that share of the height.
/// </summary>
public class CamSmoothFollow : MonoBehaviour
{
    public Transform target;
    public float distance = 10f, height = 5f;
    public float heightDamping = 2f, rotationDamping = 3f, velocityDamping = 5f;
    public float targetHeightRatio = 0.5f;
    public bool followVelocity = true;
    public float correctorX, correctorY;
    Vector3 heading = Vector3.forward;

    public void SetTarget(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go != null) target = go.transform;
    }

    void LateUpdate()
    {
        if (target == null) return;
        float dt = Time.deltaTime;
        Vector3 wanted = target.forward;
        Rigidbody body = target.GetComponent<Rigidbody>();
        if (followVelocity && body != null && body.velocity.magnitude > 1f) wanted = body.velocity;
        wanted.y = 0;
        if (wanted.sqrMagnitude > 0) heading = Vector3.Lerp(heading, wanted.normalized, velocityDamping * dt).normalized;
        if (heading.sqrMagnitude == 0) heading = Vector3.forward;
        float wantedYaw = Mathf.Atan2(heading.x, heading.z) * Mathf.Rad2Deg + correctorX;
        float yaw = Mathf.LerpAngle(transform.eulerAngles.y, wantedYaw, rotationDamping * dt);
        float y = Mathf.Lerp(transform.position.y, target.position.y + height, heightDamping * dt);
        Vector3 position = target.position - Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * distance;
        position.y = y;
        transform.position = position;
        transform.LookAt(target.position + Vector3.up * height * (targetHeightRatio + correctorY));
    }
}
