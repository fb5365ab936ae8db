/*
 * Settles a finished driver job for the selected truck: a press starts Collect, which loads the
 * truck's saved money, kilometres, fuel and health and shows them, then, a frame later, applies
 * the driver's reward, distance, fuel use and damage and writes it all back to PlayerPrefs. Keys
 * are built by appending the current driver or truck value to a fixed prefix. Main looks up the
 * three managers and the sound, and they must be set before any press.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CollectButton : MonoBehaviour
{
	[HideInInspector]
	public DriversManager driversManager;
	
	[HideInInspector]
	public MenuManager menuManager;
	
	[HideInInspector]
	public TruckSelection truckSelection;
	
	[HideInInspector]
	public AudioSource sound;
	
	public bool pressed;
	
	public virtual void OnPress(object isPressed)
	{
		// The handler runs on both press and release, and only a press starts a collection.
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (pressed)
		{
			StartCoroutine(Collect());
		}
	}
	
	public virtual IEnumerator Collect()
	{
		if (PlayerPrefs.HasKey(RuntimeServices.op_Addition("fuelCost", driversManager.drvCurrent)))
		{
			// The stored fuel cost is taken off the reward and its key is deleted, so it is
			// charged only once for this driver.
			driversManager.drvReward -= PlayerPrefs.GetInt(RuntimeServices.op_Addition("fuelCost", driversManager.drvCurrent));
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("fuelCost", driversManager.drvCurrent));
		}
		menuManager.money = PlayerPrefs.GetInt("money");
		menuManager.kmCurrent = (int)PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "km"));
		menuManager.fuelCurrent = PlayerPrefs.GetFloat(RuntimeServices.op_Addition("fuel", truckSelection.currentTruck));
		menuManager.healthCurrent = PlayerPrefs.GetInt(RuntimeServices.op_Addition("health", truckSelection.currentTruck));
		menuManager.RefreshData();
		// The freshly loaded values stay on screen for a frame before the job results change them.
		yield return new WaitForEndOfFrame();
		sound.Play();
		menuManager.money = menuManager.money + driversManager.drvReward;
		// Random.Range with int bounds excludes the upper one, so 10 to 49 extra km are added;
		// e.g. 1000 + 120 + 25 = 1145.
		menuManager.kmCurrent = menuManager.kmCurrent + driversManager.kms + UnityEngine.Random.Range(10, 50);
		menuManager.fuelCurrent = menuManager.fuelCurrent - driversManager.consume;
		// GetInt returns 0 when no damage was stored for this driver, so health is then unchanged.
		menuManager.healthCurrent = menuManager.healthCurrent - PlayerPrefs.GetInt(RuntimeServices.op_Addition("randomDamage", driversManager.drvCurrent));
		PlayerPrefs.SetInt("money", menuManager.money);
		// The km value is kept as an int in memory but stored as a float, so any fraction saved
		// earlier is dropped on load.
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "km"), menuManager.kmCurrent);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", truckSelection.currentTruck), menuManager.fuelCurrent);
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", truckSelection.currentTruck), menuManager.healthCurrent);
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("drv", driversManager.drvCurrent), "status"), 0);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("initJobTime", driversManager.drvCurrent));
		PlayerPrefs.Save();
		yield return new WaitForEndOfFrame();
		menuManager.RefreshData();
		driversManager.CheckDriverStatus(truckSelection.currentTruck);
	}
	
	public virtual void Main()
	{
		driversManager = (DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
		sound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
	}
}
