/*
 * Sends the owner's nickname and player to the server. Start runs SendNickName only on the peer
 * that owns this view; after two seconds it calls SendNickNameRPC on the server, which stores both
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class NetworkNickName : MonoBehaviour
{
	public NetworkManager networkManager;

	public string nickName;

	public NetworkPlayer playerId;

	public NetworkNickName()
	{
	}

	public virtual void Start()
	{
		if (base.networkView.isMine)
		{
			StartCoroutine(SendNickName());
		}
	}

	public virtual IEnumerator SendNickName()
	{
		yield return new WaitForSeconds((float)2);
		// Both values are read from networkManager, so Main must have filled that reference before
		// the two-second wait ends.
		base.networkView.RPC("SendNickNameRPC", RPCMode.Server, this.networkManager.nickName, this.networkManager.playerId);
	}

	[RPC]
	public virtual void SendNickNameRPC(string nick, NetworkPlayer player)
	{
		nickName = nick;
		playerId = player;
	}

	public virtual void Main()
	{
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
	}
}
