/*
 * Sends a vehicle's wheel and brake pose from the peer that owns its network view to every other
 * peer over legacy Unity networking. On a client that owns the view, Awake starts SendWheelsData.
 * That coroutine samples the left-side tire and brake rotations and each brake's local height on a
 * timer, then sends them by RPC. On other clients the matching RPC method writes those values back
 * onto the same transforms. The type_4x2 and type_6x4 flags choose the payload, so sender and
 * receivers must set them alike.
 */
using System;
using UnityEngine;

[Serializable]
public class MasterWheelSync : MonoBehaviour
{
    public UnityEngine.NetworkView nview;

    /// <summary>
    /// Seconds between sends. The default 0.2 gives about five RPCs per second, and smaller values
    /// raise network traffic.
    /// </summary>
    public float updateSpeed = 0.2f;
    /// <summary>
    /// Selects the two-axle payload. It is checked before type_6x4, so if both flags are set only
    /// the 4x2 RPC is sent.
    /// </summary>
    public bool type_4x2;
    public bool type_6x4;
    /// <summary>
    /// Tire transforms carry the spin rotation, and brake transforms carry the steering rotation
    /// and suspension height. Each one the chosen layout touches must be assigned, or reading or
    /// writing it fails.
    /// </summary>
    public Transform SCTireFrontL;
    public Transform SCBrakeFrontL;
    public Transform SCTireFrontR;
    public Transform SCBrakeFrontR;
    public Transform SCTireRearL1;
    public Transform SCBrakeRearL1;
    public Transform SCTireRearR1;
    public Transform SCBrakeRearR1;
    public Transform SCTireRearL2;
    public Transform SCBrakeRearL2;
    public Transform SCTireRearR2;
    public Transform SCBrakeRearR2;
    [HideInInspector]
    public Quaternion rotXFrontL;
    [HideInInspector]
    public Quaternion rotYFrontL;
    [HideInInspector]
    public float posYFrontL;
    [HideInInspector]
    public Quaternion rotXFrontR;
    [HideInInspector]
    public Quaternion rotYFrontR;
    [HideInInspector]
    public float posYFrontR;
    [HideInInspector]
    public Quaternion rotXRearR1;
    [HideInInspector]
    public Quaternion rotYRearR1;
    [HideInInspector]
    public float posYRearR1;
    [HideInInspector]
    public Quaternion rotXRearR2;
    [HideInInspector]
    public Quaternion rotYRearR2;
    [HideInInspector]
    public float posYRearR2;
    [HideInInspector]
    public Quaternion rotXRearL1;
    [HideInInspector]
    public Quaternion rotYRearL1;
    [HideInInspector]
    public float posYRearL1;
    [HideInInspector]
    public Quaternion rotXRearL2;
    [HideInInspector]
    public Quaternion rotYRearL2;
    [HideInInspector]
    public float posYRearL2;

    public virtual void Awake()
    {
        // A disconnected instance or the server removes the object. Only the owning client sends,
        // and clients that do not own the view just receive RPCs.
        if ((UnityEngine.Network.peerType == UnityEngine.NetworkPeerType.Disconnected) || (UnityEngine.Network.peerType == UnityEngine.NetworkPeerType.Server))
            UnityEngine.Object.Destroy(transform.gameObject);
        else
            if (networkView.isMine)
            StartCoroutine(SendWheelsData());
    }

    public virtual System.Collections.IEnumerator SendWheelsData()
    {
        // start is never set to false, so the loop runs until the coroutine is stopped or the
        // object is destroyed.
        bool start = true;
        while (start)
        {
            if (type_4x2)
            {
                // Only left-side rotations are read, and right wheels reuse them on receivers.
                // Heights are read for each side.
                rotXFrontL = SCTireFrontL.localRotation;
                rotYFrontL = SCBrakeFrontL.localRotation;
                posYFrontL = SCBrakeFrontL.localPosition.y;
                posYFrontR = SCBrakeFrontR.localPosition.y;
                rotXRearL1 = SCTireRearL1.localRotation;
                rotYRearL1 = SCBrakeRearL1.localRotation;
                posYRearL1 = SCBrakeRearL1.localPosition.y;
                posYRearR1 = SCBrakeRearR1.localPosition.y;
                // The name string and argument order must match WheelData4x2RPC exactly.
                // RPCMode.Others skips the sender.
                networkView.RPC("WheelData4x2RPC", UnityEngine.RPCMode.Others, rotXFrontL, rotYFrontL, posYFrontL, posYFrontR, rotXRearL1, rotYRearL1, posYRearL1, posYRearR1);
            }
            else if (type_6x4)
            {
                rotXFrontL = SCTireFrontL.localRotation;
                rotYFrontL = SCBrakeFrontL.localRotation;
                posYFrontL = SCBrakeFrontL.localPosition.y;
                posYFrontR = SCBrakeFrontR.localPosition.y;
                rotXRearL1 = SCTireRearL1.localRotation;
                rotYRearL1 = SCBrakeRearL1.localRotation;
                posYRearL1 = SCBrakeRearL1.localPosition.y;
                posYRearR1 = SCBrakeRearR1.localPosition.y;
                // The second rear axle adds only its two heights. Receivers take its rotations
                // from the first rear axle.
                posYRearL2 = SCBrakeRearL2.localPosition.y;
                posYRearR2 = SCBrakeRearR2.localPosition.y;
                networkView.RPC("WheelData6x4RPC", UnityEngine.RPCMode.Others, rotXFrontL, rotYFrontL, posYFrontL, posYFrontR, rotXRearL1, rotYRearL1, posYRearL1, posYRearR1, posYRearL2, posYRearR2);
            }
            // The wait also runs when neither flag is set, so the loop idles instead of spinning
            // every frame.
            yield return new WaitForSeconds(updateSpeed);
        }
    }

