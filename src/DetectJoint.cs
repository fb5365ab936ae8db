using System;
using UnityEngine;

/// <summary>
/// The hitch trigger on the truck. aptoEnganchar holds while the trailer's hitch collider
/// ("EngancheCollider") is inside it, which lets BotonEnganche hook or unhook. Once a job is over
/// StatusManager sets workCompleted and calls TriggerExit, so the delivered trailer cannot be
/// hooked again.
/// </summary>
[Serializable]
public class DetectJoint : MonoBehaviour
{
    public bool aptoEnganchar;
    public bool workCompleted;

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.name == "EngancheCollider" && !workCompleted)
            aptoEnganchar = true;
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.name == "EngancheCollider")
            TriggerExit();
    }

    public virtual void TriggerExit()
    {
        aptoEnganchar = false;
    }

    public virtual void Main()
    {
    }
}
