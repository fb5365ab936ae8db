/*
 * Enables the sibling Projector only on the multiplayer server; elsewhere the component removes
 * itself, leaving the projector as it was.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class TurnOnShadowMPServer : MonoBehaviour
{
	
	public TurnOnShadowMPServer()
	{
	}
	
	public virtual void Start()
	{
		if (MPServer.isServerMP)
		((Projector)this.GetComponent(typeof(Projector))).enabled = true;
		else
		UnityEngine.Object.Destroy(this);
	}
	
	public virtual void Main()
	{
	}

}
