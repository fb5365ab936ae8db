/*
 * Clicking this object plays a click sound, starts the LevelManager fade-out and loads the
 * "selectCar" scene six seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonMainMenu3D : MonoBehaviour {
	
	public AudioSource soundClick; 
	public FadePanel fadePanel;

	/// <summary>
	/// Each mouse release over the object's collider starts its own Delay coroutine.
	/// </summary>
	void OnMouseUp() {

		soundClick.Play();
		fadePanel.fadeOut = true;
		StartCoroutine(Delay());

	}

	public IEnumerator Delay(){
		
		/* Delay for fadeOut and Click sound */
		yield return new WaitForSeconds(6);
		/* Load Next Level */
		Application.LoadLevel("selectCar");
		
	}

	public void Main (){
	
		soundClick = (AudioSource)GetComponent(typeof (AudioSource));
		fadePanel = (FadePanel) GameObject.Find("LevelManager").GetComponent(typeof (FadePanel));
		
	}

}
