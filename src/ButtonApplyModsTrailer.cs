/*
 * Handles the purchase of a trailer mod from the menu, with the money kept in PlayerPrefs under
 * "money". Main fills the scene references that OnPress and BuyMod dereference, so it has to run
 * before the first press. A press starts BuyMod. When the player can pay, BuyMod deducts the
 * price, stores the new balance and shows a message. ReOpenPanel then brings the mods panel back
 * and hides this button. When the player can't pay, BuyMod closes the panels, and ReOpenPanelMoney
 * later opens the money panel so its close button returns to the trailer mods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonApplyModsTrailer : MonoBehaviour
{
	[HideInInspector]
	public ModsManagerTrailerMenu modsManagerTrailerMenu;

	[HideInInspector]
	public MenuManager menuManager;

	[HideInInspector]
	public PanelsManager panelsManager;

	[HideInInspector]
	public AudioSource cashSound;

	public JobManager jobManager;

	public UILabel labelPrice;

	[HideInInspector]
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;

	public int price = 0;

	public bool pressed = false;

	/// <summary>
	/// The argument is a boxed bool. A true value, on press down, starts a purchase; a release only
	/// clears pressed.
	/// </summary>
	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			StartCoroutine_Auto(BuyMod());
		}
	}

	public virtual void Start()
	{
		// The label is set once here, so a price changed after Start is not shown.
		labelPrice.text = "$" + price.ToString();
	}

	public virtual void DisableButton()
	{
		gameObject.SetActive(false);
	}

	public virtual IEnumerator BuyMod()
	{
		// The balance is reloaded from PlayerPrefs before the check, so the stored value wins over
		// any in-memory copy.
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();
		// Equal money is enough: with money 300 and price 300, the purchase goes through and 0 is
		// stored.
		if (menuManager.money >= price)
		{
			StartCoroutine_Auto(modsManagerTrailerMenu.SavePPrefs());
			// For example, money 500 and price 120 leave 380, which is written back to "money"
			// further down.
			menuManager.money = menuManager.money - price;
			menuManager.RefreshData();
			if (menuManager.parseOn)
			{
				PlayerPrefs.SetInt("ParseSavePendiente", 1);
				PlayerPrefs.Save();
			}
			cashSound.Play();
			// ReOpenPanel waits 3.5 s, so the message opened next for 3 s is gone before the mods
			// panel returns.
			panelsManager.ClosePanel("All", 0f);
			StartCoroutine_Auto(ReOpenPanel());
			panelsManager.OpenPanel("PanelGenericText", 25, 3f, 0);
			PlayerPrefs.SetInt("money", menuManager.money);
			PlayerPrefs.Save();
			// The spotlight and the saved texture are applied one frame later, after the panel
			// changes above.
			yield return new WaitForEndOfFrame();
			jobManager.spotLightTrailer.SetActive(true);
			modsManagerTrailerMenu.GetSavedTex();
		}
		else
		{
			panelsManager.ClosePanel("All", 0f);
			// Both the "All" and "Trailers" panels are closed so the money panel opens on its own.
			panelsManager.ClosePanel("Trailers", 0f);
			StartCoroutine_Auto(ReOpenPanelMoney());
			panelsManager.OpenPanel("PanelGenericText", 26, 3f, 0);
		}
	}

	public virtual void IsMod()
	{
		gameObject.SetActive(true);
	}

	public virtual IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelModsTrailer", 0, 0f, 0);
		DisableButton();
	}

	public virtual IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		// The return target is set just before the money panel opens, so closing that panel leads
		// back to the trailer mods.
		buttonClosePanelMoneyMenu.returnTo = "trailerMods";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}

	public virtual void Main()
	{
		modsManagerTrailerMenu = ((ModsManagerTrailerMenu)GameObject.Find("LevelManager").GetComponent(typeof(ModsManagerTrailerMenu)));
		menuManager = ((MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager)));
		panelsManager = ((PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager)));
		cashSound = ((AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource)));
		jobManager = ((JobManager)GameObject.Find("LevelManager").GetComponent(typeof(JobManager)));
		labelPrice = ((UILabel)GameObject.Find("ButtonApplyModsTrailer").GetComponentInChildren(typeof(UILabel)));
		buttonClosePanelMoneyMenu = ((ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu)));
	}
}
