/*
 * Plays engine start and stop sounds on remote copies of a vehicle and sets
 * carSoundNetwork.engineOn there, driven by buffered RPCs that the owner sends.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NetworkEngineStart : MonoBehaviour
{
    public NetworkView nview;
    public AudioSource startEngine;
    public AudioSource stopEngine;
    public CarSoundNetwork carSoundNetwork;

    public NetworkEngineStart()
    {
    }

    public virtual void StartEngineRPC()
    {
        // Clears this view's buffered RPCs so that only the latest engine command is replayed to
        // players who join later.
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("StartEngine", RPCMode.AllBuffered, new object[0]);
    }

    public virtual void StartSoundOnlyRPC()
    {
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("StartSoundOnly", RPCMode.AllBuffered, new object[0]);
    }

    public virtual void StopEngineRPC()
    {
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("StopEngine", RPCMode.AllBuffered, new object[0]);
    }

    [RPC]
    public virtual IEnumerator StartEngine()
    {
        // The owner skips this; only remote copies play the sound. On those copies engineOn turns
        // true 0.4 s after the start sound begins.
        if (!networkView.isMine)
        {
            StartCoroutine_Auto(StartSound());
            yield return new WaitForSeconds(0.4f);
            carSoundNetwork.engineOn = true;
        }
    }

    [RPC]
    public virtual void StartSoundOnly()
    {
        if (!networkView.isMine)
            StartCoroutine_Auto(StartSound());
    }

    [RPC]
    public virtual void StopEngine()
    {
        // Unlike StartEngine, engineOn is cleared right away while the stop sound is still
        // starting.
        if (!networkView.isMine)
        {
            StartCoroutine_Auto(StopSound());
            carSoundNetwork.engineOn = false;
        }
    }

    /// <summary>
    /// Plays the clip, waits until the end of the frame, then stops it and plays it again from the
    /// start.
    /// </summary>
    public virtual IEnumerator StartSound()
    {
        startEngine.Play();
        yield return new WaitForEndOfFrame();
        startEngine.Stop();
        startEngine.Play();
    }

    public virtual IEnumerator StopSound()
    {
        stopEngine.Play();
        yield return new WaitForEndOfFrame();
        stopEngine.Stop();
        stopEngine.Play();
    }

    public virtual void Main() => nview = GetComponent(typeof (NetworkView)) as NetworkView;
}
