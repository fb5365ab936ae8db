/*
 * Toggles menu music, persisted as the integer PlayerPrefs key "music". Refresh turns that value
 * into the on/off string, shows the matching sprite, and plays or stops the loop. OnClick writes
 * and saves the opposite value, then calls Refresh.
 */
using UnityEngine;

[System.Serializable]
public class botonMusic : MonoBehaviour {

	public UISprite buttonMusicOff;
	public UISprite buttonMusicOn;
	public string music;
	public AudioSource catoLoop;

	void Start () {
		Refresh();
	}

	void Refresh () {

		// The key holds 1 for music on; 0, or no key, reads as off.
		music = PlayerPrefs.GetInt("music") == 1 ? "on" : "off";
		
		if(music=="on"){
			buttonMusicOn.enabled=true;
			buttonMusicOff.enabled=false;

			catoLoop.Play();
		}else if(music=="off"){
			buttonMusicOn.enabled=false;
			buttonMusicOff.enabled=true;

			catoLoop.Stop();
		}
	}
	
	/// <summary>
	/// If music somehow held neither "on" nor "off", clicks would do nothing; Refresh always sets
	/// one of the two.
	/// </summary>
	void OnClick () {
		if(music=="on"){
			PlayerPrefs.SetInt("music", 0);
			PlayerPrefs.Save();
			music="off";
			// Refresh re-reads the saved key, so the stored pref, not this assignment, decides the
			// final state.
			Refresh();
		}else if(music=="off"){
			PlayerPrefs.SetInt("music", 1);
			PlayerPrefs.Save();
			music="on";
			Refresh();
		}
	}

	void Main () {

		buttonMusicOff = (UISprite)GameObject.Find("musicOff").GetComponent(typeof(UISprite));
		buttonMusicOn = (UISprite)GameObject.Find("musicOn").GetComponent(typeof(UISprite));
		catoLoop = (AudioSource)GameObject.Find("CatoLoop").GetComponent(typeof(AudioSource));
	}
}
