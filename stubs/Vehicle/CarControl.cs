// Stand-in for the vehicle kit's CarControl and CarWheel: drives the truck's Rigidbody from the motor, brake, handbrake and steer inputs in a plain way.
using UnityEngine;

/// <summary>
/// Each fixed step: full motor input gains motorMax/4 m/s a second up to topSpeed (a quarter of it
/// in reverse), brake and handbrake take up to brakeDeceleration m/s a second off the speed, a
/// released truck slowly rolls out, and steer turns the truck by steerInput * speed * turnRate
/// degrees a second. The body keeps moving along its forward axis.
/// </summary>
public class CarControl : MonoBehaviour
{
    public float motorInput, brakeInput, handbrakeInput, steerInput;
    public float motorMax = 8f;
    public float brakeForceFactor = 1f;
    public float airDrag;
    public bool locked, uped, tractionV3;
    public CarWheel WheelRRL, WheelRRR;
    /// <summary>The object whose position SetCenterOfMass gives the body (the scene's "CoM").</summary>
    public Transform centerOfMass;
    public float topSpeed = 25f;
    public float brakeDeceleration = 8f;
    public float turnRate = 2f;

    public void Braking(float brake) { brakeInput = brake; }

    public void SetCenterOfMass()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (body != null && centerOfMass != null) body.centerOfMass = transform.InverseTransformPoint(centerOfMass.position);
    }

    void FixedUpdate()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (body == null || body.isKinematic) return;
        float dt = Time.deltaTime;
        Vector3 forward = transform.forward;
        float speed = Vector3.Dot(body.velocity, forward);
        float fall = body.velocity.y - forward.y * speed;
        speed = Mathf.Clamp(speed + Mathf.Clamp(motorInput, -1f, 1f) * motorMax / 4f * dt, -topSpeed / 4f, topSpeed);
        float slowing = (Mathf.Clamp01(brakeInput) * brakeForceFactor + Mathf.Clamp01(handbrakeInput)) * brakeDeceleration;
        if (motorInput == 0) slowing += 0.3f;
        speed = Mathf.MoveTowards(speed, 0f, slowing * dt);
        transform.Rotate(0f, steerInput * speed * turnRate * dt, 0f);
        Vector3 v = transform.forward * speed;
        v.y += fall;
        body.velocity = v;
    }
}

/// <summary>One driven wheel's share of the inputs, as the kit keeps it on the wheel.</summary>
public class CarWheel : MonoBehaviour
{
    public float motorInput, brakeInput;
}
