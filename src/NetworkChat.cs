/*
 * Sends and shows chat lines and player join, leave, death and kick notices over a NetworkView,
 * and asks the map or the server camera manager to refresh. Main finds the NetworkManager,
 * MapSystem, ServerMPCamManager and chat input by scene object name. Main is the only place the
 * three manager fields are set, so it must run before any sender or RPC here is used. Every notice
 * goes through the SendChatRPC RPC to all peers. That RPC picks labels 0–2 on ordinary clients and
 * labels 3–5 when MPServer.isServerMP is set.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NetworkChat : MonoBehaviour
{
    /// <summary>
    /// Set only in Main; it supplies the local nickname used to prefix every outgoing line.
    /// </summary>
    private NetworkManager networkManager;
    private MapSystem mapManager;
    private ServerMPCamManager serverMPCamManager;
    public UIInput chatInput;
    public UIInput chatInputMPServer;
    public UILabel[] chatLabel;
    /// <summary>
    /// Seconds a message stays in each of its three label slots before moving on or clearing.
    /// </summary>
    public float delayFadeOut;

    public NetworkChat()
    {
    }

    public virtual void Start()
    {
        // The server-side input is looked up only when running as the multiplayer server, so
        // chatInputMPServer stays as assigned elsewhere otherwise.
        if (MPServer.isServerMP)
            chatInputMPServer = GameObject.Find("ChatMPServer").GetComponent(typeof (UIInput)) as UIInput;
        // Requires chatLabel to hold at least six labels, because both display paths of
        // SendChatRPC index up to 5.
        chatLabel[0].text = string.Empty;
        chatLabel[1].text = string.Empty;
        chatLabel[2].text = string.Empty;
        chatLabel[3].text = string.Empty;
        chatLabel[4].text = string.Empty;
        chatLabel[5].text = string.Empty;
    }

    public virtual void SendChat()
    {
        string str = null;
        // The line is built before the check, but nothing is sent when the input is exactly empty.
        // Whitespace-only input still passes and is sent.
        str = networkManager.nickName + ": " + chatInput.value;
        if (!(chatInput.value != string.Empty))
            return;
        // Sent with RPCMode.All so the sender shows its own line too, then the input is cleared.
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] {str});
        chatInput.value = string.Empty;
    }

    public virtual void SendChatMPServer()
    {
        string str = null;
        str = networkManager.nickName + ": " + chatInputMPServer.value;
        if (!(chatInputMPServer.value != string.Empty))
            return;
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] {str});
        chatInputMPServer.value = string.Empty;
    }

    public virtual IEnumerator PlayerJoined()
    {
        // Announces the join only after a 3 second wait, then asks every peer to zoom its map and
        // asks the server to refresh its player list.
        yield return new WaitForSeconds(3f);
        string text = null;
        text = networkManager.nickName + " has joined the game";
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] { text });
        networkView.RPC("ZoomMap", RPCMode.All, new object[0]);
        networkView.RPC("GetOtherPlayers", RPCMode.Server, new object[0]);
    }

    public virtual void PlayerLeft()
    {
        string text = null;
        text = networkManager.nickName + " has left the game";
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] { text });
        networkView.RPC("GetOtherPlayers", RPCMode.Server, new object[0]);
    }

    public virtual void PlayerDie()
    {
        string str = null;
        str = networkManager.nickName + " has destroy his truck";
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] {str});
        networkView.RPC("GetOtherPlayers", RPCMode.Server, new object[0]);
    }

    public virtual void PlayerKicked(string nickName)
    {
        string text = null;
        // Uses the passed nickName rather than the local one, since the kicked player is someone
        // else.
        text = nickName + " was kicked by admin";
        networkView.RPC("SendChatRPC", RPCMode.All, new object[1] { text });
        networkView.RPC("GetOtherPlayers", RPCMode.Server, new object[0]);
    }

    /// <summary>
    /// Each call runs as its own coroutine. The message moves down three labels, one step per
    /// delayFadeOut. For example, with delayFadeOut 2 it sits in slot 0 for 2 s, then slot 1 for 2
    /// s, then slot 2 for 2 s, and it is gone at 6 s. Overlapping messages share the same labels.
    /// </summary>
    [RPC]
    public virtual IEnumerator SendChatRPC(string message)
    {
        if (!MPServer.isServerMP)
        {
            chatLabel[0].text = message;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[1].text = chatLabel[0].text;
            chatLabel[0].text = string.Empty;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[2].text = chatLabel[1].text;
            chatLabel[1].text = string.Empty;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[2].text = string.Empty;
        }
        else
        {
            chatLabel[3].text = message;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[4].text = chatLabel[3].text;
            chatLabel[3].text = string.Empty;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[5].text = chatLabel[4].text;
            chatLabel[4].text = string.Empty;
            yield return new WaitForSeconds(delayFadeOut);
            chatLabel[5].text = string.Empty;
        }
    }

    [RPC]
    public virtual void ZoomMap()
    {
        // Only ordinary clients zoom their map; the multiplayer server skips this.
        if (MPServer.isServerMP)
            return;
        StartCoroutine_Auto(mapManager.SetZoom());
    }

    [RPC]
    public virtual void GetOtherPlayers()
    {
        // Only the multiplayer server refreshes its player cameras; clients ignore this RPC.
        if (!MPServer.isServerMP)
            return;
        StartCoroutine_Auto(serverMPCamManager.GetOtherPlayers());
    }

    public virtual void Main()
    {
        networkManager = GameObject.Find("NetworkManager").GetComponent(typeof (NetworkManager)) as NetworkManager;
        mapManager = GameObject.Find("MapSystem").GetComponent(typeof (MapSystem)) as MapSystem;
        serverMPCamManager = GameObject.Find("ServerMPCamManager").GetComponent(typeof (ServerMPCamManager)) as ServerMPCamManager;
        chatInput = GameObject.Find("ButtonChat").GetComponent(typeof (UIInput)) as UIInput;
    }
}
