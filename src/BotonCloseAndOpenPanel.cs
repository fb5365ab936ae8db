/*
 * On each true press, closes every panel named in closePanels and then opens every panel in
 * openPanels. Both go through the in-game panels manager on the LevelManager object, and closing
 * always runs before opening.
 */
using UnityEngine;

[System.Serializable]
public class BotonCloseAndOpenPanel : MonoBehaviour {
	
	private PanelsManagerInGame panelsManagerInGame;
	public bool pressed = false;
	
	public string[] openPanels;
	public string[] closePanels;
	
	void OnPress (object isPressed) {
		pressed = (bool) isPressed;
		if(pressed)
		{
			foreach(string closePanel in closePanels)
			{
				panelsManagerInGame.ClosePanel(closePanel);
			}
			
			foreach(string openPanel in openPanels)
			{
				panelsManagerInGame.OpenPanel(openPanel,0,0);
			}
		}
	}
	
	void Main () {
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
	}

}
