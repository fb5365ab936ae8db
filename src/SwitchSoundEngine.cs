/*
 * Assigns one of four clips in myAudioClip to the attached AudioSource, picking the slot by
 * whether the LevelManager's CamaraManager reports "cam2" as current. Main must run first to fill
 * camaraManager, or Accel and SlowDown fail on a null reference.
 */
using System;
using UnityEngine;

[Serializable]
public class SwitchSoundEngine : MonoBehaviour
{
    public virtual void EngineInt()
    {
        // This only sets the clip; nothing here starts or restarts playback.
        audio.clip = myAudioClip[0];
    }

    public virtual void EngineExt()
    {
        audio.clip = myAudioClip[1];
    }

    public virtual void TurboSlowDownInt()
    {
        audio.clip = myAudioClip[2];
    }

    public virtual void TurboSlowDownExt()
    {
        audio.clip = myAudioClip[3];
    }

    private CamaraManager camaraManager;
    /// <summary>
    /// Needs at least four entries, or indices 2 and 3 throw.
    /// </summary>
    public AudioClip[] myAudioClip;

    public virtual void Accel()
    {
        if (camaraManager.currentCam == "cam2")
            EngineInt();
        else
            EngineExt();
    }

    public virtual void SlowDown()
    {
        if (camaraManager.currentCam == "cam2")
            TurboSlowDownInt();
        else
            TurboSlowDownExt();
    }

    public virtual void Main()
    {
        camaraManager =
            (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
    }
}
