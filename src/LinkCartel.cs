using UnityEngine;

[System.Serializable]
public class LinkCartel : MonoBehaviour {

	public PanelsManager panelsManager;
	
		public string appleLink;
		public string googleLink;
		public string wpLink;
	
	/// <summary>
	/// Clicking the billboard always opens the Google link; the Apple and wp links are held but
	/// never opened here.
	/// </summary>
	public virtual void OnMouseUp() {
		
			Application.OpenURL(googleLink);
	}
	
	public virtual void Main () {
		
		panelsManager = GameObject.Find("Main Camera").GetComponent<PanelsManager>();  //Carga el script del Manager de Paneles. No es necesario subir el script

	}
}
