/*
 * Handles a press on a driver button for the selected truck. If that truck is on the active
 * mission, it shows a timed notice. Otherwise it opens the fire-driver panel when the truck has a
 * driver, and the hire panel when it has none. Main fetches all four managers from LevelManager,
 * and they must be set before any press.
 */
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class DriverButton : MonoBehaviour {
	private PanelsManager panelsManager;
	[HideInInspector]
	public DriversManager driversManager;
	[HideInInspector]
	public MenuManager menuManager;
	[HideInInspector]
	public TruckSelection truckSelection;
	public bool pressed;
	
	public DriverButton() {}
	public virtual void OnPress ( object isPressed ) {
		// Only a press acts; a release just clears pressed.
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (pressed)
		{
			if (menuManager.truckInMission == truckSelection.currentTruck)
			{
				StartCoroutine_Auto(CantHireTruckInJob());
			}
			else
			{
				// drvsTrucks is indexed by truck number, and -1 marks a driverless truck; for
				// example, -1 at index 2 leads to hiring.
				if (driversManager.drvsTrucks[truckSelection.currentTruck] != -1)
				{
					FireDriver();
				}
				else
				{
					HireDrivers();
				}
			}
		}
	}

	public virtual void HireDrivers () {
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trucks",0);
		panelsManager.OpenPanel("PanelDrivers",0,0,0);
	}
	
	public virtual void FireDriver () {
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trucks",0);
		panelsManager.OpenPanel("PanelFireDriver",0,0,0);
	}
	
	public virtual IEnumerator CantHireTruckInJob () {
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trucks",0);
		panelsManager.OpenPanel("PanelGenericText",42,4,0);
		// The notice stays up 4.5 seconds, and then the truck selection panels closed above are
		// reopened.
		yield return new WaitForSeconds(4.5f);
		panelsManager.OpenPanel("Trucks",0,0,0);
		panelsManager.OpenPanel("PanelMenu",0,0,0);
		panelsManager.OpenPanel("PanelSelectTruck",0,0,0);
	}
	
	public virtual void Main () {
		panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		driversManager = (DriversManager) GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
		menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		truckSelection = (TruckSelection) GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
	}
}
