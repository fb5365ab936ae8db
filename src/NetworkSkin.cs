/*
 * On the owning peer, Awake reads the chosen truck index from PlayerPrefs. When that truck's saved
 * texture name differs from the default, it broadcasts a buffered SendSkin RPC. origTex keeps
 * bodyMat's starting texture.
 */
using System;
using UnityEngine;

[Serializable]
public class NetworkSkin : MonoBehaviour
{
	public NetworkView nview;

	public GameObject gO;

	public Material bodyMat;

	public Texture2D origTex;

	public NetworkSkin()
	{
	}

	public virtual void Awake()
	{
		nview = (NetworkView)GetComponent(typeof(NetworkView));
		origTex = (Texture2D)this.bodyMat.mainTexture;
		if (base.networkView.isMine)
		{
			CheckForSkin();
		}
	}

	public virtual void CheckForSkin()
	{
		int truckIndex = PlayerPrefs.GetInt("truck");
		if (PlayerPrefs.GetString("Truck" + truckIndex + "Tex") != "GTS Default Texture")
		{
			SendSkinRPC();
		}
	}

	public virtual void SendSkinRPC()
	{
		// Clearing first leaves only this call buffered for peers that join later.
		Network.RemoveRPCs(this.nview.viewID);
		base.networkView.RPC("SendSkin", RPCMode.AllBuffered);
	}

	[RPC]
	public virtual void SendSkin()
	{
	}

	public virtual void Main()
	{
	}
}
