/*
 * Placeholder component whose only method, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class CheckSecureProjectors : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
