/*
 * Drives the in-game HUD and its pop-up panels for a driving game. Each panel is a tween on a
 * scene object: position tweens slide panels in and out, and alpha tweens fade the HUD, the time
 * display and the parking bar. Main fills the private references with GameObject.Find and
 * GetComponent lookups. Start then sets up the starting HUD and engine-off controls, so Main must
 * run first. Other scripts open and close panels by name through OpenPanel and ClosePanel, or call
 * the typed methods directly. Each open or close updates a public status flag, which CloseAll
 * reads to decide what to close.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class PanelsManagerInGame : MonoBehaviour
{
	/// <summary>
	/// Filled by Main from this GameObject. Start's EngineOff coroutine and OpenControls read its
	/// controlType, so Main must have run before either.
	/// </summary>
	private LevelManager levelManager;

	private StatusManager statusManager;

	private ToolbarControl toolbarControl;

	private ControlBottomBar controlBottomBar1;

	private ControlBottomBar controlBottomBar2;

	/// <summary>
	/// Looked up in Start on the object named "Player", not in Main. OpenControls and
	/// OpenTouchControls read its engineOn flag to choose between showing the gear controls and
	/// showing the big start button.
	/// </summary>
	private DashboardManager dashboardManager;

	public UIPanel panelLoading;

	public UIPanel panelLoadCargo;

	public UIPanel panelFadeIn;

	public UIPanel panelWaterMark;

	public RotableGui volanteGUI;

	public GameObject aceleradorButton;

	public GameObject frenoButton;

	public GameObject hornButton;

	public GameObject shiftGearButton;

	/// <summary>
	/// Alpha tween on the big start button. PlayForward is used to hide it (CloseControls,
	/// EngineOn) and PlayReverse to show it (engine off), so the tween's forward direction means
	/// hidden.
	/// </summary>
	public TweenAlpha botonArranqueGrande;

	public UISprite lightArranqueGde;

	public GameObject labelGear;

	public GameObject longBeamButton;

	public GameObject camButton;

	public Camera camMap;

	private AudioSource shiup;

	private AudioSource plop;

	private AudioSource registerCash;

	private AudioSource shutterSound;

	/// <summary>
	/// Alpha tween on the whole HUD with the same inverted sense: ClosePanelHud plays it forward
	/// and OpenPanelHud plays it in reverse.
	/// </summary>
	private TweenAlpha panelHud;

	private UIPanel panelBigMapLabels;

	private TweenPosition controlTweenPanelResults;

	private TweenPosition controlTweenToolbar;

	private TweenPosition controlTweenToolbarBottom1;

	private TweenPosition controlTweenToolbarBottom2;

	private TweenAlpha controlTweenAlphaToolbarBottom1;

	private TweenAlpha controlTweenAlphaToolbarBottom2;

	private TweenPosition controlTweenCamButton;

	private TweenAlpha controlTweenCamButtonAlpha;

	private TweenAlpha controlTweenTimeAlpha;

	private TweenAlpha tweenAlphaParkingBackground;

	private TweenAlpha tweenAlphaParkingForeground;

	private TweenAlpha tweenAlphaParkingLabel;

	private TweenPosition controlTweenPanelPause;

	private TweenPosition controlTweenPanelStopEngine;

	private TweenPosition controlTweenPanelStopEngineJob;

	private TweenPosition controlTweenPanelStopEngineCargo;

	private TweenPosition controlTweenPanelLiftTrailerJob;

	private TweenPosition controlTweenPanelRepair;

	private TweenPosition controlTweenPanelRepairInJob;

	private TweenPosition controlTweenPanelGenericText;

	private TweenPosition controlTweenPanelNewLicense;

	private TweenPosition controlTweenPanelNafta;

	private TweenPosition controlTweenPanelToll;

	private TweenPosition controlTweenPanelBuyHome;

	private TweenScale controlTweenResultsTitle;

	private TweenScale controlTweenResultsTitleNo;

	private TweenPosition controlTweenPanelDamageThird;

	private TweenPosition controlTweenPanelSpeedTicket;

	private TweenPosition controlTweenPanelRedLightTicket;

	private TweenPosition controlTweenPanelPedirGruaFuel;

	private TweenPosition controlTweenPanelPedirGruaHealth;

	private TweenPosition controlTweenPanelBuyMoney;

	private TweenPosition controlTweenPanelOutOfTime;

	private TweenPosition controlTweenPanelInJobFuel;

	private TweenPosition controlTweenPanelInJobHealth;

	private TweenPosition controlTweenPanelStuck;

	private TweenPosition controlTweenPanelStuckInJob;

	private TweenPosition controlTweenPanelLowFuelAds;

	private TweenPosition controlTweenPanelWonFuel;

	private TweenPosition controlTweenPanelLowTimeAds;

	private TweenPosition controlTweenPanelWonTime;

	private TweenPosition controlTweenPanelSpecialOfferFuel;

	private TweenPosition controlTweenPanelWonFuelDiscount;

	private LabelTraductorInGame labelTraductor;

	private LabelTraductorInGame labelTraductorNewLicense;

	private UISprite spriteNewLicense;

	public GameObject buttonScreenShot;

	/// <summary>
	/// Each public status flag records whether its panel was last opened (true) or closed (false).
	/// CloseAll relies on these flags to close only the panels marked open, so every open and close
	/// method must keep its flag in step.
	/// </summary>
	public bool toolbarStatus;

	public bool toolbarBottomStatus1;

	public bool toolbarBottomStatus2;

	public bool panelPauseStatus;

	public bool panelNaftaStatus;

	public bool panelTollStatus;

	public bool panelBuyHomeStatus;

	public bool panelResultsStatus;

	public bool panelPedirGruaFuelStatus;

	public bool panelPedirGruaHealthStatus;

	public bool panelBuyMoneyStatus;

	public bool panelOutOfTimeStatus;

	public bool stopEngineStatus;

	public bool stopEngineJobStatus;

	public bool stopEngineCargoStatus;

	public bool liftTrailerJobStatus;

	public bool panelRepairStatus;

	public bool panelRepairInJobStatus;

	public bool panelInJobFuelStatus;

	public bool panelInJobHealthStatus;

	public bool panelHudStatus;

	public bool panelControlsStatus;

	public bool panelGenericTextStatus;

	public bool panelNewLicenseStatus;

	public bool panelDamageThirdStatus;

	public bool panelSpeedTicketStatus;

	public bool panelRedLightTicketStatus;

	public bool panelStuckStatus;

	public bool panelStuckInJobStatus;

	public bool panelLowFuelAdsStatus;

	public bool panelSpecialOfferFuelStatus;

	public bool panelWonFuelStatus;

	public bool panelLowTimeAdsStatus;

	public bool panelWonTimeStatus;

	public bool panelWonFuelDiscountStatus;

	public bool panelBigMapLabelsStatus;

	/// <summary>
	/// When false, the HUD open and close calls leave the map camera alone instead of enabling or
	/// disabling it.
	/// </summary>
	public bool mapEnabled;

	/// <summary>
	/// Only sets mapEnabled to true. The scene lookups happen in Main, because other components
	/// aren't reliable from a MonoBehaviour constructor.
	/// </summary>
	public PanelsManagerInGame()
	{
		mapEnabled = true;
	}

	/// <summary>
	/// Does nothing when MPServer.isServerMP is set, so a multiplayer server never touches HUD
	/// objects. Otherwise it shows the fade-in panel, queues the parking-bar hide for the end of
	/// this frame, shows the HUD and starts the engine-off control state.
	/// </summary>
	public virtual void Start()
	{
		if (!MPServer.isServerMP)
		{
			// These two lookups happen here rather than in Main. OpenControls dereferences
			// dashboardManager, so it must not be called before Start has run.
			dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
			toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
			panelFadeIn.enabled = true;
			StartCoroutine(DelayedStart());
			OpenPanelHud();
			// Starting in the engine-off state hides the gear controls and shows the start button
			// after EngineOff's half-second wait, unless the control type is "joystick".
			StartCoroutine(EngineOff());
		}
	}

	/// <summary>
	/// Waits until the end of the first frame before hiding the parking bar, so the bar's tweens
	/// are reversed only after every Start has run in that frame.
	/// </summary>
	public virtual IEnumerator DelayedStart()
	{
		yield return new WaitForEndOfFrame();
		CloseParkingBar();
	}

	/// <summary>
	/// Maps a panel name to its close method with a chain of exact, case-sensitive string
	/// comparisons. An unknown name only prints a message and changes nothing. Some names differ
	/// from their scene object names; for example, "PanelPanelBigMapLabels" must be passed exactly
	/// as written.
	/// </summary>
	public virtual void ClosePanel(string panel)
	{
		if (panel == "PanelPause")
		{
			ClosePanelPause();
		}
		else if (panel == "PanelNafta")
		{
			CloseFondoNafta();
		}
		else if (panel == "PanelToll")
		{
			CloseFondoToll();
		}
		else if (panel == "PanelBuyHome")
		{
			CloseFondoBuyHome();
		}
		else if (panel == "PanelPedirGruaFuel")
		{
			ClosePanelPedirGruaFuel();
		}
		else if (panel == "PanelPedirGruaHealth")
		{
			ClosePanelPedirGruaHealth();
		}
		else if (panel == "PanelBuyMoney")
		{
			ClosePanelBuyMoney();
		}
		else if (panel == "Toolbar")
		{
			CloseToolBar();
		}
		else if (panel == "ToolbarBottom1")
		{
			CloseToolBarBottom1();
		}
		else if (panel == "ToolbarBottom2")
		{
			CloseToolBarBottom2();
		}
		else if (panel == "PanelOutOfTime")
		{
			ClosePanelOutOfTime();
		}
		else if (panel == "PanelInJobFuel")
		{
			ClosePanelInJobFuel();
		}
		else if (panel == "PanelInJobHealth")
		{
			ClosePanelInJobHealth();
		}
		else if (panel == "PanelStopEngine")
		{
			CloseFondoStopEngine();
		}
		else if (panel == "PanelStopEngineJob")
		{
			CloseFondoStopEngineJob();
		}
		else if (panel == "PanelStopEngineCargo")
		{
			CloseFondoStopEngineCargo();
		}
		else if (panel == "PanelLiftTrailerJob")
		{
			CloseFondoLiftTrailerJob();
		}
		else if (panel == "PanelRepair")
		{
			ClosePanelRepair();
		}
		else if (panel == "PanelRepairInJob")
		{
			ClosePanelRepairInJob();
		}
		else if (panel == "PanelHud")
		{
			ClosePanelHud();
		}
		else if (panel == "PanelControls")
		{
			CloseControls();
		}
		else if (panel == "PanelResults")
		{
			ClosePanelResults();
		}
		else if (panel == "PanelGenericText")
		{
			CloseFondoGenericText();
		}
		else if (panel == "PanelNewLicense")
		{
			CloseFondoNewLicense();
		}
		else if (panel == "PanelDamageThird")
		{
			ClosePanelDamageThird();
		}
		else if (panel == "PanelSpeedTicket")
		{
			ClosePanelSpeedTicket();
		}
		else if (panel == "PanelRedLightTicket")
		{
			ClosePanelRedLightTicket();
		}
		else if (panel == "PanelStuck")
		{
			ClosePanelStuck();
		}
		else if (panel == "PanelLowFuelAds")
		{
			ClosePanelLowFuelAds();
		}
		else if (panel == "PanelSpecialOfferFuel")
		{
			ClosePanelSpecialOfferFuel();
		}
		else if (panel == "PanelStuckInJob")
		{
			ClosePanelStuckInJob();
		}
		else if (panel == "PanelWonFuel")
		{
			ClosePanelWonFuel();
		}
		else if (panel == "PanelLowTimeAds")
		{
			ClosePanelLowTimeAds();
		}
		else if (panel == "PanelWonTime")
		{
			ClosePanelWonTime();
		}
		else if (panel == "PanelWonFuelDiscount")
		{
			ClosePanelWonFuelDiscount();
		}
		else if (panel == "PanelPanelBigMapLabels")
		{
			ClosePanelBigMapLabels();
		}
		else
		{
			// Unknown names are logged and not thrown, so a misspelled caller fails without an
			// error.
			print(RuntimeServices.op_Addition("Cerrar panel desconocido :", panel));
		}
	}

	/// <summary>
	/// Maps a panel name to its open method. textNumber is used only by "PanelGenericText" and
	/// "PanelNewLicense", and autoClose only by the generic-text, new-license, won-fuel, won-time
	/// and won-fuel-discount panels; the other names ignore both. There are no entries for the
	/// stop-engine or lift-trailer panels, so those open only through their direct methods. For
	/// example, OpenPanel("PanelGenericText", 4, 4f) shows text 4 and hides the panel after 4
	/// seconds.
	/// </summary>
	public virtual void OpenPanel(string panel, int textNumber, float autoClose)
	{
		if (panel == "PanelPause")
		{
			OpenPanelPause();
		}
		else if (panel == "PanelNafta")
		{
			OpenFondoNafta();
		}
		else if (panel == "PanelToll")
		{
			OpenFondoToll();
		}
		else if (panel == "PanelBuyHome")
		{
			OpenFondoBuyHome();
		}
		else if (panel == "PanelPedirGruaFuel")
		{
			OpenPanelPedirGruaFuel();
		}
		else if (panel == "PanelPedirGruaHealth")
		{
			OpenPanelPedirGruaHealth();
		}
		else if (panel == "PanelBuyMoney")
		{
			OpenPanelBuyMoney();
		}
		else if (panel == "Toolbar")
		{
			OpenToolBar();
		}
		else if (panel == "ToolbarBottom1")
		{
			OpenToolBarBottom1();
		}
		else if (panel == "ToolbarBottom2")
		{
			OpenToolBarBottom2();
		}
		else if (panel == "PanelOutOfTime")
		{
			OpenPanelOutOfTime();
		}
		else if (panel == "PanelInJobFuel")
		{
			OpenPanelInJobFuel();
		}
		else if (panel == "PanelInJobHealth")
		{
			OpenPanelInJobHealth();
		}
		else if (panel == "PanelRepair")
		{
			OpenPanelRepair();
		}
		else if (panel == "PanelRepairInJob")
		{
			OpenPanelRepairInJob();
		}
		else if (panel == "PanelHud")
		{
			OpenPanelHud();
		}
		else if (panel == "PanelControls")
		{
			OpenControls();
		}
		else if (panel == "PanelResults")
		{
			// These panels open through coroutines that wait before a later step, so they must be
			// started with StartCoroutine. Calling the method directly would only build the
			// iterator and run nothing.
			StartCoroutine(OpenPanelResults());
		}
		else if (panel == "PanelGenericText")
		{
			OpenFondoGenericText(autoClose);
			// The text is chosen after the slide-in starts. The label changes in the same frame,
			// so the panel never appears with the old text.
			labelTraductor.SelectText(textNumber);
		}
		else if (panel == "PanelNewLicense")
		{
			OpenFondoNewLicense(autoClose, textNumber);
			// textNumber does two jobs here: it picks the license sprite inside
			// OpenFondoNewLicense and the label text through the translator.
			labelTraductorNewLicense.SelectText(textNumber);
		}
		else if (panel == "PanelDamageThird")
		{
			StartCoroutine(OpenPanelDamageThird());
		}
		else if (panel == "PanelSpeedTicket")
		{
			StartCoroutine(OpenPanelSpeedTicket());
		}
		else if (panel == "PanelRedLightTicket")
		{
			StartCoroutine(OpenPanelRedLightTicket());
		}
		else if (panel == "PanelStuck")
		{
			OpenPanelStuck();
		}
		else if (panel == "PanelLowFuelAds")
		{
			OpenPanelLowFuelAds();
		}
		else if (panel == "PanelSpecialOfferFuel")
		{
			OpenPanelSpecialOfferFuel();
		}
		else if (panel == "PanelStuckInJob")
		{
			OpenPanelStuckInJob();
		}
		else if (panel == "PanelWonFuel")
		{
			OpenPanelWonFuel(autoClose);
		}
		else if (panel == "PanelLowTimeAds")
		{
			OpenPanelLowTimeAds();
		}
		else if (panel == "PanelWonTime")
		{
			OpenPanelWonTime(autoClose);
		}
		else if (panel == "PanelWonFuelDiscount")
		{
			OpenPanelWonFuelDiscount(autoClose);
		}
		else if (panel == "PanelPanelBigMapLabels")
		{
			OpenPanelBigMapLabels();
		}
		else
		{
			print(RuntimeServices.op_Addition("Abrir panel desconocido :", panel));
		}
	}

	/// <summary>
	/// Closes each panel whose status flag is set, in a fixed order, and leaves panels whose flag
	/// is false alone. Each close plays the shiup sound, so several open panels mean several
	/// overlapping sounds. The toll panel and the loading, load-cargo, time and parking displays
	/// are not checked here.
	/// </summary>
	public virtual void CloseAll()
	{
		if (panelPauseStatus)
		{
			ClosePanelPause();
		}
		if (panelNaftaStatus)
		{
			CloseFondoNafta();
		}
		if (panelBuyHomeStatus)
		{
			CloseFondoBuyHome();
		}
		if (panelPedirGruaFuelStatus)
		{
			ClosePanelPedirGruaFuel();
		}
		if (panelPedirGruaHealthStatus)
		{
			ClosePanelPedirGruaHealth();
		}
		if (panelBuyMoneyStatus)
		{
			ClosePanelBuyMoney();
		}
		if (toolbarStatus)
		{
			CloseToolBar();
		}
		if (toolbarBottomStatus1)
		{
			CloseToolBarBottom1();
		}
		if (toolbarBottomStatus2)
		{
			CloseToolBarBottom2();
		}
		if (panelOutOfTimeStatus)
		{
			ClosePanelOutOfTime();
		}
		if (panelInJobFuelStatus)
		{
			ClosePanelInJobFuel();
		}
		if (panelInJobHealthStatus)
		{
			ClosePanelInJobHealth();
		}
		if (stopEngineStatus)
		{
			CloseFondoStopEngine();
		}
		if (stopEngineJobStatus)
		{
			CloseFondoStopEngineJob();
		}
		if (stopEngineCargoStatus)
		{
			CloseFondoStopEngineCargo();
		}
		if (liftTrailerJobStatus)
		{
			CloseFondoLiftTrailerJob();
		}
		if (panelRepairStatus)
		{
			ClosePanelRepair();
		}
		if (panelRepairInJobStatus)
		{
			ClosePanelRepairInJob();
		}
		// Closing the HUD also turns off the map camera when mapEnabled is set. PanelScreenShot
		// depends on this and reopens the HUD through OpenPanel afterwards.
		if (panelHudStatus)
		{
			ClosePanelHud();
		}
		if (panelControlsStatus)
		{
			CloseControls();
		}
		if (panelResultsStatus)
		{
			ClosePanelResults();
		}
		if (panelGenericTextStatus)
		{
			CloseFondoGenericText();
		}
		if (panelNewLicenseStatus)
		{
			CloseFondoNewLicense();
		}
		if (panelDamageThirdStatus)
		{
			ClosePanelDamageThird();
		}
		if (panelSpeedTicketStatus)
		{
			ClosePanelSpeedTicket();
		}
		if (panelRedLightTicketStatus)
		{
			ClosePanelRedLightTicket();
		}
		if (panelStuckStatus)
		{
			ClosePanelStuck();
		}
		if (panelStuckInJobStatus)
		{
			ClosePanelStuckInJob();
		}
		if (panelLowFuelAdsStatus)
		{
			ClosePanelLowFuelAds();
		}
		if (panelWonFuelStatus)
		{
			ClosePanelWonFuel();
		}
		if (panelLowTimeAdsStatus)
		{
			ClosePanelLowTimeAds();
		}
		if (panelSpecialOfferFuelStatus)
		{
			ClosePanelSpecialOfferFuel();
		}
		if (panelWonTimeStatus)
		{
			ClosePanelWonTime();
		}
		if (panelWonFuelDiscountStatus)
		{
			ClosePanelWonFuelDiscount();
		}
		if (panelBigMapLabelsStatus)
		{
			ClosePanelBigMapLabels();
		}
	}

	/// <summary>
	/// Hides the HUD by playing its alpha tween forward (see panelHud) and, when mapEnabled,
	/// disables the map camera so it stops rendering while hidden.
	/// </summary>
	public virtual void ClosePanelHud()
	{
		panelHud.PlayForward();
		panelHudStatus = false;
		if (mapEnabled)
		{
			camMap.enabled = false;
		}
	}

	/// <summary>
	/// Reverses the HUD alpha tween to show it and, when mapEnabled, turns the map camera back on.
	/// </summary>
	public virtual void OpenPanelHud()
	{
		panelHud.PlayReverse();
		panelHudStatus = true;
		if (mapEnabled)
		{
			camMap.enabled = true;
		}
	}

	/// <summary>
	/// Deactivates the accelerator, brake and horn objects completely. For the shift-gear button
	/// and gear label it only disables the collider and the first child sprite, so those objects
	/// stay active. It also hides the start button and the steering-wheel GUI, then clears
	/// panelControlsStatus.
	/// </summary>
	public virtual void CloseControls()
	{
		aceleradorButton.SetActive(false);
		frenoButton.SetActive(false);
		hornButton.SetActive(false);
		((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = false;
		((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
		((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = false;
		((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = false;
		botonArranqueGrande.PlayForward();
		longBeamButton.SetActive(false);
		volanteGUI.enabled = false;
		panelControlsStatus = false;
	}

	/// <summary>
	/// Restores the controls, picking the engine-dependent part from dashboardManager.engineOn.
	/// With the engine on, the gear button and label come back; with it off, the big start button
	/// is faded in instead. The steering-wheel GUI returns only when levelManager.controlType is
	/// exactly "volante".
	/// </summary>
	public virtual void OpenControls()
	{
		aceleradorButton.SetActive(true);
		frenoButton.SetActive(true);
		hornButton.SetActive(true);
		// The gear controls and the start button are mutually exclusive, matching what EngineOn
		// and EngineOff leave in place.
		if (dashboardManager.engineOn)
		{
			((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = true;
			((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = true;
		}
		else
		{
			botonArranqueGrande.PlayReverse();
		}
		longBeamButton.SetActive(true);
		if (levelManager.controlType == "volante")
		{
			volanteGUI.enabled = true;
		}
		panelControlsStatus = true;
	}

	/// <summary>
	/// Runs only when the control type is not "joystick". It lights the start indicator at once,
	/// waits 0.5 s, then enables the gear button and label and hides the start button. For example,
	/// pressing start at t = 0 shows the light at 0 and the gear controls at 0.5 s.
	/// </summary>
	public virtual IEnumerator EngineOn()
	{
		if (levelManager.controlType != "joystick")
		{
			lightArranqueGde.enabled = true;
			yield return new WaitForSeconds(0.5f);
			((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = true;
			((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = true;
			botonArranqueGrande.PlayForward();
		}
	}

	/// <summary>
	/// Mirror of EngineOn after the same 0.5 s wait. It disables the gear button and label, shows
	/// the start button again and turns off the start light, but only for non-"joystick" control
	/// types.
	/// </summary>
	public virtual IEnumerator EngineOff()
	{
		if (levelManager.controlType != "joystick")
		{
			yield return new WaitForSeconds(0.5f);
			((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = false;
			((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = false;
			botonArranqueGrande.PlayReverse();
			lightArranqueGde.enabled = false;
		}
	}

	/// <summary>
	/// The panel close and open methods below share a pattern: PlayReverse slides the panel out,
	/// PlayForward slides it in, shiup plays, and the status flag is updated.
	/// </summary>
	public virtual void ClosePanelPause()
	{
		controlTweenPanelPause.PlayReverse();
		shiup.Play();
		panelPauseStatus = false;
	}

	public virtual void OpenPanelPause()
	{
		controlTweenPanelPause.PlayForward();
		shiup.Play();
		panelPauseStatus = true;
	}

	/// <summary>
	/// Closing the fuel panel also resets the fuel price through statusManager and closes the
	/// special-offer panel. The offer's reverse tween and sound play even if the offer was not
	/// open.
	/// </summary>
	public virtual void CloseFondoNafta()
	{
		controlTweenPanelNafta.PlayReverse();
		shiup.Play();
		panelNaftaStatus = false;
		statusManager.ResetFuelPrice();
		ClosePanelSpecialOfferFuel();
	}

	/// <summary>
	/// Closes the stop-engine panel first so the two never show together. The special-offer panel
	/// opens only when rewarded ads are ready and the current litre price still equals the initial
	/// price. For example, if an offer already lowered the price, no new offer appears until
	/// CloseFondoNafta resets the price.
	/// </summary>
	public virtual void OpenFondoNafta()
	{
		CloseFondoStopEngine();
		shiup.Play();
		controlTweenPanelNafta.PlayForward();
		panelNaftaStatus = true;
		if (statusManager.rewardedAdsReady && statusManager.precioLitroNafta == statusManager.precioLitroNaftaInicial)
		{
			OpenPanelSpecialOfferFuel();
		}
	}

	public virtual void CloseFondoToll()
	{
		controlTweenPanelToll.PlayReverse();
		shiup.Play();
		panelTollStatus = false;
	}

	public virtual void OpenFondoToll()
	{
		controlTweenPanelToll.PlayForward();
		shiup.Play();
		panelTollStatus = true;
	}

	public virtual void CloseFondoBuyHome()
	{
		controlTweenPanelBuyHome.PlayReverse();
		shiup.Play();
		panelBuyHomeStatus = false;
	}

	public virtual void OpenFondoBuyHome()
	{
		controlTweenPanelBuyHome.PlayForward();
		shiup.Play();
		panelBuyHomeStatus = true;
	}

	/// <summary>
	/// Sets the flag before the sound and tween, unlike the pause and toll methods. The order has
	/// no effect, because the tween and sound don't read the flag.
	/// </summary>
	public virtual void CloseFondoStopEngine()
	{
		stopEngineStatus = false;
		shiup.Play();
		controlTweenPanelStopEngine.PlayReverse();
	}

	public virtual void OpenFondoStopEngine()
	{
		stopEngineStatus = true;
		shiup.Play();
		controlTweenPanelStopEngine.PlayForward();
	}

	public virtual void CloseFondoStopEngineJob()
	{
		stopEngineJobStatus = false;
		shiup.Play();
		controlTweenPanelStopEngineJob.PlayReverse();
	}

	public virtual void OpenFondoStopEngineJob()
	{
		stopEngineJobStatus = true;
		shiup.Play();
		controlTweenPanelStopEngineJob.PlayForward();
	}

	public virtual void CloseFondoStopEngineCargo()
	{
		stopEngineCargoStatus = false;
		shiup.Play();
		controlTweenPanelStopEngineCargo.PlayReverse();
	}

	public virtual void OpenFondoStopEngineCargo()
	{
		stopEngineCargoStatus = true;
		shiup.Play();
		controlTweenPanelStopEngineCargo.PlayForward();
	}

	public virtual void CloseFondoLiftTrailerJob()
	{
		liftTrailerJobStatus = false;
		shiup.Play();
		controlTweenPanelLiftTrailerJob.PlayReverse();
	}

	public virtual void OpenFondoLiftTrailerJob()
	{
		liftTrailerJobStatus = true;
		shiup.Play();
		controlTweenPanelLiftTrailerJob.PlayForward();
	}

	public virtual void ClosePanelRepair()
	{
		panelRepairStatus = false;
		shiup.Play();
		controlTweenPanelRepair.PlayReverse();
	}

	public virtual void OpenPanelRepair()
	{
		panelRepairStatus = true;
		shiup.Play();
		controlTweenPanelRepair.PlayForward();
	}

	public virtual void ClosePanelRepairInJob()
	{
		panelRepairInJobStatus = false;
		shiup.Play();
		controlTweenPanelRepairInJob.PlayReverse();
	}

	public virtual void OpenPanelRepairInJob()
	{
		panelRepairInJobStatus = true;
		shiup.Play();
		controlTweenPanelRepairInJob.PlayForward();
	}

	public virtual void CloseFondoGenericText()
	{
		shiup.Play();
		controlTweenPanelGenericText.PlayReverse();
		panelGenericTextStatus = false;
	}

	/// <summary>
	/// An autoClose of zero or less leaves the panel open until it is closed explicitly. A positive
	/// value schedules CloseFondoGenericText by name after that many seconds.
	/// </summary>
	public virtual void OpenFondoGenericText(float autoClose)
	{
		shiup.Play();
		controlTweenPanelGenericText.PlayForward();
		panelGenericTextStatus = true;
		if (!(autoClose <= 0f))
		{
			// Invoke looks the method up by its string name, so renaming CloseFondoGenericText
			// would quietly stop the auto-close. A scheduled close still runs even if the panel
			// was closed and reopened in the meantime.
			Invoke("CloseFondoGenericText", autoClose);
		}
	}

	public virtual void CloseFondoNewLicense()
	{
		shiup.Play();
		controlTweenPanelNewLicense.PlayReverse();
		panelNewLicenseStatus = false;
	}

	/// <summary>
	/// Opens the license panel and picks its sprite from textNumber: 0, 1 and 2 each select a
	/// different license sprite. Any other value keeps whatever sprite was set last. autoClose
	/// works the same way as in OpenFondoGenericText.
	/// </summary>
	public virtual void OpenFondoNewLicense(float autoClose, int textNumber)
	{
		shiup.Play();
		controlTweenPanelNewLicense.PlayForward();
		panelNewLicenseStatus = true;
		if (textNumber == 0)
		{
			spriteNewLicense.spriteName = "licenseBB";
		}
		else if (textNumber == 1)
		{
			spriteNewLicense.spriteName = "licenseC";
		}
		else if (textNumber == 2)
		{
			spriteNewLicense.spriteName = "licenseD";
		}
		if (!(autoClose <= 0f))
		{
			Invoke("CloseFondoNewLicense", autoClose);
		}
	}

	/// <summary>
	/// The loading and load-cargo panels are shown and hidden by enabling the UIPanel component
	/// directly, with no tween, sound or status flag. CloseAll therefore never closes them.
	/// </summary>
	public virtual void OpenPanelLoading()
	{
		panelLoading.enabled = true;
	}

	public virtual void ClosePanelLoading()
	{
		panelLoading.enabled = false;
	}

	public virtual void OpenPanelLoadCargo()
	{
		panelLoadCargo.enabled = true;
	}

	public virtual void ClosePanelLoadCargo()
	{
		panelLoadCargo.enabled = false;
	}

	/// <summary>
	/// Reverses both result titles, whichever one was shown, and then slides the results panel out.
	/// </summary>
	public virtual void ClosePanelResults()
	{
		panelResultsStatus = false;
		controlTweenResultsTitle.PlayReverse();
		controlTweenResultsTitleNo.PlayReverse();
		controlTweenPanelResults.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Slides the results panel in, waits 0.4 s, then scales in one of two titles. When
	/// statusManager.canceledJob is set it uses the "No" title, otherwise the normal one, and then
	/// plays the plop sound. canceledJob is read after the wait, so its value at that moment
	/// decides the title.
	/// </summary>
	public virtual IEnumerator OpenPanelResults()
	{
		panelResultsStatus = true;
		controlTweenPanelResults.PlayForward();
		shiup.Play();
		yield return new WaitForSeconds(0.4f);
		if (statusManager.canceledJob)
		{
			controlTweenResultsTitleNo.PlayForward();
		}
		else
		{
			controlTweenResultsTitle.PlayForward();
		}
		plop.Play();
	}

	/// <summary>
	/// Besides the tween, sets estaActiva on the toolbar control so that component knows whether
	/// the toolbar is out.
	/// </summary>
	public virtual void OpenToolBar()
	{
		toolbarStatus = true;
		shiup.Play();
		controlTweenToolbar.PlayForward();
		toolbarControl.estaActiva = true;
	}

	public virtual void CloseToolBar()
	{
		toolbarStatus = false;
		shiup.Play();
		controlTweenToolbar.PlayReverse();
		toolbarControl.estaActiva = false;
	}

	/// <summary>
	/// Slides bottom bar 1 in and fades in the alpha tweens of both bottom-bar buttons, not only
	/// its own. It then marks the bar active and starts the bar's Timer coroutine on this
	/// component.
	/// </summary>
	public virtual void OpenToolBarBottom1()
	{
		toolbarBottomStatus1 = true;
		shiup.Play();
		controlTweenToolbarBottom1.PlayForward();
		controlTweenAlphaToolbarBottom1.PlayForward();
		controlTweenAlphaToolbarBottom2.PlayForward();
		controlBottomBar1.estaActiva = true;
		// The Timer coroutine runs under this MonoBehaviour, not the bar's own component, so it
		// stops if this object is disabled or destroyed.
		StartCoroutine(controlBottomBar1.Timer());
	}

	/// <summary>
	/// Reverses both buttons' alpha tweens even if bottom bar 2 is still out, so closing one bar
	/// also fades the other bar's button.
	/// </summary>
	public virtual void CloseToolBarBottom1()
	{
		toolbarBottomStatus1 = false;
		shiup.Play();
		controlTweenToolbarBottom1.PlayReverse();
		controlTweenAlphaToolbarBottom1.PlayReverse();
		controlTweenAlphaToolbarBottom2.PlayReverse();
		controlBottomBar1.estaActiva = false;
	}

	public virtual void OpenToolBarBottom2()
	{
		toolbarBottomStatus2 = true;
		shiup.Play();
		controlTweenToolbarBottom2.PlayForward();
		controlTweenAlphaToolbarBottom1.PlayForward();
		controlTweenAlphaToolbarBottom2.PlayForward();
		controlBottomBar2.estaActiva = true;
		StartCoroutine(controlBottomBar2.Timer());
	}

	public virtual void CloseToolBarBottom2()
	{
		toolbarBottomStatus2 = false;
		shiup.Play();
		controlTweenToolbarBottom2.PlayReverse();
		controlTweenAlphaToolbarBottom1.PlayReverse();
		controlTweenAlphaToolbarBottom2.PlayReverse();
		controlBottomBar2.estaActiva = false;
	}

	/// <summary>
	/// Uses the same inverted alpha sense as the HUD: PlayForward hides the time display and
	/// PlayReverse shows it.
	/// </summary>
	public virtual void CloseTime()
	{
		controlTweenTimeAlpha.PlayForward();
	}

	public virtual void OpenTime()
	{
		controlTweenTimeAlpha.PlayReverse();
	}

	/// <summary>
	/// Unlike the HUD and the time display, the parking bar shows on PlayForward and hides on
	/// PlayReverse, across its three parts.
	/// </summary>
	public virtual void OpenParkingBar()
	{
		tweenAlphaParkingBackground.PlayForward();
		tweenAlphaParkingForeground.PlayForward();
		tweenAlphaParkingLabel.PlayForward();
	}

	public virtual void CloseParkingBar()
	{
		tweenAlphaParkingBackground.PlayReverse();
		tweenAlphaParkingForeground.PlayReverse();
		tweenAlphaParkingLabel.PlayReverse();
	}

	/// <summary>
	/// Shows the third-party damage panel and closes it after 6 seconds. The wait isn't cancelled
	/// by an earlier close, so ClosePanelDamageThird runs again at the 6 s mark even if the panel
	/// was already closed. It replays the reverse tween and the sound.
	/// </summary>
	public virtual IEnumerator OpenPanelDamageThird()
	{
		panelDamageThirdStatus = true;
		controlTweenPanelDamageThird.PlayForward();
		shiup.Play();
		yield return new WaitForSeconds(6);
		ClosePanelDamageThird();
	}

	public virtual void ClosePanelDamageThird()
	{
		panelDamageThirdStatus = false;
		controlTweenPanelDamageThird.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Same 6-second auto-close as the damage panel, but the shutter sound plays on open.
	/// ClosePanelSpeedTicket still uses shiup.
	/// </summary>
	public virtual IEnumerator OpenPanelSpeedTicket()
	{
		panelSpeedTicketStatus = true;
		controlTweenPanelSpeedTicket.PlayForward();
		shutterSound.Play();
		yield return new WaitForSeconds(6);
		ClosePanelSpeedTicket();
	}

	public virtual void ClosePanelSpeedTicket()
	{
		panelSpeedTicketStatus = false;
		controlTweenPanelSpeedTicket.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Same flow as OpenPanelSpeedTicket, with the shutter sound on open and an automatic close
	/// after 6 seconds.
	/// </summary>
	public virtual IEnumerator OpenPanelRedLightTicket()
	{
		panelRedLightTicketStatus = true;
		controlTweenPanelRedLightTicket.PlayForward();
		shutterSound.Play();
		yield return new WaitForSeconds(6);
		ClosePanelRedLightTicket();
	}

	public virtual void ClosePanelRedLightTicket()
	{
		panelRedLightTicketStatus = false;
		controlTweenPanelRedLightTicket.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// The status flag is set before the pause panel is checked. If pause is open, it is closed
	/// first, so two shiup sounds play.
	/// </summary>
	public virtual void OpenPanelPedirGruaFuel()
	{
		panelPedirGruaFuelStatus = true;
		if (panelPauseStatus)
		{
			ClosePanelPause();
		}
		controlTweenPanelPedirGruaFuel.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelPedirGruaFuel()
	{
		panelPedirGruaFuelStatus = false;
		controlTweenPanelPedirGruaFuel.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Same order as OpenPanelPedirGruaFuel: the pause panel is closed if open, then this panel
	/// slides in.
	/// </summary>
	public virtual void OpenPanelPedirGruaHealth()
	{
		panelPedirGruaHealthStatus = true;
		if (panelPauseStatus)
		{
			ClosePanelPause();
		}
		controlTweenPanelPedirGruaHealth.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelPedirGruaHealth()
	{
		panelPedirGruaHealthStatus = false;
		controlTweenPanelPedirGruaHealth.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelBuyMoney()
	{
		panelBuyMoneyStatus = true;
		controlTweenPanelBuyMoney.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelBuyMoney()
	{
		panelBuyMoneyStatus = false;
		controlTweenPanelBuyMoney.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelOutOfTime()
	{
		panelOutOfTimeStatus = true;
		controlTweenPanelOutOfTime.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelOutOfTime()
	{
		panelOutOfTimeStatus = false;
		controlTweenPanelOutOfTime.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelInJobFuel()
	{
		panelInJobFuelStatus = true;
		controlTweenPanelInJobFuel.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelInJobFuel()
	{
		panelInJobFuelStatus = false;
		controlTweenPanelInJobFuel.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelStuck()
	{
		panelStuckStatus = true;
		controlTweenPanelStuck.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelStuck()
	{
		panelStuckStatus = false;
		controlTweenPanelStuck.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelStuckInJob()
	{
		panelStuckInJobStatus = true;
		controlTweenPanelStuckInJob.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelStuckInJob()
	{
		panelStuckInJobStatus = false;
		controlTweenPanelStuckInJob.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelLowFuelAds()
	{
		panelLowFuelAdsStatus = true;
		controlTweenPanelLowFuelAds.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelLowFuelAds()
	{
		panelLowFuelAdsStatus = false;
		controlTweenPanelLowFuelAds.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// An autoClose above zero schedules ClosePanelWonFuel by name. Zero or less keeps the panel up
	/// until closed.
	/// </summary>
	public virtual void OpenPanelWonFuel(float autoClose)
	{
		panelWonFuelStatus = true;
		controlTweenPanelWonFuel.PlayForward();
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			Invoke("ClosePanelWonFuel", autoClose);
		}
	}

	public virtual void ClosePanelWonFuel()
	{
		panelWonFuelStatus = false;
		controlTweenPanelWonFuel.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Same auto-close rule as OpenPanelWonFuel, targeting ClosePanelWonFuelDiscount by name.
	/// </summary>
	public virtual void OpenPanelWonFuelDiscount(float autoClose)
	{
		panelWonFuelDiscountStatus = true;
		controlTweenPanelWonFuelDiscount.PlayForward();
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			Invoke("ClosePanelWonFuelDiscount", autoClose);
		}
	}

	public virtual void ClosePanelWonFuelDiscount()
	{
		panelWonFuelDiscountStatus = false;
		controlTweenPanelWonFuelDiscount.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelLowTimeAds()
	{
		panelLowTimeAdsStatus = true;
		controlTweenPanelLowTimeAds.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelLowTimeAds()
	{
		panelLowTimeAdsStatus = false;
		controlTweenPanelLowTimeAds.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelSpecialOfferFuel()
	{
		panelSpecialOfferFuelStatus = true;
		controlTweenPanelSpecialOfferFuel.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelSpecialOfferFuel()
	{
		panelSpecialOfferFuelStatus = false;
		controlTweenPanelSpecialOfferFuel.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Same auto-close rule, scheduling ClosePanelWonTime by name when autoClose is positive.
	/// </summary>
	public virtual void OpenPanelWonTime(float autoClose)
	{
		panelWonTimeStatus = true;
		controlTweenPanelWonTime.PlayForward();
		shiup.Play();
		if (!(autoClose <= 0f))
		{
			Invoke("ClosePanelWonTime", autoClose);
		}
	}

	public virtual void ClosePanelWonTime()
	{
		panelWonTimeStatus = false;
		controlTweenPanelWonTime.PlayReverse();
		shiup.Play();
	}

	public virtual void OpenPanelInJobHealth()
	{
		panelInJobHealthStatus = true;
		controlTweenPanelInJobHealth.PlayForward();
		shiup.Play();
	}

	public virtual void ClosePanelInJobHealth()
	{
		panelInJobHealthStatus = false;
		controlTweenPanelInJobHealth.PlayReverse();
		shiup.Play();
	}

	/// <summary>
	/// Shows the big-map labels by setting the panel alpha straight to 1, with no tween or sound,
	/// so the change is instant.
	/// </summary>
	public virtual void OpenPanelBigMapLabels()
	{
		panelBigMapLabelsStatus = true;
		panelBigMapLabels.alpha = 1f;
	}

	/// <summary>
	/// Hides the big-map labels at once by setting alpha to 0. The panel stays enabled.
	/// </summary>
	public virtual void ClosePanelBigMapLabels()
	{
		panelBigMapLabelsStatus = false;
		panelBigMapLabels.alpha = 0f;
	}

	/// <summary>
	/// Does nothing unless panelControlsStatus is set. When it is, this disables the collider and
	/// first child sprite of each control, including the camera button, which CloseControls never
	/// touches. The objects stay active and panelControlsStatus stays true, so OpenTouchControls
	/// can restore them.
	/// </summary>
	public virtual void CloseTouchControls()
	{
		print("CloseTouch");
		if (panelControlsStatus)
		{
			((BoxCollider)aceleradorButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)aceleradorButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((BoxCollider)frenoButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)frenoButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((BoxCollider)hornButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)hornButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = false;
			((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = false;
			// Hides the start button in every case. OpenTouchControls shows it again only when the
			// engine is off.
			botonArranqueGrande.PlayForward();
			((BoxCollider)longBeamButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)longBeamButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
			((BoxCollider)camButton.GetComponent(typeof(BoxCollider))).enabled = false;
			((UISprite)camButton.GetComponentInChildren(typeof(UISprite))).enabled = false;
		}
	}

	/// <summary>
	/// Reverses CloseTouchControls, and likewise acts only while panelControlsStatus is set. It
	/// restores the gear controls when dashboardManager.engineOn is set, otherwise it fades the
	/// start button in, then re-enables the long-beam and camera buttons.
	/// </summary>
	public virtual void OpenTouchControls()
	{
		print("openTouch");
		if (panelControlsStatus)
		{
			((BoxCollider)aceleradorButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)aceleradorButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			((BoxCollider)frenoButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)frenoButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			((BoxCollider)hornButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)hornButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			if (dashboardManager.engineOn)
			{
				((BoxCollider)shiftGearButton.GetComponent(typeof(BoxCollider))).enabled = true;
				((UISprite)shiftGearButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
				((UILabel)labelGear.GetComponent(typeof(UILabel))).enabled = true;
				((UISprite)labelGear.GetComponentInChildren(typeof(UISprite))).enabled = true;
				print("Abrio Gears");
			}
			else
			{
				botonArranqueGrande.PlayReverse();
				print("Abrio Boton");
			}
			((BoxCollider)longBeamButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)longBeamButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
			((BoxCollider)camButton.GetComponent(typeof(BoxCollider))).enabled = true;
			((UISprite)camButton.GetComponentInChildren(typeof(UISprite))).enabled = true;
		}
	}

	/// <summary>
	/// Closes each panel CloseAll handles and shows the watermark panel for three end-of-frame
	/// yields, so the watermark is drawn in those rendered frames. It then hides the watermark and
	/// reopens only the HUD and the controls. Other panels that were open before are not restored,
	/// and the controls are reopened even if they were closed beforehand.
	/// </summary>
	public virtual IEnumerator PanelScreenShot()
	{
		CloseAll();
		panelWaterMark.enabled = true;
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		panelWaterMark.enabled = false;
		OpenPanel("PanelHud", 0, 0f);
		OpenControls();
	}

	/// <summary>
	/// Shows generic text 4 for 4 seconds and disables the screenshot button's collider for the
	/// same 4 seconds, so the button can't be pressed again while the message is up. Both times are
	/// 4 s; changing one without the other lets them drift apart.
	/// </summary>
	public virtual IEnumerator ScreenShotLoggin()
	{
		OpenPanel("PanelGenericText", 4, 4f);
		((BoxCollider)buttonScreenShot.GetComponent(typeof(BoxCollider))).enabled = false;
		yield return new WaitForSeconds(4);
		((BoxCollider)buttonScreenShot.GetComponent(typeof(BoxCollider))).enabled = true;
	}

	/// <summary>
	/// Fills the references through GameObject.Find by exact scene object name plus GetComponent,
	/// then casts the results. A renamed or missing object makes Find return null, and the
	/// following GetComponent call fails. Start and the open and close methods use these fields, so
	/// this must run first. hornButton is bound to the object named "handBrake".
	/// </summary>
	public virtual void Main()
	{
		levelManager = (LevelManager)GetComponent(typeof(LevelManager));
		statusManager = (StatusManager)GetComponent(typeof(StatusManager));
		controlBottomBar1 = (ControlBottomBar)GameObject.Find("ButtonBottomToolBar1").GetComponent(typeof(ControlBottomBar));
		controlBottomBar2 = (ControlBottomBar)GameObject.Find("ButtonBottomToolBar2").GetComponent(typeof(ControlBottomBar));
		panelLoading = (UIPanel)GameObject.Find("PanelLoading").GetComponent(typeof(UIPanel));
		panelLoadCargo = (UIPanel)GameObject.Find("PanelLoadCargo").GetComponent(typeof(UIPanel));
		panelFadeIn = (UIPanel)GameObject.Find("PanelFadeIn").GetComponent(typeof(UIPanel));
		panelWaterMark = (UIPanel)GameObject.Find("PanelWaterMark").GetComponent(typeof(UIPanel));
		volanteGUI = (RotableGui)GameObject.Find("Volante GUI").GetComponent(typeof(RotableGui));
		aceleradorButton = GameObject.Find("acelerador");
		frenoButton = GameObject.Find("freno");
		hornButton = GameObject.Find("handBrake");
		shiftGearButton = GameObject.Find("shiftGear");
		botonArranqueGrande = (TweenAlpha)GameObject.Find("BotonArranqueGrande").GetComponent(typeof(TweenAlpha));
		lightArranqueGde = (UISprite)GameObject.Find("SpriteLightArranque").GetComponent(typeof(UISprite));
		labelGear = GameObject.Find("LabelGear");
		longBeamButton = GameObject.Find("ButtonLongLightBeam");
		camButton = GameObject.Find("CamButton");
		camMap = (Camera)GameObject.Find("CameraMap").GetComponent(typeof(Camera));
		shiup = (AudioSource)GameObject.Find("ShiupSound").GetComponent(typeof(AudioSource));
		plop = (AudioSource)GameObject.Find("Plop").GetComponent(typeof(AudioSource));
		registerCash = (AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
		shutterSound = (AudioSource)GameObject.Find("ShutterSound").GetComponent(typeof(AudioSource));
		// The HUD, toolbar, bottom-bar and panel lookups must all succeed, because CloseAll and
		// OpenPanel call into these tweens without null checks.
		panelHud = (TweenAlpha)GameObject.Find("Panel HUD").GetComponent(typeof(TweenAlpha));
		panelBigMapLabels = (UIPanel)GameObject.Find("PanelBigMapLabels").GetComponent(typeof(UIPanel));
		controlTweenPanelResults = (TweenPosition)GameObject.Find("PanelResults").GetComponent(typeof(TweenPosition));
		controlTweenToolbar = (TweenPosition)GameObject.Find("ToolbarSprite").GetComponent(typeof(TweenPosition));
		controlTweenToolbarBottom1 = (TweenPosition)GameObject.Find("BottomCenterContainer1").GetComponent(typeof(TweenPosition));
		controlTweenToolbarBottom2 = (TweenPosition)GameObject.Find("BottomCenterContainer2").GetComponent(typeof(TweenPosition));
		controlTweenAlphaToolbarBottom1 = (TweenAlpha)GameObject.Find("ButtonBottomToolBar1").GetComponent(typeof(TweenAlpha));
		controlTweenAlphaToolbarBottom2 = (TweenAlpha)GameObject.Find("ButtonBottomToolBar2").GetComponent(typeof(TweenAlpha));
		controlTweenCamButton = (TweenPosition)GameObject.Find("CamButton").GetComponent(typeof(TweenPosition));
		controlTweenCamButtonAlpha = (TweenAlpha)GameObject.Find("CamButton").GetComponentInChildren(typeof(TweenAlpha));
		controlTweenTimeAlpha = (TweenAlpha)GameObject.Find("FondoTime").GetComponent(typeof(TweenAlpha));
		tweenAlphaParkingBackground = (TweenAlpha)GameObject.Find("ParkingBarBackground").GetComponent(typeof(TweenAlpha));
		tweenAlphaParkingForeground = (TweenAlpha)GameObject.Find("ParkingBarForeground").GetComponent(typeof(TweenAlpha));
		tweenAlphaParkingLabel = (TweenAlpha)GameObject.Find("ParkingBarLabel").GetComponent(typeof(TweenAlpha));
		controlTweenPanelPause = (TweenPosition)GameObject.Find("Panel Pause").GetComponent(typeof(TweenPosition));
		controlTweenPanelStopEngine = (TweenPosition)GameObject.Find("PanelStopEngine").GetComponent(typeof(TweenPosition));
		controlTweenPanelStopEngineJob = (TweenPosition)GameObject.Find("PanelStopEngineJob").GetComponent(typeof(TweenPosition));
		controlTweenPanelStopEngineCargo = (TweenPosition)GameObject.Find("PanelStopEngineCargo").GetComponent(typeof(TweenPosition));
		controlTweenPanelLiftTrailerJob = (TweenPosition)GameObject.Find("PanelLiftTrailerJob").GetComponent(typeof(TweenPosition));
		controlTweenPanelRepair = (TweenPosition)GameObject.Find("PanelRepair").GetComponent(typeof(TweenPosition));
		controlTweenPanelRepairInJob = (TweenPosition)GameObject.Find("PanelRepairInJob").GetComponent(typeof(TweenPosition));
		controlTweenPanelGenericText = (TweenPosition)GameObject.Find("PanelGenericText").GetComponent(typeof(TweenPosition));
		controlTweenPanelNewLicense = (TweenPosition)GameObject.Find("PanelNewLicense").GetComponent(typeof(TweenPosition));
		controlTweenPanelNafta = (TweenPosition)GameObject.Find("PanelNafta").GetComponent(typeof(TweenPosition));
		controlTweenPanelToll = (TweenPosition)GameObject.Find("PanelToll").GetComponent(typeof(TweenPosition));
		controlTweenPanelBuyHome = (TweenPosition)GameObject.Find("PanelBuyHome").GetComponent(typeof(TweenPosition));
		controlTweenResultsTitle = (TweenScale)GameObject.Find("LabelResultsTitle").GetComponent(typeof(TweenScale));
		controlTweenResultsTitleNo = (TweenScale)GameObject.Find("LabelResultsTitleNo").GetComponent(typeof(TweenScale));
		controlTweenPanelDamageThird = (TweenPosition)GameObject.Find("PanelDamageThirdParties").GetComponent(typeof(TweenPosition));
		controlTweenPanelSpeedTicket = (TweenPosition)GameObject.Find("PanelSpeedTicket").GetComponent(typeof(TweenPosition));
		controlTweenPanelRedLightTicket = (TweenPosition)GameObject.Find("PanelRedLightTicket").GetComponent(typeof(TweenPosition));
		controlTweenPanelPedirGruaFuel = (TweenPosition)GameObject.Find("PanelPedirGruaFuel").GetComponent(typeof(TweenPosition));
		controlTweenPanelPedirGruaHealth = (TweenPosition)GameObject.Find("PanelPedirGruaHealth").GetComponent(typeof(TweenPosition));
		controlTweenPanelBuyMoney = (TweenPosition)GameObject.Find("PanelBuyMoney").GetComponent(typeof(TweenPosition));
		controlTweenPanelOutOfTime = (TweenPosition)GameObject.Find("PanelOutOfTime").GetComponent(typeof(TweenPosition));
		controlTweenPanelInJobFuel = (TweenPosition)GameObject.Find("PanelInJobFuel").GetComponent(typeof(TweenPosition));
		controlTweenPanelInJobHealth = (TweenPosition)GameObject.Find("PanelInJobHealth").GetComponent(typeof(TweenPosition));
		controlTweenPanelStuck = (TweenPosition)GameObject.Find("PanelStuck").GetComponent(typeof(TweenPosition));
		controlTweenPanelStuckInJob = (TweenPosition)GameObject.Find("PanelStuckInJob").GetComponent(typeof(TweenPosition));
		controlTweenPanelLowFuelAds = (TweenPosition)GameObject.Find("PanelLowFuelAds").GetComponent(typeof(TweenPosition));
		controlTweenPanelWonFuel = (TweenPosition)GameObject.Find("PanelWonFuel").GetComponent(typeof(TweenPosition));
		controlTweenPanelLowTimeAds = (TweenPosition)GameObject.Find("PanelLowTimeAds").GetComponent(typeof(TweenPosition));
		controlTweenPanelWonTime = (TweenPosition)GameObject.Find("PanelWonTime").GetComponent(typeof(TweenPosition));
		controlTweenPanelSpecialOfferFuel = (TweenPosition)GameObject.Find("PanelSpecialOfferFuel").GetComponent(typeof(TweenPosition));
		controlTweenPanelWonFuelDiscount = (TweenPosition)GameObject.Find("PanelWonFuelDiscount").GetComponent(typeof(TweenPosition));
		labelTraductor = (LabelTraductorInGame)GameObject.Find("LabelGenericText").GetComponent(typeof(LabelTraductorInGame));
		labelTraductorNewLicense = (LabelTraductorInGame)GameObject.Find("LabelNewLicense").GetComponent(typeof(LabelTraductorInGame));
		spriteNewLicense = (UISprite)GameObject.Find("SpriteNewLicense").GetComponent(typeof(UISprite));
		buttonScreenShot = GameObject.Find("ButtonScreenShot");
	}
}
