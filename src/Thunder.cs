/*
 * Drives a repeating lightning effect. When enableTrueno is set, Trueno waits 30 s, flashes
 * truenoLight twice, then plays truenoSound. Whether or not it fires, it chains Invoke calls back
 * into itself: 1 s to StartThunders, then 10 s to RunTrueno. With the flag on, sounds repeat every
 * 42 s.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Thunder : MonoBehaviour {

	// Sound Stuff
	public AudioSource truenoSound;
	public Light truenoLight;

	public bool enableTrueno;

	void Start () {

		StartCoroutine(Trueno());
	}

	void StartThunders(){
		// Invoke looks methods up by their string name, so renaming RunTrueno or StartThunders
		// silently stops the loop.
		Invoke("RunTrueno",10);
		print("StartThunders");
	}

	private void RunTrueno(){
		StartCoroutine(Trueno());
	}

	IEnumerator Trueno() {
		print("Trueno");

		if(enableTrueno){
			yield return new WaitForSeconds(30);
			truenoLight.enabled=true;
			yield return new WaitForSeconds(0.2f);
			truenoLight.enabled=false;
			yield return new WaitForSeconds(0.3f);
			truenoLight.enabled=true;
			yield return new WaitForSeconds(0.3f);
			truenoLight.enabled=false;
			yield return new WaitForSeconds(0.2f);
			truenoSound.Play();
		}
		// This runs even when enableTrueno is false, so the loop keeps polling the flag every 11 s
		// and picks it up once it is set.
		Invoke("StartThunders",1);
		
	}

	void Main () {
		// Get components
		truenoSound = (AudioSource)GameObject.Find("TruenoSound").GetComponent(typeof(AudioSource));
		truenoLight = (Light)GameObject.Find("TruenoLight").GetComponent(typeof(Light));
	}
}
