/*
 * Shows and hides a fixed set of UI panels by name, fading each one with its TweenAlpha component
 * and keeping a public bool per panel that records the last requested state. Callers go through
 * OpenPanel or ClosePanel with a panel name, and each matching case starts a coroutine that plays
 * the tween and sets the flag. Given a positive delay, the coroutine waits and then performs the
 * opposite action. Main looks up every panel and helper component by scene name, and Start gathers
 * the objects tagged "Panel" for CloseAll and hides three panels. Some cases also play a shared
 * sound, refresh job data, toggle a trailer spotlight, unlock buttons after a delay or clear input
 * fields.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class PanelsManager : MonoBehaviour
{
	/// <summary>
	/// Each panel object below must carry a TweenAlpha component, since every open and close
	/// coroutine casts GetComponent(typeof(TweenAlpha)) on it. Main reassigns all of these from the
	/// scene by name, replacing whatever the Inspector held.
	/// </summary>
	public GameObject panelLoading;

	public GameObject panelSelectTruck;

	public GameObject panelGenericText;

	public GameObject panelSetup;

	public GameObject panelSelectJobs;

	public GameObject panelMenuJobs;

	public GameObject panelMenu;

	public GameObject panelMap;

	public GameObject panelMods;

	public GameObject panelModsTrailer;

	public GameObject panelSusp;

	public GameObject panelLights;

	public GameObject panelMoney;

	public GameObject panelTurbo;

	public GameObject panelBrakeAssist;

	/// <summary>
	/// Unlike the panels, this group has no tween and no status flag: OpenJobButtons and
	/// CloseJobButtons switch it at once with SetActive.
	/// </summary>
	public GameObject jobButtons;

	public GameObject panelDrivers;

	public GameObject panelFireDriver;

	public GameObject panelDriverJobResult;

	public GameObject panelYouTubeHelpGenericText;

	public GameObject panelParseQuestion;

	public GameObject panelParseSugestion;

	public GameObject panelMP;

	public GameObject panelMPCreate;

	public GameObject panelMPPassword;

	public GameObject panelMPServer;

	/// <summary>
	/// Private and assigned only in Main, so Main has to have run before OpenPanel is asked for
	/// PanelGenericText, or the SelectText call has no target.
	/// </summary>
	private LabelTraductorMenu labelTraductorGenericText;

	/// <summary>
	/// Receives the urlNumber passed to OpenPanel for PanelYouTubeHelpGenericText; like the label
	/// above, it is set only in Main.
	/// </summary>
	private YouTubeButton youTubeButtonGenericText;

	/// <summary>
	/// Played on both open and close for the generic text, setup, job selection, job menu and
	/// suspension panels only; every other panel switches silently.
	/// </summary>
	public AudioSource shiup;

	public TruckSelection truckSelection;

	private MenuManager menuManager;

	/// <summary>
	/// Supplies currentJob, trailerNumber and spotLightTrailer to the job and trailer cases. It is
	/// assigned only in Main, from this same GameObject.
	/// </summary>
	private JobManager jobManager;

	/// <summary>
	/// Each flag is set the moment its open or close coroutine starts, not when the fade ends, so
	/// true means the panel was last asked to open even while it is still fading in.
	/// </summary>
	public bool panelLoadingStatus;

	public bool panelSelectTruckStatus;

	public bool panelGenericTextStatus;

	public bool panelSetupStatus;

	public bool panelSelectJobsStatus;

	public bool panelMenuJobsStatus;

	public bool panelMenuStatus;

	public bool panelMapStatus;

	public bool panelDriversStatus;

	public bool panelFireDriverStatus;

	public bool panelModsStatus;

	public bool panelModsTrailerStatus;

	public bool panelSuspStatus;

	public bool panelLightsStatus;

	public bool panelMoneyStatus;

	public bool panelTurboStatus;

	public bool panelBrakeAssistStatus;

	public bool panelDriverJobResultStatus;

	public bool panelYouTubeHelpGenericTextStatus;

	public bool panelParseQuestionStatus;

	public bool panelParseSugestionStatus;

	public bool panelMPStatus;

	public bool panelMPCreateStatus;

	public bool panelMPPasswordStatus;

	public bool panelMPServerStatus;

	/// <summary>
	/// CloseAll walks this array and passes each object's name to ClosePanel, so a tagged object
	/// closes only if its name matches one of ClosePanel's cases; any other name is just logged.
	/// </summary>
	public GameObject[] allPanels;

	public virtual void Start()
	{
		// GameObject.FindGameObjectsWithTag returns only active objects, so a tagged panel that is
		// inactive at this moment never reaches CloseAll.
		allPanels = GameObject.FindGameObjectsWithTag("Panel");
		// These three are hidden with no delay at startup; an autoOpen of zero means they stay
		// hidden until something opens them.
		ClosePanel("PanelMenuJobs", (float)0);
		ClosePanel("PanelSelectJobs", (float)0);
		ClosePanel("PanelSusp", (float)0);
	}

	public virtual void CloseAll()
	{
		GameObject[] panels = allPanels;
		int i = 0;
		for (int length = panels.Length; i < length; i++)
		{
			GameObject panel = panels[i];
			ClosePanel(panel.name, (float)0);
		}
		print("Close All");
	}

	/// <summary>
	/// Routes a panel name to its opener. An autoClose above zero closes the panel that many
	/// seconds later, and zero or less leaves it open. textNumber is read only for PanelGenericText
	/// and urlNumber only for PanelYouTubeHelpGenericText. Example: OpenPanel("PanelMap", 0, 4f, 0)
	/// fades the map in now and starts its close 4 seconds later.
	/// </summary>
	public virtual void OpenPanel(string panel, int textNumber, float autoClose, int urlNumber)
	{
		switch (panel)
		{
		case "PanelSelectTruck":
			StartCoroutine(OpenPanelSelectTruck(autoClose));
			break;
		case "PanelLoading":
			StartCoroutine(OpenPanelLoading(autoClose));
			break;
		case "PanelGenericText":
			StartCoroutine(OpenPanelGenericText(autoClose));
			// StartCoroutine runs the opener synchronously up to its first yield, so the fade and
			// the status flag are already set when the text is chosen here.
			labelTraductorGenericText.SelectText(textNumber);
			break;
		case "PanelSetup":
			StartCoroutine(OpenPanelSetup(autoClose));
			break;
		case "PanelSelectJobs":
			StartCoroutine(OpenPanelSelectJobs(autoClose));
			break;
		case "PanelMenuJobs":
			StartCoroutine(OpenPanelMenuJobs(autoClose));
			break;
		case "PanelSusp":
			StartCoroutine(OpenPanelSusp(autoClose));
			break;
		case "PanelMenu":
			StartCoroutine(OpenPanelMenu(autoClose));
			break;
		case "PanelMap":
			StartCoroutine(OpenPanelMap(autoClose));
			break;
		case "PanelDrivers":
			StartCoroutine(OpenPanelDrivers(autoClose));
			break;
		case "PanelFireDriver":
			StartCoroutine(OpenPanelFireDriver(autoClose));
			break;
		case "PanelMods":
			StartCoroutine(OpenPanelMods(autoClose));
			break;
		case "PanelModsTrailer":
			StartCoroutine(OpenPanelModsTrailer(autoClose));
			break;
		case "PanelMoney":
			StartCoroutine(OpenPanelMoney(autoClose));
			break;
		case "PanelTurbo":
			StartCoroutine(OpenPanelTurbo(autoClose));
			break;
		case "PanelBrakeAssist":
			StartCoroutine(OpenPanelBrakeAssist(autoClose));
			break;
		case "PanelLights":
			StartCoroutine(OpenPanelLights(autoClose));
			break;
		case "PanelDriverJobResult":
			StartCoroutine(OpenPanelDriverJobResult(autoClose));
			break;
		case "PanelYouTubeHelpGenericText":
			StartCoroutine(OpenPanelYouTubeHelpGenericText(autoClose));
			// The URL index is applied here rather than inside the coroutine, so the reopen path
			// in ClosePanelYouTubeHelpGenericText leaves it unchanged.
			youTubeButtonGenericText.SelectUrl(urlNumber);
			break;
		case "PanelParseQuestion":
			StartCoroutine(OpenPanelParseQuestion(autoClose));
			break;
		case "PanelParseSugestion":
			StartCoroutine(OpenPanelParseSugestion(autoClose));
			break;
		// Trucks and Trailers are not panels: they hand off to TruckSelection and JobManager and
		// ignore autoClose. Trailers shows the trailer index that JobManager already holds.
		case "Trucks":
			truckSelection.ShowTrucks();
			break;
		case "Trailers":
			jobManager.ShowTrailers(jobManager.trailerNumber);
			break;
		case "PanelMP":
			StartCoroutine(OpenPanelMP(autoClose));
			break;
		case "PanelMPCreate":
			StartCoroutine(OpenPanelMPCreate(autoClose));
			break;
		case "PanelMPPassword":
			StartCoroutine(OpenPanelMPPassword(autoClose));
			break;
		case "PanelMPServer":
			StartCoroutine(OpenPanelMPServer(autoClose));
			break;
		// Unknown names, including "All", which only ClosePanel handles, are logged with the name
		// appended and otherwise ignored.
		default:
			print(RuntimeServices.op_Addition("Abrir panel desconocido :", panel));
			break;
		}
	}

	/// <summary>
	/// Mirror of OpenPanel. An autoOpen above zero reopens the panel that many seconds later by
	/// starting its open coroutine directly with zero delay. The extra "All" case closes everything
	/// in allPanels, and Trucks and Trailers ignore autoOpen.
	/// </summary>
	public virtual void ClosePanel(string panel, float autoOpen)
	{
		switch (panel)
		{
		case "All":
			CloseAll();
			break;
		case "PanelSelectTruck":
			StartCoroutine(ClosePanelSelectTruck(autoOpen));
			break;
		case "PanelLoading":
			StartCoroutine(ClosePanelLoading(autoOpen));
			break;
		case "PanelGenericText":
			StartCoroutine(ClosePanelGenericText(autoOpen));
			break;
		case "PanelSetup":
			StartCoroutine(ClosePanelSetup(autoOpen));
			break;
		case "PanelSelectJobs":
			StartCoroutine(ClosePanelSelectJobs(autoOpen));
			break;
		case "PanelMenuJobs":
			StartCoroutine(ClosePanelMenuJobs(autoOpen));
			break;
		case "PanelSusp":
			StartCoroutine(ClosePanelSusp(autoOpen));
			break;
		case "PanelMenu":
			StartCoroutine(ClosePanelMenu(autoOpen));
			break;
		case "PanelMap":
			StartCoroutine(ClosePanelMap(autoOpen));
			break;
		case "PanelDrivers":
			StartCoroutine(ClosePanelDrivers(autoOpen));
			break;
		case "PanelFireDriver":
			StartCoroutine(ClosePanelFireDriver(autoOpen));
			break;
		case "PanelMods":
			StartCoroutine(ClosePanelMods(autoOpen));
			break;
		case "PanelModsTrailer":
			StartCoroutine(ClosePanelModsTrailer(autoOpen));
			break;
		case "PanelMoney":
			StartCoroutine(ClosePanelMoney(autoOpen));
			break;
		case "PanelTurbo":
			StartCoroutine(ClosePanelTurbo(autoOpen));
			break;
		case "PanelBrakeAssist":
			StartCoroutine(ClosePanelBrakeAssist(autoOpen));
			break;
		case "PanelLights":
			StartCoroutine(ClosePanelLights(autoOpen));
			break;
		case "PanelDriverJobResult":
			StartCoroutine(ClosePanelDriverJobResult(autoOpen));
			break;
		case "PanelYouTubeHelpGenericText":
			StartCoroutine(ClosePanelYouTubeHelpGenericText(autoOpen));
			break;
		case "PanelParseQuestion":
			StartCoroutine(ClosePanelParseQuestion(autoOpen));
			break;
		case "PanelParseSugestion":
			StartCoroutine(ClosePanelParseSugestion(autoOpen));
			break;
		case "PanelMP":
			StartCoroutine(ClosePanelMP(autoOpen));
			break;
		case "PanelMPCreate":
			StartCoroutine(ClosePanelMPCreate(autoOpen));
			break;
		case "PanelMPPassword":
			StartCoroutine(ClosePanelMPPassword(autoOpen));
			break;
		case "PanelMPServer":
			StartCoroutine(ClosePanelMPServer(autoOpen));
			break;
		case "Trucks":
			truckSelection.HideTrucks();
			break;
		case "Trailers":
			jobManager.HideTrailers();
			break;
		default:
			print(RuntimeServices.op_Addition("Cerrar panel desconocido:", panel));
			break;
		}
	}

	/// <summary>
	/// Opening this panel plays its tween in reverse and closing plays it forward, the opposite
	/// pairing from most panels here, so a change to one side has to be matched on the other.
	/// </summary>
	public virtual IEnumerator OpenPanelSelectTruck(float autoClose)
	{
		((TweenAlpha)panelSelectTruck.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelSelectTruckStatus = true;
		// A non-positive autoClose skips the wait, so the coroutine finishes on its first step. A
		// pending auto-close is not cancelled by a manual close in the meantime; it still calls
		// ClosePanel when its wait ends.
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelSelectTruck", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelSelectTruck(float autoOpen)
	{
		((TweenAlpha)panelSelectTruck.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelSelectTruckStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			// The reopen starts the coroutine directly with zero delay, so it cannot chain into
			// another automatic close.
			StartCoroutine(OpenPanelSelectTruck((float)0));
		}
	}

	public virtual IEnumerator OpenPanelLoading(float autoClose)
	{
		((TweenAlpha)panelLoading.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelLoadingStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelLoading", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelLoading(float autoOpen)
	{
		((TweenAlpha)panelLoading.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelLoadingStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelLoading((float)0));
		}
	}

	public virtual IEnumerator OpenPanelGenericText(float autoClose)
	{
		((TweenAlpha)panelGenericText.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelGenericTextStatus = true;
		// shiup sounds here on open and again in the matching close.
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelGenericText", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelGenericText(float autoOpen)
	{
		((TweenAlpha)panelGenericText.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelGenericTextStatus = false;
		shiup.Play();
		// Closing the generic text also closes the YouTube help panel every time, with no reopen
		// delay.
		ClosePanel("PanelYouTubeHelpGenericText", (float)0);
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			// Reopening bypasses OpenPanel, so no new SelectText call is made and the label keeps
			// its last selected text.
			StartCoroutine(OpenPanelGenericText((float)0));
		}
	}

	public virtual IEnumerator OpenPanelSetup(float autoClose)
	{
		((TweenAlpha)panelSetup.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelSetupStatus = true;
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelSetup", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelSetup(float autoOpen)
	{
		((TweenAlpha)panelSetup.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelSetupStatus = false;
		shiup.Play();
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelSetup((float)0));
		}
	}

	/// <summary>
	/// Uses the same reverse-to-open pairing as PanelSelectTruck.
	/// </summary>
	public virtual IEnumerator OpenPanelSelectJobs(float autoClose)
	{
		((TweenAlpha)panelSelectJobs.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelSelectJobsStatus = true;
		shiup.Play();
		// Re-applies the current job each time the panel opens, so the panel reflects JobManager's
		// current state.
		jobManager.SetJob(jobManager.currentJob);
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelSelectJobs", (float)0);
		}
		// The spotlight turns on only after the autoClose wait, if there is one, and then one end
		// of frame. With autoClose 3, that is about 3 seconds after the open request, right after
		// the auto-close has been started.
		yield return new WaitForEndOfFrame();
		jobManager.spotLightTrailer.SetActive(true);
	}

	public virtual IEnumerator ClosePanelSelectJobs(float autoOpen)
	{
		((TweenAlpha)panelSelectJobs.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelSelectJobsStatus = false;
		shiup.Play();
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelSelectJobs((float)0));
		}
		yield return new WaitForEndOfFrame();
		// Paired with the open coroutine, the trailer spotlight goes off at the end of a frame,
		// after any reopen wait.
		jobManager.spotLightTrailer.SetActive(false);
	}

	/// <summary>
	/// Reverse opens and forward closes, as for PanelSelectTruck; Start closes this panel with no
	/// delay.
	/// </summary>
	public virtual IEnumerator OpenPanelMenuJobs(float autoClose)
	{
		((TweenAlpha)panelMenuJobs.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMenuJobsStatus = true;
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMenuJobs", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMenuJobs(float autoOpen)
	{
		((TweenAlpha)panelMenuJobs.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMenuJobsStatus = false;
		shiup.Play();
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMenuJobs((float)0));
		}
	}

	/// <summary>
	/// Same reverse-to-open pairing; this is one of the three panels Start hides.
	/// </summary>
	public virtual IEnumerator OpenPanelSusp(float autoClose)
	{
		((TweenAlpha)panelSusp.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelSuspStatus = true;
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelSusp", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelSusp(float autoOpen)
	{
		((TweenAlpha)panelSusp.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelSuspStatus = false;
		shiup.Play();
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelSusp((float)0));
		}
	}

	/// <summary>
	/// PanelMenu also opens with PlayReverse, but it plays no sound.
	/// </summary>
	public virtual IEnumerator OpenPanelMenu(float autoClose)
	{
		((TweenAlpha)panelMenu.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMenuStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMenu", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMenu(float autoOpen)
	{
		((TweenAlpha)panelMenu.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMenuStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMenu((float)0));
		}
	}

	/// <summary>
	/// From here on, every panel opens with PlayForward, closes with PlayReverse and plays no
	/// sound.
	/// </summary>
	public virtual IEnumerator OpenPanelMap(float autoClose)
	{
		((TweenAlpha)panelMap.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMapStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMap", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMap(float autoOpen)
	{
		((TweenAlpha)panelMap.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMapStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMap((float)0));
		}
	}

	public virtual IEnumerator OpenPanelDrivers(float autoClose)
	{
		((TweenAlpha)panelDrivers.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelDriversStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelDrivers", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelDrivers(float autoOpen)
	{
		((TweenAlpha)panelDrivers.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelDriversStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelDrivers((float)0));
		}
	}

	public virtual IEnumerator OpenPanelFireDriver(float autoClose)
	{
		((TweenAlpha)panelFireDriver.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelFireDriverStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelFireDriver", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelFireDriver(float autoOpen)
	{
		((TweenAlpha)panelFireDriver.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelFireDriverStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelFireDriver((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMods(float autoClose)
	{
		((TweenAlpha)panelMods.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelModsStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMods", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMods(float autoOpen)
	{
		((TweenAlpha)panelMods.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelModsStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMods((float)0));
		}
	}

	/// <summary>
	/// Besides the fade, opening this panel turns the trailer spotlight on at the end of a frame,
	/// after any autoClose wait.
	/// </summary>
	public virtual IEnumerator OpenPanelModsTrailer(float autoClose)
	{
		((TweenAlpha)panelModsTrailer.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelModsTrailerStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelModsTrailer", (float)0);
		}
		yield return new WaitForEndOfFrame();
		jobManager.spotLightTrailer.SetActive(true);
	}

	/// <summary>
	/// This close path does not touch spotLightTrailer.
	/// </summary>
	public virtual IEnumerator ClosePanelModsTrailer(float autoOpen)
	{
		((TweenAlpha)panelModsTrailer.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelModsTrailerStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelModsTrailer((float)0));
		}
	}

	public virtual IEnumerator OpenPanelLights(float autoClose)
	{
		((TweenAlpha)panelLights.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelLightsStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelLights", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelLights(float autoOpen)
	{
		((TweenAlpha)panelLights.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelLightsStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelLights((float)0));
		}
	}

	public virtual IEnumerator OpenPanelDriverJobResult(float autoClose)
	{
		((TweenAlpha)panelDriverJobResult.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelDriverJobResultStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelDriverJobResult", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelDriverJobResult(float autoOpen)
	{
		((TweenAlpha)panelDriverJobResult.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelDriverJobResultStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelDriverJobResult((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMoney(float autoClose)
	{
		((TweenAlpha)panelMoney.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMoneyStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMoney", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMoney(float autoOpen)
	{
		((TweenAlpha)panelMoney.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMoneyStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMoney((float)0));
		}
	}

	public virtual IEnumerator OpenPanelTurbo(float autoClose)
	{
		((TweenAlpha)panelTurbo.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelTurboStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelTurbo", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelTurbo(float autoOpen)
	{
		((TweenAlpha)panelTurbo.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelTurboStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelTurbo((float)0));
		}
	}

	public virtual IEnumerator OpenPanelYouTubeHelpGenericText(float autoClose)
	{
		((TweenAlpha)panelYouTubeHelpGenericText.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelYouTubeHelpGenericTextStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelYouTubeHelpGenericText", (float)0);
		}
	}

	/// <summary>
	/// Besides direct ClosePanel calls, this runs from ClosePanelGenericText with zero delay.
	/// </summary>
	public virtual IEnumerator ClosePanelYouTubeHelpGenericText(float autoOpen)
	{
		((TweenAlpha)panelYouTubeHelpGenericText.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelYouTubeHelpGenericTextStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelYouTubeHelpGenericText((float)0));
		}
	}

	public virtual IEnumerator OpenPanelParseQuestion(float autoClose)
	{
		((TweenAlpha)panelParseQuestion.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelParseQuestionStatus = true;
		// A fixed 5-second wait comes before the two choice groups get their colliders enabled,
		// and the autoClose wait starts only after it. Example: an autoClose of 2 closes the panel
		// about 7 seconds after it opens.
		yield return new WaitForSeconds(5f);
		((BoxCollider)GameObject.Find("ContinueGameGroup").GetComponent(typeof(BoxCollider))).enabled = true;
		((BoxCollider)GameObject.Find("OverwriteGameGroup").GetComponent(typeof(BoxCollider))).enabled = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelParseQuestion", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelParseQuestion(float autoOpen)
	{
		((TweenAlpha)panelParseQuestion.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelParseQuestionStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelParseQuestion((float)0));
		}
	}

	public virtual IEnumerator OpenPanelParseSugestion(float autoClose)
	{
		((TweenAlpha)panelParseSugestion.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelParseSugestionStatus = true;
		// Same 5-second lock as PanelParseQuestion, here for the two groups looked up by name
		// below.
		yield return new WaitForSeconds(5f);
		((BoxCollider)GameObject.Find("LogToFBGroup").GetComponent(typeof(BoxCollider))).enabled = true;
		((BoxCollider)GameObject.Find("NoThanksGroup").GetComponent(typeof(BoxCollider))).enabled = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelParseSugestion", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelParseSugestion(float autoOpen)
	{
		((TweenAlpha)panelParseSugestion.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelParseSugestionStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelParseSugestion((float)0));
		}
	}

	public virtual IEnumerator OpenPanelBrakeAssist(float autoClose)
	{
		((TweenAlpha)panelBrakeAssist.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelBrakeAssistStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelBrakeAssist", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelBrakeAssist(float autoOpen)
	{
		((TweenAlpha)panelBrakeAssist.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelBrakeAssistStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelBrakeAssist((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMP(float autoClose)
	{
		((TweenAlpha)panelMP.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMPStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMP", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMP(float autoOpen)
	{
		((TweenAlpha)panelMP.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMPStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMP((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMPCreate(float autoClose)
	{
		((TweenAlpha)panelMPCreate.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMPCreateStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMPCreate", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMPCreate(float autoOpen)
	{
		((TweenAlpha)panelMPCreate.GetComponent(typeof(TweenAlpha))).PlayReverse();
		// Besides fading, closing clears both text fields, setting the child UILabel text and the
		// UIInput value of InputGameName and InputPassword so the form reopens empty. They are
		// found with GameObject.Find, which returns only active objects.
		panelMPCreateStatus = false;
		((UILabel)GameObject.Find("InputGameName").GetComponentInChildren(typeof(UILabel))).text = string.Empty;
		((UIInput)GameObject.Find("InputGameName").GetComponent(typeof(UIInput))).value = string.Empty;
		((UILabel)GameObject.Find("InputPassword").GetComponentInChildren(typeof(UILabel))).text = string.Empty;
		((UIInput)GameObject.Find("InputPassword").GetComponent(typeof(UIInput))).value = string.Empty;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMPCreate((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMPPassword(float autoClose)
	{
		((TweenAlpha)panelMPPassword.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMPPasswordStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMPPassword", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMPPassword(float autoOpen)
	{
		((TweenAlpha)panelMPPassword.GetComponent(typeof(TweenAlpha))).PlayReverse();
		// The single password field of this panel is cleared the same way, both label text and
		// input value.
		panelMPPasswordStatus = false;
		((UILabel)GameObject.Find("InputPasswordMP").GetComponentInChildren(typeof(UILabel))).text = string.Empty;
		((UIInput)GameObject.Find("InputPasswordMP").GetComponent(typeof(UIInput))).value = string.Empty;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMPPassword((float)0));
		}
	}

	public virtual IEnumerator OpenPanelMPServer(float autoClose)
	{
		((TweenAlpha)panelMPServer.GetComponent(typeof(TweenAlpha))).PlayForward();
		panelMPServerStatus = true;
		if (!(autoClose <= 0f))
		{
			yield return new WaitForSeconds(autoClose);
			ClosePanel("PanelMPServer", (float)0);
		}
	}

	public virtual IEnumerator ClosePanelMPServer(float autoOpen)
	{
		((TweenAlpha)panelMPServer.GetComponent(typeof(TweenAlpha))).PlayReverse();
		panelMPServerStatus = false;
		if (!(autoOpen <= 0f))
		{
			yield return new WaitForSeconds(autoOpen);
			StartCoroutine(OpenPanelMPServer((float)0));
		}
	}

	public virtual void CloseJobButtons()
	{
		jobButtons.SetActive(false);
	}

	public virtual void OpenJobButtons()
	{
		jobButtons.SetActive(true);
	}

	/// <summary>
	/// Caches every panel and helper by scene object name with GameObject.Find, which returns only
	/// active objects, so all of them must be active when this runs. A name that is not found
	/// leaves its field null, and the matching open or close coroutine throws on its first line.
	/// </summary>
	public virtual void Main()
	{
		panelLoading = GameObject.Find("PanelLoading");
		panelSelectTruck = GameObject.Find("PanelSelectTruck");
		panelGenericText = GameObject.Find("PanelGenericText");
		panelSetup = GameObject.Find("PanelSetup");
		panelSelectJobs = GameObject.Find("PanelSelectJobs");
		panelMenuJobs = GameObject.Find("PanelMenuJobs");
		panelMenu = GameObject.Find("PanelMenu");
		panelMap = GameObject.Find("PanelMap");
		panelMods = GameObject.Find("PanelMods");
		panelModsTrailer = GameObject.Find("PanelModsTrailer");
		panelSusp = GameObject.Find("PanelSusp");
		panelLights = GameObject.Find("PanelLights");
		panelMoney = GameObject.Find("PanelMoney");
		panelTurbo = GameObject.Find("PanelTurbo");
		panelBrakeAssist = GameObject.Find("PanelBrakeAssist");
		jobButtons = GameObject.Find("JobButtons");
		panelDrivers = GameObject.Find("PanelDrivers");
		panelFireDriver = GameObject.Find("PanelFireDriver");
		panelDriverJobResult = GameObject.Find("PanelDriverJobResult");
		panelYouTubeHelpGenericText = GameObject.Find("PanelYouTubeHelpGenericText");
		panelParseQuestion = GameObject.Find("PanelParseQuestion");
		panelParseSugestion = GameObject.Find("PanelParseSugestion");
		panelMP = GameObject.Find("PanelMP");
		panelMPCreate = GameObject.Find("PanelMPCreate");
		panelMPPassword = GameObject.Find("PanelMPPassword");
		panelMPServer = GameObject.Find("PanelMPServer");
		labelTraductorGenericText = (LabelTraductorMenu)GameObject.Find("LabelGenericText").GetComponent(typeof(LabelTraductorMenu));
		// The help button is looked up by its component type name given as a string, then cast.
		youTubeButtonGenericText = (YouTubeButton)GameObject.Find("YouTubeHelpGenericText").GetComponent("YouTubeButton");
		shiup = (AudioSource)GameObject.Find("Shiup").GetComponent(typeof(AudioSource));
		// TruckSelection is taken from the LevelManager object, not from this one.
		truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
		// menuManager and jobManager come from components on this same GameObject rather than from
		// a scene lookup.
		menuManager = (MenuManager)GetComponent(typeof(MenuManager));
		jobManager = (JobManager)GetComponent(typeof(JobManager));
	}
}
