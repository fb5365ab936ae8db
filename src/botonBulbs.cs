/*
 * Opens the lights panel when pressed. It closes every other panel, opens PanelLights, returns the
 * menu camera to the main view, disables the apply button and dims the bulbs. Both branches on
 * menuManager.isInMission call the same method, so mission state does not change the outcome.
 */
using UnityEngine;

[System.Serializable]
public class botonBulbs : MonoBehaviour {

	private BulbsManager bulbsManager;
	private MenuManager menuManager;
	private PanelsManager panelsManager;
	private CamaraManagerMenu camaraManagerMenu;
	[HideInInspector]public ButtonApplyBulbs buttonApplyBulbs;

	public bool pressed;

	void OnPress (object isPressed) {
		pressed = (bool)isPressed;

		// Releases only update pressed; the panel opens on the press itself.
		if((bool)isPressed){
			if(!menuManager.isInMission){
				OpenBulbsPanel();
			}else{
				OpenBulbsPanel();
			}
		}



	}

	void CantChange(){
		// system.show message can't change if truck is loaded.
		panelsManager.OpenPanel("PanelGenericText",15,3f,0);
		panelsManager.ClosePanel("PanelSelectTruck",3f);
		panelsManager.ClosePanel("PanelMenu",3f);
	}

	/// <summary>
	/// ButtonApplyBulbs is disabled here, so a fresh panel starts with apply unavailable.
	/// </summary>
	void OpenBulbsPanel(){
		panelsManager.ClosePanel("All",3);
		panelsManager.OpenPanel("PanelLights",0,0,0);

		camaraManagerMenu.BackToMainMenu();

		buttonApplyBulbs.DisableButton();
		bulbsManager.DimmLights();
	}

	void Main () {

		bulbsManager = (BulbsManager)GameObject.Find("LevelManager").GetComponent(typeof(BulbsManager));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		camaraManagerMenu = (CamaraManagerMenu)GameObject.Find("CameraButton").GetComponent(typeof(CamaraManagerMenu));

		buttonApplyBulbs = (ButtonApplyBulbs)GameObject.Find("ButtonApplyLights").GetComponent(typeof(ButtonApplyBulbs));
	}
}
