/*
 * Menu counterpart of BotonCloseAndOpenPanel. On a true press it closes each panel in closePanels,
 * then opens each panel in openPanels through the menu PanelsManager. Zero is passed for every
 * extra argument.
 */
using UnityEngine;

[System.Serializable]
public class BotonCloseAndOpenPanelsMenu : MonoBehaviour {
	
	private PanelsManager panelsManager;
	public bool pressed = false;
	
	public string[] openPanels;
	public string[] closePanels;
	
	void OnPress (object isPressed) {
		pressed = (bool) isPressed;
		if(pressed)
		{
			foreach(string closePanel in closePanels)
			{
				panelsManager.ClosePanel(closePanel,0);
			}
			
			foreach(string openPanel in openPanels)
			{
				panelsManager.OpenPanel(openPanel,0,0,0);
			}
		}
	}
	
	void Main () {
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
	}

}
