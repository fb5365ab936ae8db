/*
 * Runs the brake assist purchase button. A press reloads the stored balance and then checks
 * brakeAssistManager.isBrakeAssist. If brake assist is off it installs it, and if on it uninstalls
 * it, charging price in both cases. On success the button deducts and saves the balance, plays the
 * cash sound and shows a generic text panel, then after 3.5 seconds reopens the brake assist panel
 * and hides itself. When the balance is short it shows a different text panel and later opens the
 * money panel. Main fills the hidden references by looking up scene objects by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
using Boo.Lang.Runtime;

[Serializable]
public class ButtonApplyBrakeAssist : MonoBehaviour
{
	[HideInInspector]
	public BrakeAssistManager brakeAssistManager;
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
	
	/// <summary>
	/// Only the press-down call (true) starts a purchase, so the matching release call updates
	/// pressed but never charges twice.
	/// </summary>
	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed)) BuyBrakeAssist();
	}
	
	public virtual void Start()
	{
		// The price is an integer prefixed with a dollar sign, so a price of 500 shows "$500".
		labelPrice.text = "$" + price.ToString();
	}
	
	public virtual void DisableButton()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void BuyBrakeAssist()
	{
		// The balance is reloaded from PlayerPrefs before the comparison, so the check uses the
		// saved value and not whatever menuManager last held.
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();
		if (!(brakeAssistManager.isBrakeAssist))
		{
			// Equality counts as affordable: a balance of 500 with price 500 succeeds and leaves
			// 0.
			if (menuManager.money >= price)
			{
				StartCoroutine(brakeAssistManager.BuyBrakeAssist());
				StartCoroutine(menuManager.Anticheat());
				menuManager.money = (menuManager.money - price);
				menuManager.RefreshData();
				if (menuManager.parseOn)
				{
					PlayerPrefs.SetInt("ParseSavePendiente", 1);
					PlayerPrefs.Save();
				}
				cashSound.Play();
				// Everything is closed before the text panel opens, and ReOpenPanel is started
				// here so its 3.5 second wait begins together with the message.
				panelsManager.ClosePanel("All", 0f);
				StartCoroutine(ReOpenPanel());
				panelsManager.OpenPanel("PanelGenericText", 20, 3f, 0);
				// The reduced balance is written back only after the in-memory value and display
				// are updated, keeping both in step.
				PlayerPrefs.SetInt("money", menuManager.money);
				PlayerPrefs.Save();
				return;
			}
			else
			{
				// Both "All" and "Trucks" are closed before the shortfall message, unlike the
				// success path, which closes only "All".
				panelsManager.ClosePanel("All", 0f);
				panelsManager.ClosePanel("Trucks", 0f);
				StartCoroutine(ReOpenPanelMoney());
				panelsManager.OpenPanel("PanelGenericText", 21, 3f, 0);
				return;
			}
		}
		else
		{
			// Uninstalling follows the same affordability check and charge as buying, with its own
			// message number.
			if (menuManager.money >= price)
			{
				StartCoroutine(brakeAssistManager.UninstallBrakeAssist());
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
				panelsManager.OpenPanel("PanelGenericText", 22, 3f, 0);
				PlayerPrefs.SetInt("money", menuManager.money);
				PlayerPrefs.Save();
				return;
			}
			else
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.ClosePanel("Trucks", 0f);
				StartCoroutine(ReOpenPanelMoney());
				panelsManager.OpenPanel("PanelGenericText", 23, 3f, 0);
				return;
			}
		}
	}
	
	public virtual void IsMod()
	{
		gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Because DisableButton runs after the panel reopens, the button stays inactive until IsMod
	/// activates it again.
	/// </summary>
	public virtual IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelBrakeAssist", 0, 0f, 0);
		DisableButton();
	}
	
	public virtual IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		// The return target is set on the money panel's close button before that panel opens.
		buttonClosePanelMoneyMenu.returnTo = "brakeAssist";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}
	
	public virtual void Main()
	{
		// Each lookup uses GameObject.Find, which returns null when no active object has that
		// name, so a missing object makes the GetComponent call throw.
		brakeAssistManager = (BrakeAssistManager) GameObject.Find("LevelManager").GetComponent(typeof(BrakeAssistManager));
		menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		cashSound = (AudioSource) GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		labelPrice = (UILabel) GameObject.Find("ButtonApplyBrakeAssist").GetComponentInChildren(typeof(UILabel));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu) GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}
}
