/*
 * Pauses and resumes the game by freezing time, audio, the two follow cameras and input. Pause
 * copies which panels PanelsManagerInGame reports open into this component's own flags, closes
 * every panel and shows the pause panel. UnPause reads those flags back and reopens the same
 * panels. PauseOnly and UnPauseOnly freeze and unfreeze without touching any panel. Main must run
 * before any of these to fetch the sibling components, and a multiplayer server removes this
 * component at Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PauseManager : MonoBehaviour
{
	private CamaraManager camaraManager;

	private InputManager inputManager;

	private PanelsManagerInGame panelsManagerInGame;

	private LevelManager levelManager;

	public AudioListener audioListenerHeli;

	/// <summary>
	/// These flags hold the snapshot taken by Pause and replayed by UnPause, so they describe the
	/// panels only between a Pause and its matching UnPause.
	/// </summary>
	public bool toolbarStatus;

	public bool panelJobsStatus;

	public bool panelPauseStatus;

	public bool panelNaftaStatus;

	public bool panelResultsStatus;

	public bool panelPedirGruaFuelStatus;

	public bool panelPedirGruaHealthStatus;

	public bool panelBuyMoneyStatus;

	public bool panelOutOfTimeStatus;

	public bool stopEngineStatus;

	public bool panelInJobFuelStatus;

	public bool panelInJobHealthStatus;

	public bool panelHudStatus;

	public bool panelControlsStatus;

	public bool panelGenericTextStatus;

	public bool panelDamageThirdStatus;

	public virtual void Awake()
	{
		// On a multiplayer server the component destroys itself, so none of the pause logic runs
		// there.
		if (MPServer.isServerMP)
		{
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual IEnumerator Pause()
	{
		// Every flag below is copied from the same-named field on panelsManagerInGame, and all of
		// them must be read before CloseAll, which would otherwise wipe the state being saved.
		if (this.panelsManagerInGame.panelPauseStatus)
		{
			this.panelPauseStatus = true;
		}
		else
		{
			this.panelPauseStatus = false;
		}
		if (this.panelsManagerInGame.panelNaftaStatus)
		{
			this.panelNaftaStatus = true;
		}
		else
		{
			this.panelNaftaStatus = false;
		}
		if (this.panelsManagerInGame.panelPedirGruaFuelStatus)
		{
			this.panelPedirGruaFuelStatus = true;
		}
		else
		{
			this.panelPedirGruaFuelStatus = false;
		}
		if (this.panelsManagerInGame.panelPedirGruaHealthStatus)
		{
			this.panelPedirGruaHealthStatus = true;
		}
		else
		{
			this.panelPedirGruaHealthStatus = false;
		}
		if (this.panelsManagerInGame.panelBuyMoneyStatus)
		{
			this.panelBuyMoneyStatus = true;
		}
		else
		{
			this.panelBuyMoneyStatus = false;
		}
		if (this.panelsManagerInGame.toolbarStatus)
		{
			this.toolbarStatus = true;
		}
		else
		{
			this.toolbarStatus = false;
		}
		if (this.panelsManagerInGame.panelOutOfTimeStatus)
		{
			this.panelOutOfTimeStatus = true;
		}
		else
		{
			this.panelOutOfTimeStatus = false;
		}
		if (this.panelsManagerInGame.panelInJobFuelStatus)
		{
			this.panelInJobFuelStatus = true;
		}
		else
		{
			this.panelInJobFuelStatus = false;
		}
		if (this.panelsManagerInGame.panelInJobHealthStatus)
		{
			this.panelInJobHealthStatus = true;
		}
		else
		{
			this.panelInJobHealthStatus = false;
		}
		if (this.panelsManagerInGame.stopEngineStatus)
		{
			this.stopEngineStatus = true;
		}
		else
		{
			this.stopEngineStatus = false;
		}
		if (this.panelsManagerInGame.panelHudStatus)
		{
			this.panelHudStatus = true;
		}
		else
		{
			this.panelHudStatus = false;
		}
		if (this.panelsManagerInGame.panelControlsStatus)
		{
			this.panelControlsStatus = true;
		}
		else
		{
			this.panelControlsStatus = false;
		}
		if (this.panelsManagerInGame.panelResultsStatus)
		{
			this.panelResultsStatus = true;
		}
		else
		{
			this.panelResultsStatus = false;
		}
		if (this.panelsManagerInGame.panelGenericTextStatus)
		{
			this.panelGenericTextStatus = true;
		}
		else
		{
			this.panelGenericTextStatus = false;
		}
		if (this.panelsManagerInGame.panelDamageThirdStatus)
		{
			this.panelDamageThirdStatus = true;
		}
		else
		{
			this.panelDamageThirdStatus = false;
		}
		this.panelsManagerInGame.CloseAll();
		// The pause panel is opened here unless the manager still reports it as open after
		// CloseAll.
		if (!this.panelsManagerInGame.panelPauseStatus)
		{
			this.panelsManagerInGame.OpenPanelPause();
		}
		// The freeze waits until the current frame has ended, so the panel changes above are made
		// while time still runs.
		yield return new WaitForEndOfFrame();
		Time.timeScale = 0f;
		this.camaraManager.camSmoothFollowCam1.enabled = false;
		this.camaraManager.camSmoothFollowCam4.enabled = false;
		AudioListener.pause = true;
		this.inputManager.paused = true;
	}

	public virtual IEnumerator UnPause()
	{
		// Time scale goes back to 1 at once; audio, cameras and panels follow after the current
		// frame ends.
		Time.timeScale = 1f;
		yield return new WaitForEndOfFrame();
		AudioListener.pause = false;
		this.camaraManager.camSmoothFollowCam1.enabled = true;
		this.camaraManager.camSmoothFollowCam4.enabled = true;
		// Closing the pause panel and then reopening it when the flag is set restores the state
		// from before Pause. For example, if the pause panel was already open when Pause ran, it
		// is open again after UnPause.
		this.panelsManagerInGame.ClosePanelPause();
		if (this.panelPauseStatus)
		{
			this.panelsManagerInGame.OpenPanelPause();
		}
		if (this.panelNaftaStatus)
		{
			this.panelsManagerInGame.OpenFondoNafta();
		}
		if (this.panelPedirGruaFuelStatus)
		{
			this.panelsManagerInGame.OpenPanelPedirGruaFuel();
		}
		if (this.panelPedirGruaHealthStatus)
		{
			this.panelsManagerInGame.OpenPanelPedirGruaHealth();
		}
		if (this.panelBuyMoneyStatus)
		{
			this.panelsManagerInGame.OpenPanelBuyMoney();
		}
		if (this.toolbarStatus)
		{
			this.panelsManagerInGame.OpenToolBar();
		}
		if (this.panelOutOfTimeStatus)
		{
			this.panelsManagerInGame.OpenPanelOutOfTime();
		}
		if (this.panelInJobFuelStatus)
		{
			this.panelsManagerInGame.OpenPanelInJobFuel();
		}
		if (this.panelInJobHealthStatus)
		{
			this.panelsManagerInGame.OpenPanelInJobHealth();
		}
		if (this.stopEngineStatus)
		{
			this.panelsManagerInGame.OpenFondoStopEngine();
		}
		if (this.panelHudStatus)
		{
			this.panelsManagerInGame.OpenPanelHud();
		}
		if (this.panelControlsStatus)
		{
			this.panelsManagerInGame.OpenControls();
		}
		if (this.panelResultsStatus)
		{
			// The results and damage panels open through coroutines started on this component, so
			// they keep running after UnPause finishes.
			this.StartCoroutine(this.panelsManagerInGame.OpenPanelResults());
		}
		if (this.panelGenericTextStatus)
		{
			this.panelsManagerInGame.OpenFondoGenericText(3f);
		}
		if (this.panelDamageThirdStatus)
		{
			this.StartCoroutine(this.panelsManagerInGame.OpenPanelDamageThird());
		}
		// Steering mode is applied again after the panels are restored and before input is
		// accepted again.
		this.levelManager.SetSteeringMode();
		this.inputManager.paused = false;
	}

	/// <summary>
	/// Freezes at once, with no frame wait, and leaves the panels and the snapshot flags untouched.
	/// UnPauseOnly is its counterpart.
	/// </summary>
	public virtual void PauseOnly()
	{
		Time.timeScale = 0f;
		this.camaraManager.camSmoothFollowCam1.enabled = false;
		this.camaraManager.camSmoothFollowCam4.enabled = false;
		AudioListener.pause = true;
		this.inputManager.paused = true;
	}

	public virtual IEnumerator UnPauseOnly()
	{
		Time.timeScale = 1f;
		yield return new WaitForEndOfFrame();
		AudioListener.pause = false;
		this.camaraManager.camSmoothFollowCam1.enabled = true;
		this.camaraManager.camSmoothFollowCam4.enabled = true;
		this.inputManager.paused = false;
	}

	public virtual void Main()
	{
		this.camaraManager = (CamaraManager)this.GetComponent(typeof(CamaraManager));
		this.inputManager = (InputManager)this.GetComponent(typeof(InputManager));
		this.panelsManagerInGame = (PanelsManagerInGame)this.GetComponent(typeof(PanelsManagerInGame));
		this.levelManager = (LevelManager)this.GetComponent(typeof(LevelManager));
		this.audioListenerHeli = (AudioListener)GameObject.Find("AudioListenerHeli").GetComponent(typeof(AudioListener));
	}
}
