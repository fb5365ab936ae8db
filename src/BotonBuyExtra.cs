/*
 * Handles a press on a buy button for either fuel or health, chosen by the extra string. When a
 * true press arrives while LevelManager's buyMoneyOn is set, it starts the matching coroutine.
 * Each coroutine resumes play, reopens the HUD and controls, raises a StatusManager value, marks
 * the player alive, refreshes the toolbar and saves the new value plus the multaGrua flag to
 * PlayerPrefs. After 0.2 seconds it closes the matching in-job panel. Main fills the private
 * references by finding scene objects by name, and the press handler relies on them being set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonBuyExtra : MonoBehaviour {

	private LevelManager levelManager;
	private StatusManager statusManager;
	private ToolbarControl toolbarControl;
	private PanelsManagerInGame panelsManagerInGame;
	private PauseManager pauseManager;
	private CarControl carControl;
	private TimeManager timeManager;
	public AudioSource registerSound = null;
	
	/// <summary>
	/// Selects the purchase; only "fuel" and "health" start a coroutine, and any other value just
	/// logs a message.
	/// </summary>
	public string extra;
	public bool pressed = false;
	
	void Start ()
	{
		if(extra == null)print ("extra item is null!!");
	}
	
	void OnPress(object isPressed) 
	{
		// The press message carries a bool, and a purchase needs a true value and buyMoneyOn
		// together.
		pressed = (bool) isPressed;
		if(pressed && levelManager.buyMoneyOn)
		{
			if(extra == "fuel")
				{
					StartCoroutine(BuyFuel());
				}
			else if(extra == "health")
				{
					StartCoroutine(BuyHealth());
				}
			else
				{
					print ("extra item is null!!");
				}
		}
	}
	

	
	IEnumerator BuyFuel()
	{
		StartCoroutine(pauseManager.UnPause());
		carControl.brakeInput = 0;
		panelsManagerInGame.OpenControls();
		panelsManagerInGame.OpenPanelHud();
		// Adds 300 fuel and saves it under a per-truck key: with currentTruck 2 the key is
		// "fuel2".
		statusManager.fuel = statusManager.fuel + 300;
		statusManager.isAlive = true;
		levelManager.timePlayerStart = true;
		toolbarControl.Refresh();
		PlayerPrefs.SetFloat("fuel"+statusManager.currentTruck, statusManager.fuel);
		PlayerPrefs.SetInt("multaGrua",1);
		PlayerPrefs.Save();
		
		// The panel closes 0.2 seconds after the state changes, on a later frame.
		yield return new WaitForSeconds(0.2f);
		
		panelsManagerInGame.ClosePanelInJobFuel();
	}
	
	/// <summary>
	/// Follows the same steps as BuyFuel, but adds 40 health, saves it as an int under "health"
	/// plus currentTruck, and does not call UnPause.
	/// </summary>
	IEnumerator BuyHealth()
	{
		
		carControl.brakeInput = 0;
		panelsManagerInGame.OpenControls();
		panelsManagerInGame.OpenPanelHud();
		statusManager.health = statusManager.health + 40;
		statusManager.isAlive = true;
		levelManager.timePlayerStart = true;
		toolbarControl.Refresh();
		PlayerPrefs.SetInt("health"+statusManager.currentTruck, statusManager.health);
		PlayerPrefs.SetInt("multaGrua",1);
		PlayerPrefs.Save();
		
		yield return new WaitForSeconds(0.2f);
		
		panelsManagerInGame.ClosePanelInJobHealth();
	}

	
	void Main () {
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		pauseManager = (PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		timeManager = (TimeManager)GameObject.Find("LevelManager").GetComponent(typeof(TimeManager));
		registerSound = (AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
	}
}
