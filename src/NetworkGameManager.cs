/*
 * Removes a set of GameObjects depending on the network state when the scene object wakes, then
 * removes this component itself.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkGameManager : MonoBehaviour
{
    public GameObject[] goToDestroy;
    public GameObject[] goToDestroyNotMP;

    public virtual void Awake()
    {
        // Disconnected or still connecting counts as single-player and clears goToDestroyNotMP.
        // Any other peer type clears goToDestroy.
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
            DestroyGOsNotMP();
        else
            DestroyGOs();
    }

    public virtual void DestroyGOs()
    {
        foreach (GameObject o in goToDestroy)
            UnityEngine.Object.Destroy(o);

        UnityEngine.Object.Destroy(this);
    }

    public virtual void DestroyGOsNotMP()
    {
        foreach (GameObject o in goToDestroyNotMP)
            UnityEngine.Object.Destroy(o);

        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
