/*
 * Creates a multiplayer game from the name and password entered in the menu. Before the network
 * manager's CreateGame coroutine starts, OnPress saves the selected truck's light colours. Main
 * finds the network manager and both inputs by name.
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
public class ButtonCreateGame : MonoBehaviour
{
	public NetworkManager networkManager;

	public PanelsManager panelsManager;

	public UIInput inputGameName;

	public UIInput inputPassword;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// Only the name is required. An empty password is passed on as it is.
			if (inputGameName.value != string.Empty)
			{
				TruckSelection truckSelection = null;
				truckSelection = ((TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection)));
				// The light colours are saved before the game is created, so the colours of the
				// selected truck are stored first.
				truckSelection.truckDataMenu.SaveLightsColor(truckSelection.selectedTruck);
				StartCoroutine_Auto(networkManager.CreateGame(inputGameName.value, inputPassword.value));
			}
			else
			{
				// With no name entered, only a console message is printed and no game is created.
				MonoBehaviour.print("debes introducir un nombre para el juego");
			}
		}
	}

	public virtual void Main()
	{
		networkManager = ((NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager)));
		panelsManager = ((PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager)));
		inputGameName = ((UIInput)GameObject.Find("InputGameName").GetComponent(typeof(UIInput)));
		inputPassword = ((UIInput)GameObject.Find("InputPassword").GetComponent(typeof(UIInput)));
	}
}
