/*
 * Plays crashSound and logs "crash" on every collision this object receives. Main fills crashSound
 * from the same GameObject.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class SonidoCajas : UnityEngine.MonoBehaviour
{
	public AudioSource crashSound;

	public SonidoCajas()
	{
	}

	public virtual void OnColliderEnter()
	{
		crashSound.Play();
		print("crash");
	}

	private void OnCollisionEnter(Collision collision)
	{
		OnColliderEnter();
	}

	public virtual void Main()
	{
		crashSound = (AudioSource)GetComponent(typeof(AudioSource));
	}
}
