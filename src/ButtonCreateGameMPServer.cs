/*
 * Creates a multiplayer server game from the name, password and port entered in the server menu.
 * When a name and port are entered, OnPress saves the selected truck's light colours and sets the
 * port on the network manager. It then starts the CreateGame coroutine. Main finds the network
 * manager and the three inputs.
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
public class ButtonCreateGameMPServer : MonoBehaviour
{
	public NetworkManager networkManager;

	public PanelsManager panelsManager;

	public UIInput inputGameNameMPServer;

	public UIInput inputPasswordMPServer;

	public UIInput inputPortMPServer;

	public bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			// Both the name and the port must be non-empty. The password may be empty.
			if (inputGameNameMPServer.value != string.Empty && !string.IsNullOrEmpty(inputPortMPServer.value))
			{
				TruckSelection truckSelection = null;
				truckSelection = ((TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection)));
				truckSelection.truckDataMenu.SaveLightsColor(truckSelection.selectedTruck);
				// int.Parse throws on text that is not a whole number, such as "80a", so the game
				// is then not created. The port is stored before CreateGame starts.
				networkManager.serverPort = int.Parse(inputPortMPServer.value);
				StartCoroutine_Auto(networkManager.CreateGame(inputGameNameMPServer.value, inputPasswordMPServer.value));
			}
			else
			{
				// A missing name or port only prints a console message.
				MonoBehaviour.print("debes introducir un nombre para el juego");
			}
		}
	}

	public virtual void Main()
	{
		networkManager = ((NetworkManager)GameObject.Find("NetworkManager").GetComponent(typeof(NetworkManager)));
		panelsManager = ((PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager)));
		inputGameNameMPServer = ((UIInput)GameObject.Find("InputGameNameMPServer").GetComponent(typeof(UIInput)));
		inputPasswordMPServer = ((UIInput)GameObject.Find("InputPasswordMPServer").GetComponent(typeof(UIInput)));
		inputPortMPServer = ((UIInput)GameObject.Find("InputPortMPServer").GetComponent(typeof(UIInput)));
	}
}
