/*
 * Buys a home for in-game money and marks it as owned in PlayerPrefs under the key in pprefName.
 * OnPress reloads the balance and either calls BuyHome or sends the player to the buy-money panel.
 * BuyHome deducts the price, saves the balance with a pending-save flag, destroys the linked
 * object and refreshes the toolbar. Main has to run first because every handler uses the
 * references it finds.
 */
using System;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonBuyHome : MonoBehaviour
{
	private PanelsManagerInGame panelsManagerInGame;

	private StatusManager statusManager;

	[HideInInspector]
	public ToolbarControl toolbarControl;

	private AudioSource registerCashSound;

	public int price = 0;

	public string pprefName;

	public GameObject destroyGO;

	private bool pressed = false;

	public virtual void Awake()
	{
		// On a multiplayer server instance the button removes itself, so nothing can be bought
		// there.
		if (MPServer.isServerMP)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
	}

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			statusManager.money = PlayerPrefs.GetInt("money");
			toolbarControl.Refresh();
			// The check uses >=, so money equal to price is enough, for example 1000 against 1000
			// leaves 0.
			if (statusManager.money >= price)
			{
				BuyHome();
			}
			else
			{
				CantBuyMoney();
			}
		}
	}

	public virtual void BuyHome()
	{
		registerCashSound.Play();
		StartCoroutine_Auto(statusManager.Anticheat());
		statusManager.money = statusManager.money - price;
		// Writing 1 under pprefName records the purchase. All keys are flushed together by the
		// Save call below.
		PlayerPrefs.SetInt(pprefName, 1);
		PlayerPrefs.SetInt("money", statusManager.money);
		PlayerPrefs.SetInt("ParseSavePendiente", 1);
		PlayerPrefs.Save();
		// The object in destroyGO is removed as soon as the purchase is done.
		UnityEngine.Object.Destroy(destroyGO);
		panelsManagerInGame.ClosePanel("PanelBuyHome");
		panelsManagerInGame.OpenPanel("PanelGenericText", 6, 5f);
		toolbarControl.Refresh();
	}

	public virtual void CantBuyMoney()
	{
		panelsManagerInGame.ClosePanel("PanelBuyHome");
		panelsManagerInGame.OpenPanelBuyMoney();
	}

	public virtual void Main()
	{
		panelsManagerInGame = ((PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame)));
		statusManager = ((StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager)));
		toolbarControl = ((ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl)));
		registerCashSound = ((AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource)));
	}
}
