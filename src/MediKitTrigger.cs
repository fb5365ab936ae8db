/*
 * Empty component whose only methods have no bodies.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class MediKitTrigger : MonoBehaviour
{
	public MediKitTrigger()
	{
	}
	public virtual void Main()
	{
	}
}
