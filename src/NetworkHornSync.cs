/*
 * Plays a three-part horn (start clip, loop, end clip) on remote copies of a vehicle, driven by
 * buffered RPCs from the owner.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NetworkHornSync : MonoBehaviour
{
    public AudioSource hornStart;
    public AudioSource hornLoop;
    public AudioSource hornEnd;
    public float delayStart;
    public float delayEnd;
    public NetworkView nview;
    /// <summary>
    /// Holds the latest horn state received, so a delayed EndHorn does not stop a loop that a newer
    /// StartHorn has begun.
    /// </summary>
    bool pressed;

    public NetworkHornSync()
    {
        // Default delays: the loop begins 0.2 s after the start clip and stops 0.3 s into the end
        // clip.
        delayStart = 0.2f;
        delayEnd = 0.3f;
    }

    public virtual void StartHornRPC()
    {
        // Only the latest horn command stays buffered for players who join later.
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("StartHorn", RPCMode.AllBuffered, new object[0]);
    }

    public virtual void EndHornRPC()
    {
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("EndHorn", RPCMode.AllBuffered, new object[0]);
    }

    [RPC]
    public virtual IEnumerator StartHorn()
    {
        if (!networkView.isMine)
        {
            pressed = true;
            hornStart.Play();
            yield return new WaitForEndOfFrame();
            hornStart.Stop();
            hornStart.Play();
            // The loop starts delayStart seconds after the start clip is retriggered.
            yield return new WaitForSeconds(delayStart);
            hornLoop.Play();
        }
    }

    [RPC]
    public virtual IEnumerator EndHorn()
    {
        if (!networkView.isMine)
        {
            pressed = false;
            hornEnd.Play();
            yield return new WaitForEndOfFrame();
            hornEnd.Stop();
            hornEnd.Play();
            // The loop keeps going until delayEnd (0.3 s by default) into the end clip, unless the
            // horn was pressed again meanwhile.
            yield return new WaitForSeconds(delayEnd);
            if (!pressed)
                hornLoop.Stop();
        }
    }

    public virtual void Main() => nview = GetComponent(typeof (NetworkView)) as NetworkView;
}
