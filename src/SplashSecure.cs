/*
 * Defines a component whose Start, Update and Main bodies are all empty, so it does nothing of its
 * own.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class SplashSecure : UnityEngine.MonoBehaviour
{
	public SplashSecure()
	{
	}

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
