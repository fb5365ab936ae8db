/*
 * Handles the buttons on the save-question and suggestion panels. The answer string set on each
 * button picks one of four branches, and an unmatched answer does nothing. Each branch closes its
 * panel and either reopens the main menu panels or sends a message to LevelManager, storing
 * PlayerPrefs flags where needed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonParseQuestion : MonoBehaviour
{
	private PanelsManager panelsManager;

	public string answer;

	public bool pressed;

	public void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			Select();
		}
	}

	public void Select()
	{
		if (answer == "continue")
		{
			print("CONTINUE");
			// The pending-save key is deleted and saved before GetUserDataQuestion is sent, so it
			// is already gone when that handler runs.
			PlayerPrefs.DeleteKey("ParseSavePendiente");
			PlayerPrefs.Save();
			panelsManager.ClosePanel("PanelParseQuestion", 0f);
			GameObject.Find("LevelManager").SendMessage("GetUserDataQuestion");
		}
		else if (answer == "overwrite")
		{
			print("OVERWRITE");
			panelsManager.ClosePanel("PanelParseQuestion", 0f);
			panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
			panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
			// SendMessage uses Unity's default RequireReceiver option, so a LevelManager without
			// UpdateUserData logs an error.
			GameObject.Find("LevelManager").SendMessage("UpdateUserData");
		}
		else if (answer == "logToFacebook")
		{
			print("LOGTOFABEBOOK");
			panelsManager.ClosePanel("PanelParseSugestion", 0f);
			panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
			panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
			GameObject.Find("LevelManager").SendMessage("FbButtonPress");
		}
		else if (answer == "noThanks")
		{
			print("NOTHANKS");
			panelsManager.ClosePanel("PanelParseSugestion", 0f);
			panelsManager.OpenPanel("Trucks", 0, 0f, 0);
			panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
			panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
			// Stores 1 under "ParseSugestion" and saves it at once, recording that the player
			// declined.
			PlayerPrefs.SetInt("ParseSugestion", 1);
			PlayerPrefs.Save();
		}
	}

	public void Main()
	{
		panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
	}
}
