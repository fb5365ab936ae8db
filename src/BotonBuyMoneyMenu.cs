/*
 * Credits a configured amount of money from the menu. A true press adds moneyToBuy to
 * MenuManager's money and refreshes the menu. It asks the LevelManager object to save the money
 * when parseOn is set, plays the cash sound and writes the total to PlayerPrefs. After one second
 * it passes the same press value to the close button's OnPress.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonBuyMoneyMenu : MonoBehaviour {


	private MenuManager menuManager;
	private PanelsManager panelsManager;
	public AudioSource registerSound = null;
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;
	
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
			menuManager.money = menuManager.money + moneyToBuy;
			menuManager.RefreshData();
			// SendMessage calls SaveMoney by name on components of the LevelManager object, and
			// only when parseOn is set.
			if(menuManager.parseOn)GameObject.Find("LevelManager").SendMessage("SaveMoney");
			registerSound.Play();
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
			
			yield return new WaitForSeconds(1);
		
			// isPressed is true on this path, so the close button receives a press.
			buttonClosePanelMoneyMenu.OnPress(isPressed);
			
		}
	}
	
	void Main () {
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		registerSound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}

}
