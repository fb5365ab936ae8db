/*
 * On press, plays a click and then the turbo or pente sound, chosen by PenteManager.isPente, and
 * shows the apply button; a release only updates pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class PenteTestSound : MonoBehaviour
{
	private PenteManager penteManager;

	private AudioSource penteSound;

	private AudioSource turboSound;

	private AudioSource clickSound;

	public bool pressed;

	public virtual void OnPress(object isPressed)
	{
		// The argument is cast to bool, so the caller must pass a boolean.
		this.pressed = (bool)isPressed;
		if ((bool)isPressed)
		{
			this.clickSound.Play();
			if (this.penteManager.isPente)
			{
				this.turboSound.Play();
			}
			else
			{
				this.penteSound.Play();
			}
			this.penteManager.buttonApplyTurbo.SetActive(true);
		}
	}

	public virtual void Main()
	{
		this.penteManager = (PenteManager)GameObject.Find("LevelManager").GetComponent(typeof(PenteManager));
		this.penteSound = (AudioSource)GameObject.Find("PenteSound").GetComponent(typeof(AudioSource));
		this.turboSound = (AudioSource)GameObject.Find("TurboSound").GetComponent(typeof(AudioSource));
		this.clickSound = (AudioSource)GameObject.Find("TypeWritter").GetComponent(typeof(AudioSource));
	}
}
