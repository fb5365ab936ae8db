/*
 * On network instantiation, removes this component from every copy that the local peer does not
 * own.
 */
using UnityEngine;

[System.Serializable]
public class SecureNafta : MonoBehaviour
{
    public void OnNetworkInstantiate(NetworkMessageInfo info)
    {
        if (!GetComponent<NetworkView>().isMine)
            Destroy(this);
    }

    public void Main()
    {

    }
}
