/*
 * Closes the money panel and returns to the screen named by returnTo, which purchase buttons set
 * before opening PanelMoney, such as "susp" or "turbo". Every case first closes all panels, then
 * opens the matching screen, plus Trucks or Trailers where that screen shows a vehicle.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ButtonClosePanelMoneyMenu : MonoBehaviour {
	private PanelsManager panelsManager;
	/// <summary>
	/// Compared exactly against the names below; an unset or unknown value opens the same screens
	/// as "buyTruck".
	/// </summary>
	public string returnTo;
	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// Closing "All" first in each branch leaves only the panels opened right after it.
		if (RuntimeServices.ToBool(isPressed))
		{
			if (returnTo == "trailerMods")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelModsTrailer", 0, 0f, 0);
				panelsManager.OpenPanel("Trailers", 0, 0f, 0);
			}
			else if (returnTo == "mods")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelMods", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "lights")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelLights", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "susp")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelSusp", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "turbo")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelTurbo", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "brakeAssist")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelBrakeAssist", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "buyTruck")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
				panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
			else if (returnTo == "driver")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelDrivers", 0, 0f, 0);
			}
			else if (returnTo == "fire")
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelFireDriver", 0, 0f, 0);
			}
			else
			{
				panelsManager.ClosePanel("All", 0f);
				panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
				panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
				panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			}
		}
	}

	public void Main()
	{
		// This lookup uses the component's type name as a string, not its type.
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent("PanelsManager");
	}
}
