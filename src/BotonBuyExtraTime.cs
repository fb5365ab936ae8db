/*
 * Buys extra delivery time. On a true press while LevelManager's buyMoneyOn is set, it resumes
 * play and reopens the controls and HUD panels. It then adds 240 to timePlayer, clears the
 * time-out flag, refreshes the toolbar and saves state. The out-of-time panel closes 0.2 seconds
 * later. Main looks up the shared managers by object name, and they must be set before a press.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonBuyExtraTime : MonoBehaviour {

	
	private LevelManager levelManager;
	private StatusManager statusManager;
	private ToolbarControl toolbarControl;
	private PanelsManagerInGame panelsManagerInGame;
	private PauseManager pauseManager;
	private CarControl carControl;

	public bool pressed = false;
	
	IEnumerator OnPress(object isPressed) 
	{
		pressed = (bool) isPressed;
		if(pressed && levelManager.buyMoneyOn)
		{
			StartCoroutine(pauseManager.UnPause());
			carControl.brakeInput = 0;
			panelsManagerInGame.OpenPanel("PanelControls",0,0);
			panelsManagerInGame.OpenPanel("PanelHud",0,0);
			// RestTime stores timePlayer divided by 60: a timePlayer of 300 becomes 540 after this
			// line and is saved as 9.
			levelManager.timePlayer = levelManager.timePlayer + 240;
			statusManager.isTimeOut = false;
			toolbarControl.Refresh();
			PlayerPrefs.SetFloat("RestTime", levelManager.timePlayer/60);
			PlayerPrefs.SetInt("lateDeliveryCharges",1);
			PlayerPrefs.Save();
			
			yield return new WaitForSeconds(0.2f);
		
			panelsManagerInGame.ClosePanel("PanelOutOfTime");
			
		}
	}
	
	void Main () {
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		pauseManager = (PauseManager)GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
	}
}
