/*
 * Picks a random clip from myAudioClip for the attached AudioSource at start. PlaySoundCrash plays
 * it, restarts it after one frame, and three seconds later picks a new clip if playback has
 * stopped.
 */
using System;
using System.Collections;

[Serializable]
public class SwitchCrashSound : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip[] myAudioClip;

    public virtual void Start()
    {
        audio.clip = myAudioClip[UnityEngine.Random.Range(0, myAudioClip.Length)];
    }

    public virtual IEnumerator PlaySoundCrash()
    {
        audio.Play();
        yield return new UnityEngine.WaitForEndOfFrame();
        audio.Stop();
        audio.Play();
        yield return new UnityEngine.WaitForSeconds(3);
        if (!audio.isPlaying) audio.clip = myAudioClip[UnityEngine.Random.Range(0, myAudioClip.Length)];
    }

    public virtual void Main()
    {
    }
}
