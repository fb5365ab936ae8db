/*
 * Handles the close button of the in-game results screen. On press it stops the points bar, then
 * resumes play after a win, shows a licence panel first when newLicense is set, or after a loss
 * shows the loading panel and loads the Menu scene two seconds later. Main fetches the managers
 * from the LevelManager object and the win sound.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButonCloseResults : MonoBehaviour
{
	public PanelsManagerInGame panelsManagerInGame;

	public CamaraManager camaraManager;

	public StatusManager statusManager;

	public ResultsManager resultsManager;

	public AudioSource winAudio;

	public string newLicense;

	public bool pressed;

	/// <summary>
	/// Only a true press acts; a release just records false in pressed.
	/// </summary>
	public virtual IEnumerator OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		if (RuntimeServices.ToBool(isPressed))
		{
			resultsManager.pointsBarOn = false;
			if (statusManager.winned)
			{
				// With newLicense empty, play resumes at once; otherwise ShowNewLicense runs as
				// its own coroutine.
				if (newLicense == string.Empty)
				{
					panelsManagerInGame.ClosePanelResults();
					panelsManagerInGame.OpenPanel("PanelControls", 0, (float)0);
					panelsManagerInGame.OpenPanel("PanelHud", 0, (float)0);
				}
				else
				{
					StartCoroutine(ShowNewLicense(newLicense));
				}
			}
			else
			{
				panelsManagerInGame.ClosePanelResults();
				panelsManagerInGame.OpenPanelLoading();
				yield return new WaitForSeconds((float)2);
				Application.LoadLevel("Menu");
			}
		}
	}

	/// <summary>
	/// Maps "b", "c" and "d" to panel indexes 0, 1 and 2, shown for 6. Any other string opens no
	/// panel, but the sound still plays and the controls and HUD return after 2 + 6.5 = 8.5
	/// seconds.
	/// </summary>
	public virtual IEnumerator ShowNewLicense(string license)
	{
		panelsManagerInGame.ClosePanelResults();
		yield return new WaitForSeconds((float)2);
		if (license == "b")
		{
			panelsManagerInGame.OpenPanel("PanelNewLicense", 0, (float)6);
		}
		else if (license == "c")
		{
			panelsManagerInGame.OpenPanel("PanelNewLicense", 1, (float)6);
		}
		else if (license == "d")
		{
			panelsManagerInGame.OpenPanel("PanelNewLicense", 2, (float)6);
		}
		winAudio.Play();
		yield return new WaitForSeconds(6.5f);
		panelsManagerInGame.OpenPanel("PanelControls", 0, (float)0);
		panelsManagerInGame.OpenPanel("PanelHud", 0, (float)0);
	}

	public virtual void Main()
	{
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		resultsManager = (ResultsManager)GameObject.Find("LevelManager").GetComponent(typeof(ResultsManager));
		winAudio = (AudioSource)GameObject.Find("WinSound").GetComponent(typeof(AudioSource));
	}
}
