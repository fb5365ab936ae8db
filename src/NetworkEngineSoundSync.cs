/*
 * Mirrors the pitch and volume of four engine AudioSources from the owning peer to everyone else
 * through OnSerializeNetworkView. Start removes the component when not connected. On remote copies
 * Start makes sure all four sources are playing, so the streamed values change something that can
 * be heard.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkEngineSoundSync : MonoBehaviour
{
    public AudioSource audioSource1;
    public AudioSource audioSource2;
    public AudioSource audioSource3;
    public AudioSource audioSource4;
    /// <summary>
    /// The eight pitch and volume fields act as buffers for the by-ref Serialize calls and hold the
    /// last values sent or received.
    /// </summary>
    public float pitch1;
    public float volume1;
    public float pitch2;
    public float volume2;
    public float pitch3;
    public float volume3;
    public float pitch4;
    public float volume4;

    public virtual void Start()
    {
        // With no live connection the component removes itself, so no serialization runs offline.
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
            Destroy(this);
        else if (!networkView.isMine)
        {
            if(!audioSource1.isPlaying)
                audioSource1.Play();

            if(!audioSource2.isPlaying)
                audioSource2.Play();
            
            if(!audioSource3.isPlaying)
                audioSource3.Play();
            
            if(!audioSource4.isPlaying)
                audioSource4.Play();
        }
    }

    public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info)
    {
        // The writer copies live source values into the fields before serializing them.
        if (stream.isWriting)
        {
            pitch1 = audioSource1.pitch;
            volume1 = audioSource1.volume;
            pitch2 = audioSource2.pitch;
            volume2 = audioSource2.volume;
            pitch3 = audioSource3.pitch;
            volume3 = audioSource3.volume;
            pitch4 = audioSource4.pitch;
            volume4 = audioSource4.volume;
            stream.Serialize(ref pitch1);
            stream.Serialize(ref volume1);
            stream.Serialize(ref pitch2);
            stream.Serialize(ref volume2);
            stream.Serialize(ref pitch3);
            stream.Serialize(ref volume3);
            stream.Serialize(ref pitch4);
            stream.Serialize(ref volume4);
        }
        else
        {
            // Reads must keep the exact write order of pitch then volume for sources 1 to 4, or
            // values land on the wrong source.
            stream.Serialize(ref pitch1);
            stream.Serialize(ref volume1);
            stream.Serialize(ref pitch2);
            stream.Serialize(ref volume2);
            stream.Serialize(ref pitch3);
            stream.Serialize(ref volume3);
            stream.Serialize(ref pitch4);
            stream.Serialize(ref volume4);
            audioSource1.pitch = pitch1;
            audioSource1.volume = volume1;
            audioSource2.pitch = pitch2;
            audioSource2.volume = volume2;
            audioSource3.pitch = pitch3;
            audioSource3.volume = volume3;
            audioSource4.pitch = pitch4;
            audioSource4.volume = volume4;
        }
    }

    public virtual void Main()
    {
    }
}
