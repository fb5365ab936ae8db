/*
 * Runs the purchase button for a fixed-price mod. A press starts BuyMod, which reloads the stored
 * balance and, if it covers price, saves through modsManagerMenu. The purchase then deducts and
 * stores the balance, plays the cash sound and shows a text message. After the end of the frame it
 * reloads saved textures, and 3.5 seconds later it reopens the mods panel and hides the button. A
 * short balance instead shows a message and opens the money panel with return target "mods".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
using Boo.Lang.Runtime;

[Serializable]
public class ButtonApplyMods : MonoBehaviour
{
	[HideInInspector]
	public ModsManagerMenu modsManagerMenu;
	[HideInInspector]
	public MenuManager menuManager;
	[HideInInspector]
	public PanelsManager panelsManager;
	[HideInInspector]
	public AudioSource cashSound;
	public UILabel labelPrice;
	[HideInInspector]
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;
	public int price;
	public bool pressed;
	
	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed)) StartCoroutine(BuyMod());
	}
	
	public virtual void Start()
	{
		labelPrice.text = "$" + price.ToString();
	}
	
	public virtual void DisableButton()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The affordability check includes equality, so a balance exactly equal to price is spent down
	/// to 0.
	/// </summary>
	public virtual IEnumerator BuyMod()
	{
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();
		if (menuManager.money >= price)
		{
			// SavePPrefs is started as a separate coroutine here, while the bulbs button calls its
			// manager's save directly.
			StartCoroutine(modsManagerMenu.SavePPrefs());
			StartCoroutine(menuManager.Anticheat());
			menuManager.money = (menuManager.money - price);
			menuManager.RefreshData();
			if (menuManager.parseOn)
			{
				PlayerPrefs.SetInt("ParseSavePendiente", 1);
				PlayerPrefs.Save();
			}
			cashSound.Play();
			panelsManager.ClosePanel("All", 0f);
			StartCoroutine(ReOpenPanel());
			panelsManager.OpenPanel("PanelGenericText", 11, 3f, 0);
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
			// Waiting until the end of the frame lets the frame finish before GetSavedTex reloads
			// the saved textures.
			yield return new WaitForEndOfFrame();
			modsManagerMenu.GetSavedTex();
		}
		else
		{
			panelsManager.ClosePanel("All", 0f);
			panelsManager.ClosePanel("Trucks", 0f);
			StartCoroutine(ReOpenPanelMoney());
			panelsManager.OpenPanel("PanelGenericText", 12, 3f, 0);
		}
	}
	
	/// <summary>
	/// IsMod reactivates the button after ReOpenPanel has hidden it.
	/// </summary>
	public virtual void IsMod()
	{
		gameObject.SetActive(true);
	}
	
	public virtual IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelMods", 0, 0f, 0);
		DisableButton();
	}
	
	public virtual IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		buttonClosePanelMoneyMenu.returnTo = "mods";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}
	
	/// <summary>
	/// Main finds all three managers on the object named "LevelManager", so they must share that
	/// object.
	/// </summary>
	public virtual void Main()
	{
		modsManagerMenu = (ModsManagerMenu) GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerMenu));
		menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		cashSound = (AudioSource) GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		labelPrice = (UILabel) GameObject.Find("ButtonApplyMods").GetComponentInChildren(typeof(UILabel));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu) GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}
}
