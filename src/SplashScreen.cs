/*
 * Loads the pruebaterreno3ds scene as soon as Start runs.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class SplashScreen : UnityEngine.MonoBehaviour
{
	public SplashScreen()
	{
	}

	public virtual void Start()
	{
		Application.LoadLevel("pruebaterreno3ds");
	}

	public virtual void Main()
	{
	}
}