    [RPC]
    public virtual void WheelData4x2RPC(Quaternion rotXFrontL, Quaternion rotYFrontL, float posYFrontL, float posYFrontR, Quaternion rotXRearL1, Quaternion rotYRearL1, float posYRearL1, float posYRearR1)
    {
        // Only y of each brake's local position changes, and x and z stay as the receiver has
        // them. For example, (0.9, 0.3, 1.5) with posYFrontL 0.25 becomes (0.9, 0.25, 1.5).
        SCBrakeFrontL.localRotation = rotYFrontL;
        SCBrakeFrontL.localPosition = new Vector3(SCBrakeFrontL.localPosition.x, posYFrontL, SCBrakeFrontL.localPosition.z);
        SCTireFrontL.localRotation = rotXFrontL;
        // The right wheel takes the left wheel's steer and spin rotations, so both sides turn
        // alike.
        SCBrakeFrontR.localRotation = rotYFrontL;
        SCBrakeFrontR.localPosition = new Vector3(SCBrakeFrontR.localPosition.x, posYFrontR, SCBrakeFrontR.localPosition.z);
        SCTireFrontR.localRotation = rotXFrontL;
        SCBrakeRearL1.localRotation = rotYRearL1;
        SCBrakeRearL1.localPosition = new Vector3(SCBrakeRearL1.localPosition.x, posYRearL1, SCBrakeRearL1.localPosition.z);
        SCTireRearL1.localRotation = rotXRearL1;
        SCBrakeRearR1.localRotation = rotYRearL1;
        SCBrakeRearR1.localPosition = new Vector3(SCBrakeRearR1.localPosition.x, posYRearR1, SCBrakeRearR1.localPosition.z);
        SCTireRearR1.localRotation = rotXRearL1;
    }

    [RPC]
    public virtual void WheelData6x4RPC(Quaternion rotXFrontL, Quaternion rotYFrontL, float posYFrontL, float posYFrontR, Quaternion rotXRearL1, Quaternion rotYRearL1, float posYRearL1, float posYRearR1, float posYRearL2, float posYRearR2)
    {
        SCBrakeFrontL.localRotation = rotYFrontL;
        SCBrakeFrontL.localPosition = new Vector3(SCBrakeFrontL.localPosition.x, posYFrontL, SCBrakeFrontL.localPosition.z);
        SCTireFrontL.localRotation = rotXFrontL;
        SCBrakeFrontR.localRotation = rotYFrontL;
        SCBrakeFrontR.localPosition = new Vector3(SCBrakeFrontR.localPosition.x, posYFrontR, SCBrakeFrontR.localPosition.z);
        SCTireFrontR.localRotation = rotXFrontL;
        SCBrakeRearL1.localRotation = rotYRearL1;
        SCBrakeRearL1.localPosition = new Vector3(SCBrakeRearL1.localPosition.x, posYRearL1, SCBrakeRearL1.localPosition.z);
        SCTireRearL1.localRotation = rotXRearL1;
        SCBrakeRearR1.localRotation = rotYRearL1;
        SCBrakeRearR1.localPosition = new Vector3(SCBrakeRearR1.localPosition.x, posYRearR1, SCBrakeRearR1.localPosition.z);
        SCTireRearR1.localRotation = rotXRearL1;
        // Rear axle two reuses rear axle one's rotations and keeps its own heights.
        SCBrakeRearL2.localRotation = rotYRearL1;
        SCBrakeRearL2.localPosition = new Vector3(SCBrakeRearL2.localPosition.x, posYRearL2, SCBrakeRearL2.localPosition.z);
        SCTireRearL2.localRotation = rotXRearL1;
        SCBrakeRearR2.localRotation = rotYRearL1;
        SCBrakeRearR2.localPosition = new Vector3(SCBrakeRearR2.localPosition.x, posYRearR2, SCBrakeRearR2.localPosition.z);
        SCTireRearR2.localRotation = rotXRearL1;
    }

    /// <summary>
    /// Main runs after Awake and before Start and sets nview; the code above
    /// uses the networkView property instead.
    /// </summary>
    public virtual void Main()
    {
        // Caches this object's NetworkView in nview. The methods above call networkView and do not
        // use this field.
        nview = this.GetComponent(typeof(UnityEngine.NetworkView)) as UnityEngine.NetworkView;
    }
}
