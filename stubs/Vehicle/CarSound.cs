// Stand-in for the vehicle kit's CarSound: the engine RPM and gear it derives from the body's speed and the transmission fields (no sound is played).
using UnityEngine;

/// <summary>
/// Each frame the wheel speed (forward speed over a 0.5 m wheel) times transmissionRatio gives the
/// transmission RPM; gears split 0..transmissionMaxRPM evenly, and the engine climbs from
/// engineIdleRPM to engineGearUpRPM through each gear, capped at engineMaxRPM. Standing still
/// with no motor input is neutral (0), rolling backwards or reverse input is gear -1.
/// </summary>
public class CarSound : MonoBehaviour
{
    public bool engineOn = true;
    public float engineIdleRPM = 600f, engineGearUpRPM = 2000f, engineMaxRPM = 2500f;
    public float engineRPM;
    public int currentGear;
    public int gearCount = 5;
    public float transmissionRatio = 10f;
    public float transmissionMaxRPM = 5000f;

    void Update()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        CarControl control = GetComponent<CarControl>();
        float speed = body == null ? 0f : Vector3.Dot(body.velocity, transform.forward);
        float motor = control == null ? 0f : control.motorInput;
        float transmissionRPM = Mathf.Abs(speed) / (2f * Mathf.PI * 0.5f) * 60f * transmissionRatio;
        float band = transmissionMaxRPM / Mathf.Max(gearCount, 1);
        float within;
        if (speed < -0.1f || motor < 0)
        {
            currentGear = -1;
            within = Mathf.Clamp01(transmissionRPM / band);
        }
        else if (speed < 0.1f && motor == 0)
        {
            currentGear = 0;
            within = 0f;
        }
        else
        {
            currentGear = Mathf.Clamp(Mathf.FloorToInt(transmissionRPM / band) + 1, 1, Mathf.Max(gearCount, 1));
            within = Mathf.Clamp01(transmissionRPM / band - (currentGear - 1));
        }
        engineRPM = engineOn ? Mathf.Min(engineIdleRPM + (engineGearUpRPM - engineIdleRPM) * within, engineMaxRPM) : 0f;
    }
}
