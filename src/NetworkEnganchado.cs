/*
 * Shares a hooked or unhooked state across peers as buffered RPCs that call Hook or UnHook on
 * lightsControlNetwork.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkEnganchado : MonoBehaviour
{
    public LightsControlNetwork lightsControlNetwork;
    public NetworkView nview;

    public virtual void HookedRPC()
    {
        // Buffered RPCs for this view are dropped first, so a player who joins later replays only
        // the newest state.
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("Hooked", RPCMode.AllBuffered, new object[0]);
    }

    public virtual void NotHookedRPC()
    {
        Network.RemoveRPCs(nview.viewID);
        networkView.RPC("NotHooked", RPCMode.AllBuffered, new object[0]);
    }

    [RPC]
    public virtual void Hooked() => lightsControlNetwork.Hook();

    [RPC]
    public virtual void NotHooked() => lightsControlNetwork.UnHook();

    public virtual void Main() => nview = GetComponent(typeof (NetworkView)) as NetworkView;
}
