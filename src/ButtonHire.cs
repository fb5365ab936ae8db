/*
 * Runs the hire-driver button. A press reloads the saved money, then checks fuel, health, license
 * and money in that order. The first failing check starts its refusal; if all pass, Hire runs.
 * Hire charges 1500, stores the driver against the current truck in PlayerPrefs, refreshes the
 * driver and truck views and then plays a timed sequence of panels. Each refusal closes every
 * panel, shows a generic text panel and reopens a follow-up panel after a delay. Main fills the
 * manager references that OnPress and Hire use, so it has to run before the first press.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonHire : MonoBehaviour
{
	private PanelsManager panelsManager;

	[HideInInspector]
	public MenuManager menuManager;

	[HideInInspector]
	public JobManager jobManager;

	[HideInInspector]
	public DriversManager driversManager;

	[HideInInspector]
	public TruckSelection truckSelection;

	[HideInInspector]
	public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;

	[HideInInspector]
	public AudioSource cashSound;

	public bool licenseOk;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (!RuntimeServices.ToBool(isPressed))
		{
			return;
		}
		// Money is read again from PlayerPrefs so the 1500 check below uses the saved value rather
		// than the field's earlier value.
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.RefreshData();
		// Only the first failing condition is reported: with no fuel and too little money, only
		// the fuel refusal appears.
		if (menuManager.fuelCurrent <= 0)
		{
			StartCoroutine_Auto(CantHireFuel());
		}
		else if (menuManager.healthCurrent <= 0)
		{
			StartCoroutine_Auto(CantHireHealth());
		}
		else if (!licenseOk)
		{
			StartCoroutine_Auto(CantHireLicense());
		}
		else if (menuManager.money < 1500)
		{
			// Unlike the other refusals this is a plain method, because its delayed step runs in
			// its own coroutine.
			CantHireMoney();
		}
		else
		{
			StartCoroutine_Auto(Hire());
		}
	}

	public IEnumerator Hire()
	{
		driversManager.DisableButtonHire();
		cashSound.Play();
		StartCoroutine_Auto(menuManager.Anticheat());
		// Example: 2000 money drops to 500 here and is saved at once below.
		menuManager.money -= 1500;
		PlayerPrefs.SetInt("money", menuManager.money);
		// Both keys are built from the selected driver slot. Slot 2 gives "driver2", which holds
		// the current truck index, and "drv2status", which is reset to 0.
		PlayerPrefs.SetInt("driver" + driversManager.drvSelected, truckSelection.currentTruck);
		PlayerPrefs.SetInt("drv" + driversManager.drvSelected + "status", 0);
		PlayerPrefs.Save();
		menuManager.RefreshData();
		driversManager.DisableSelections();
		driversManager.GetPPrefs();
		driversManager.SetMainPic(truckSelection.currentTruck);
		// If the truck just hired for is the player's own selected truck, the selection is cleared
		// to -1 and that -1 is saved under "truck".
		if (truckSelection.currentTruck == truckSelection.selectedTruck)
		{
			truckSelection.selectedTruck = -1;
			StartCoroutine_Auto(truckSelection.SetTruck());
			PlayerPrefs.SetInt("truck", truckSelection.selectedTruck);
			PlayerPrefs.Save();
		}
		yield return new WaitForSeconds(0.2f);
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trucks", 5.5f);
		panelsManager.OpenPanel("PanelGenericText", 33, 5f, 0);
		// Waits half a second longer than the 5 passed to OpenPanel before the truck menus are
		// reopened.
		yield return new WaitForSeconds(5.5f);
		panelsManager.OpenPanel("Trucks", 0, 0f, 0);
		panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
		panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
		StartCoroutine_Auto(jobManager.Sorteo());
	}

	public void CantHireMoney()
	{
		panelsManager.ClosePanel("All", 0f);
		StartCoroutine_Auto(ReOpenPanelMoney());
		panelsManager.OpenPanel("PanelGenericText", 34, 3f, 0);
	}

	public IEnumerator CantHireLicense()
	{
		panelsManager.ClosePanel("All", 0f);
		panelsManager.OpenPanel("PanelGenericText", 36, 5f, 0);
		yield return new WaitForSeconds(5.5f);
		panelsManager.OpenPanel("PanelDrivers", 0, 0f, 0);
	}

	public IEnumerator ReOpenPanelMoney()
	{
		// Waits 3.5 s, half a second longer than the 3 that CantHireMoney passes to OpenPanel, and
		// sets returnTo on the close button before the money panel opens.
		yield return new WaitForSeconds(3.5f);
		buttonClosePanelMoneyMenu.returnTo = "driver";
		panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
	}

	public IEnumerator CantHireHealth()
	{
		panelsManager.ClosePanel("All", 0f);
		panelsManager.OpenPanel("PanelGenericText", 43, 5f, 0);
		yield return new WaitForSeconds(5.5f);
		panelsManager.OpenPanel("PanelDrivers", 0, 0f, 0);
	}

	public IEnumerator CantHireFuel()
	{
		panelsManager.ClosePanel("All", 0f);
		panelsManager.OpenPanel("PanelGenericText", 44, 5f, 0);
		yield return new WaitForSeconds(5.5f);
		panelsManager.OpenPanel("PanelDrivers", 0, 0f, 0);
	}

	public void Main()
	{
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		jobManager = (JobManager)GameObject.Find("LevelManager").GetComponent(typeof(JobManager));
		driversManager = (DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
		buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
		cashSound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
	}
}
