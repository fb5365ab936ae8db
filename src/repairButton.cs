/*
 * Repairs the selected truck from the menu for money stored in PlayerPrefs. On press it reloads
 * the balance, waits for the end of the frame, then picks one of three outcomes: repair, not
 * enough money, or already at full health. Each outcome closes the menu panels and shows a generic
 * text message before a delayed coroutine reopens a follow-up panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class repairButton : MonoBehaviour
{
	public MenuManager menuManager;
	public TruckSelection truckSelection;
	public PanelsManager panelsManager;
	public AudioSource cashSound;
	public bool pressed;
	
	public repairButton()
	{
	}
	
	public virtual IEnumerator OnPress(object isPressed)
	{
		this.pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// The stored balance overrides the in-memory one, so the cost check uses the saved
			// amount.
			menuManager.money = PlayerPrefs.GetInt("money");
			menuManager.RefreshData();
			yield return new WaitForEndOfFrame();
			// The health check is the outer one, so a truck at full health gets message 29 even
			// when money is short.
			if (menuManager.healthCurrent < 100)
			if (menuManager.money >= menuManager.repairCost)
			{
				this.StartCoroutine_Auto(menuManager.Anticheat());
				// Example: money 500, repairCost 200 and health 60 give money 300 and health 100,
				// both written and saved at once.
				menuManager.money = menuManager.money - menuManager.repairCost;
				menuManager.healthCurrent = 100;
				menuManager.healthSelected = 100;
				PlayerPrefs.SetInt("money", menuManager.money);
				PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", truckSelection.currentTruck), 100);
				PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", truckSelection.currentTruck), 100);
				PlayerPrefs.Save();
				// The reopen coroutine is started before the closes, but it waits 3.5 s first, so
				// the closes land before Trucks and PanelMenu open again.
				this.StartCoroutine_Auto(this.ReOpenPanel());
				panelsManager.ClosePanel("All", (((float)0)));
				panelsManager.ClosePanel("Trucks", (((float)0)));
				panelsManager.OpenPanel("PanelGenericText", 27, (((float)3)), 0);
				menuManager.RefreshData();
				if (menuManager.parseOn)
				{
					// Marks the new state as pending for a later Parse save.
					PlayerPrefs.SetInt("ParseSavePendiente", 1);
					PlayerPrefs.Save();
				}
				cashSound.Play();
			}
			else
			{
				panelsManager.ClosePanel("All", (((float)0)));
				panelsManager.ClosePanel("Trucks", (((float)0)));
				this.StartCoroutine_Auto(this.ReOpenPanelMoney());
				panelsManager.OpenPanel("PanelGenericText", 28, (((float)3)), 0);
			}
			else
			{
				this.StartCoroutine_Auto(this.ReOpenPanel());
				panelsManager.ClosePanel("All", (((float)0)));
				panelsManager.ClosePanel("Trucks", (((float)0)));
				panelsManager.OpenPanel("PanelGenericText", 29, (((float)3)), 0);
			}
		}
	}
	
	public virtual IEnumerator ReOpenPanelMoney()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("PanelMoney", 0, (((float)0)), 0);
	}
	
	public virtual IEnumerator ReOpenPanel()
	{
		yield return new WaitForSeconds(3.5f);
		panelsManager.OpenPanel("Trucks", 0, (((float)0)), 0);
		panelsManager.OpenPanel("PanelMenu", 0, (((float)0)), 0);
	}
	
	public virtual void Main()
	{
		menuManager = ((MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager)));
		truckSelection = ((TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection)));
		panelsManager = ((PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager)));
		cashSound = ((AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource)));

	}

}
