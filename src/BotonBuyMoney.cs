/*
 * Adds a configured amount of money on a press and shows that amount on its label at start. Each
 * true press also starts Timer, which runs while the button stays pressed and sets LevelManager's
 * buyMoneyOn after more than 10 seconds. A press credits moneyToBuy only while buyMoneyOn is set.
 * It then plays the register sound and saves the total. After 0.2 seconds it swaps the buy panel
 * for the HUD and controls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonBuyMoney : MonoBehaviour {
	
	private StatusManager statusManager;
	private LevelManager levelManager;
	private ToolbarControl toolbarControl;
	private PanelsManagerInGame panelsManagerInGame;

	public AudioSource registerSound = null;
	public UILabel labelBuy;
	public int moneyToBuy = 0;
	public bool pressed = false;
	
	void Start () {
		labelBuy.text = moneyToBuy.ToString();
	}
	
	IEnumerator OnPress(object isPressed) 
	{
		pressed = (bool) isPressed;
		if(pressed)
		{
			// Timer starts before the buyMoneyOn check, so a long press can itself turn purchases
			// on for later presses.
			StartCoroutine(Timer());
			
			if (levelManager.buyMoneyOn)
			{
				statusManager.money = statusManager.money + moneyToBuy;
				toolbarControl.Refresh();
				registerSound.Play();
				PlayerPrefs.SetInt("money", statusManager.money);
				PlayerPrefs.Save();
				
				yield return new WaitForSeconds(0.2f);
		
				panelsManagerInGame.ClosePanel("PanelBuyMoney");
				panelsManagerInGame.OpenPanel("PanelHud",0,0);
				panelsManagerInGame.OpenPanel("PanelControls",0,0);
			}
		}
	}
	
	IEnumerator Timer ()
	{
		float timer = 0;
		bool done = false;
			
		// pressed is shared with OnPress, so a false press message ends the loop, and the next
		// press counts from zero again.
		while (pressed && !done)
		{
			timer += Time.deltaTime;
			// Once the summed time passes 10 seconds, purchases are turned on and the loop exits
			// through done.
			if (timer > 10)
			{
				done = true;
				levelManager.buyMoneyOn = true;
			}
			yield return new WaitForFixedUpdate();
		}
	}
	
	void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		registerSound = (AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
	}
}
