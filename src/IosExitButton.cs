/*
 * Main finds the three buttons by object name, and Start switches on the quit button's collider
 * and the sprite beneath it. Start reads botonQuit, so that field must be set before Start runs.
 */
using System;
using UnityEngine;

[Serializable]
public class IosExitButton : MonoBehaviour
{
	public GameObject botonQuit;
	public UIAnchor botonCredits;
	public GameObject botonRestore;	

	public virtual void  Start (){
		((BoxCollider) this.botonQuit.GetComponent(typeof(BoxCollider))).enabled = true;
		((UISprite) this.botonQuit.GetComponentInChildren(typeof(UISprite))).enabled = true;
	}
	
	public virtual void  Main(){
		this.botonQuit = GameObject.Find("ButtonQuit");
		botonCredits= (UIAnchor) GameObject.Find("ButtonCredits").GetComponent(typeof(UIAnchor));
		botonRestore= GameObject.Find("ButtonRestore");
	}
}
