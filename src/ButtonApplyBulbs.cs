/*
 * Runs the purchase button for bulb lights, priced by the parts selected through the front, reg
 * and cab flags. SetPrice totals the chosen parts into priceTot, shows it, and hides the button
 * when the total is zero or less. A press starts BuyMod, which reloads the stored balance and
 * charges priceTot if it is affordable. The same purchase also saves through bulbsManager and a
 * frame later reloads its textures and clears the selections. A short balance leads to the money
 * panel with return target "lights".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Parse;
using Boo.Lang.Runtime;

[Serializable]
public class ButtonApplyBulbs : MonoBehaviour
{
	/// <summary>
	/// Unlike the other references this one is private, so it is set only by Main.
	/// </summary>
	private BulbsManager bulbsManager;
	[HideInInspector]
	public MenuManager menuManager;
	[HideInInspector]
	public PanelsManager panelsManager;
	[HideInInspector]
	public AudioSource cashSound;
	public UILabel labelPrice;
	[HideInInspector]
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;
	public int priceFront;
	public int priceReg;
	public int priceCab;
	public int priceTot;
	public bool front;
	public bool reg;
	public bool cab;
	public bool pressed;
	
	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed)) StartCoroutine(BuyMod());
	}
	
	/// <summary>
	/// SetPrice has to run again whenever a flag changes. With front and cab set, priceFront 100
	/// and priceCab 250 give priceTot 350 and the label "$350".
	/// </summary>
	public virtual void SetPrice()
	{
		gameObject.SetActive(true);
		priceTot = 0;
		if (front) priceTot += priceFront;
		if (reg) priceTot += priceReg;
		if (cab) priceTot += priceCab;
		labelPrice.text = "$" + priceTot.ToString();
		// With no part selected the total stays 0 and the button is deactivated right after being
		// shown.
		if (priceTot <= 0) DisableButton();
	}
	
	public virtual void DisableButton()
	{
		gameObject.SetActive(false);
	}
	
	/// <summary>
	/// BuyMod is a coroutine so that it can wait for the end of the frame between saving and
	/// reloading textures.
	/// </summary>
	public virtual IEnumerator BuyMod()
	{
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();
		if (menuManager.money >= priceTot)
		{
			// The selection is saved before the money is deducted.
			bulbsManager.SavePPrefs();
			StartCoroutine(menuManager.Anticheat());
			menuManager.money = (menuManager.money - priceTot);
			menuManager.RefreshData();
			if (menuManager.parseOn)
			{
				PlayerPrefs.SetInt("ParseSavePendiente", 1);
				PlayerPrefs.Save();
			}
			cashSound.Play();
			panelsManager.ClosePanel("All", 0f);
			StartCoroutine(ReOpenPanel());
			panelsManager.OpenPanel("PanelGenericText", 13, 3f, 0);
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
			// After the frame ends, saved textures are reloaded and the flags are cleared.
			// priceTot keeps its old value until SetPrice runs again.
			yield return new WaitForEndOfFrame();
			bulbsManager.GetSavedTex();
			front = false;
			reg = false;
			cab = false;
		}
		else
		{
			panelsManager.ClosePanel("All", 0f);
			panelsManager.ClosePanel("Trucks", 0f);
			StartCoroutine(ReOpenPanelMoney());
			panelsManager.OpenPanel("PanelGenericText", 14, 30f, 0);
		}
	}
	
	public virtual IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelLights", 0, 0f, 0);
		DisableButton();
	}
	
	public virtual IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		// Tells the money panel's close button to come back to the lights panel.
		buttonClosePanelMoneyMenu.returnTo = "lights";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}
	
	public virtual void Main()
	{
		bulbsManager = (BulbsManager) GameObject.Find("LevelManager").GetComponent(typeof(BulbsManager));
		menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		cashSound = (AudioSource) GameObject.Find("Cash").GetComponent(typeof(AudioSource));
		labelPrice = (UILabel) GameObject.Find("ButtonApplyLights").GetComponentInChildren(typeof(UILabel));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu) GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
	}
}
