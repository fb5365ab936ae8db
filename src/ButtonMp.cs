/*
 * Opens multiplayer from the menu. If no truck is selected (-1), it shows a text panel for 5.5 s
 * and then restores the menu, selection and truck panels. Otherwise it may request an ad and then
 * refreshes the server list. The handler yields, so it only waits when it runs as a coroutine.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonMp : MonoBehaviour
{
	private NetworkManager networkManager;

	private MenuManager menuManager;

	private PanelsManager panelsManager;

	private DriversManager driversManager;

	private TruckSelection truckSelection;

	public bool pressed;

	public IEnumerator OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			if (truckSelection.selectedTruck == -1)
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.ClosePanel("Trucks", 0f);
				panelsManager.OpenPanel("PanelGenericText", 50, 5f, 0);
				yield return new WaitForSeconds(5.5f);
				panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
				panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else
			{
				// The ad is requested only if all three hold: "freeAds" is not 1, ads are enabled,
				// and "MpAdWatched" is 0.
				if (PlayerPrefs.GetInt("freeAds") != 1 && menuManager.unityAdsEnabled && PlayerPrefs.GetInt("MpAdWatched") == 0)
				{
					GameObject.Find("LevelManager").SendMessage("LauchMultiPlayerAd");
				}
				// The short delay comes between the ad request and the server refresh, which is
				// followed by closing the trucks panel.
				yield return new WaitForSeconds(0.2f);
				StartCoroutine_Auto(networkManager.RefreshMasterServer());
				panelsManager.ClosePanel("Trucks", 0f);
			}
		}
	}

	public void Main()
	{
		networkManager = (NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager));
		menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
		driversManager = (DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
	}
}
