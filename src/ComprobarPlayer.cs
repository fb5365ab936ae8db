/*
 * Placeholder component whose Start, Update and Main methods all have empty bodies.
 */
using System;
using UnityEngine;

[Serializable]
public class ComprobarPlayer : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
