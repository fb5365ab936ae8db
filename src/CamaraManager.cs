/*
 * Switches the driving view among a set of scene cameras and keeps everything tied to the view in
 * step with it. Main fills the references by scene-name lookups. Start puts the cockpit camera
 * (cam2) on and, half a second later, runs Camara2 and, under some settings, a loop that keeps a
 * detector object on the active camera. Each Camara method enables its camera, moves the
 * MainCamera tag to it, toggles the follow, swipe and accelerometer controllers, picks interior or
 * exterior engine sound, sets projector shadows and shows or hides the camera and mirror buttons.
 * The string currentCam and the int mirror are shared state: currentCam limits mirror cycling to
 * the cockpit, and mirror keeps the chosen mirror layout so Camara2 can restore it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CamaraManager : MonoBehaviour
{
	private LevelManager levelManager;

	private MapSystem mapManager;

	private DashboardManager dashboardManager;

	[HideInInspector]
	public ProjectorTrigger projectorTriggerPlayer;

	public ProjectorTrigger projectorTriggerTrailer;

	public Camera cam1;

	public Camera cam2;

	public Camera cam3;

	public Camera cam4;

	public Camera camEspejo;

	public Camera camEspejo2;

	public Camera camEnganche;

	public Camera camBack;

	public Camera camWaterSplash;

	[HideInInspector]
	public AudioListener audioListenerHeli;

	[HideInInspector]
	public MuteSound muteSound;

	[HideInInspector]
	public CamSmoothFollow camSmoothFollowCam1;

	[HideInInspector]
	public CamSmoothFollow camSmoothFollowCam4;

	[HideInInspector]
	public CamSmoothFollow camSmoothFollowSplash;

	[HideInInspector]
	public AdaptativeCamSmoothFollow adaptativeCamSmoothFollowCam1;

	[HideInInspector]
	public AdaptativeCamSmoothFollow adaptativeCamSmoothFollowCam4;

	[HideInInspector]
	public AcelerometerCam acelerometerCam;

	private StatusManager statusManager;

	private PanelsManagerInGame panelsManagerInGame;

	[HideInInspector]
	public BotonEnganche botonEnganche;

	[HideInInspector]
	public SwitchSoundEngine switchSoundEngineIdle;

	[HideInInspector]
	public SwitchSoundEngine switchSoundEngineMid;

	[HideInInspector]
	public SwitchSoundEngine switchSoundEngineHi;

	[HideInInspector]
	public SwitchSoundEngine switchSoundEngineTurbo;

	[HideInInspector]
	public SwitchSoundEngine switchSoundStopEngine;

	[HideInInspector]
	public SwitchSoundEngine switchSoundStartEngine;

	public TweenAlpha camZoomIn;

	public TweenAlpha camZoomOut;

	public TweenAlpha camLockRotate;

	public CamZoom camZoom;

	public TweenAlpha mirrorButton;

	[HideInInspector]
	public CamSwipe camSwipe;

	[HideInInspector]
	public CamSwipeCockpit camSwipeCockpit;

	[HideInInspector]
	public GameObject resetCamButton;

	/// <summary>
	/// Object that DetectProject moves onto the active camera's pose; Start destroys it when that
	/// loop isn't started.
	/// </summary>
	public GameObject detectProject;

	/// <summary>
	/// The camera whose position and rotation DetectProject copies; every view-switch method
	/// repoints it at the camera it enables.
	/// </summary>
	public Camera detectProjectTarget;

	/// <summary>
	/// Name of the active view: "cam1", "cam2", "cam3", "cam4", "camEnganche", "camBack" or
	/// "camWaterSplash". SwitchMirrors only acts while it is "cam2".
	/// </summary>
	public string currentCam;

	/// <summary>
	/// Mirror layout: 0 = none, 1 = camEspejo only, 2 = camEspejo2 only, 3 = both. Any value
	/// outside 0–3 makes SwitchMirrors and SetMirrors do nothing.
	/// </summary>
	public int mirror;

	public virtual void Awake()
	{
		// On a multiplayer server this component removes itself (its GameObject stays), so none of
		// the camera switching runs there.
		if (MPServer.isServerMP)
		{
			UnityEngine.Object.Destroy(this);
		}
	}

	public virtual IEnumerator Start()
	{
		// Puts the scene into the cockpit view straight away, before the half-second wait, so cam2
		// is the only enabled view camera and carries the MainCamera tag from the first frame.
		cam1.enabled = false;
		cam2.enabled = true;
		cam3.enabled = false;
		cam4.enabled = false;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = false;
		camWaterSplash.enabled = false;
		currentCam = "cam2";
		audioListenerHeli.enabled = true;
		detectProjectTarget = cam2;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowCam4.enabled = false;
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "Untagged";
		cam2.tag = "MainCamera";
		cam3.tag = "Untagged";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "Untagged";
		camSwipe.enabled = false;
		acelerometerCam.enabled = false;
		resetCamButton.GetComponent<BoxCollider>().enabled = true;
		// Runs alongside Start: camEspejo is on for one frame, then off again.
		StartCoroutine(DelayInverse());
		yield return new WaitForSeconds(0.5f);
		// The detector loop is only started when projectors are on and dynamic shadows are off; in
		// every other case the detector object is destroyed, and detectProject then refers to a
		// destroyed object.
		if (!levelManager.dynamicShadows && levelManager.projectorsOn)
		{
			StartCoroutine(DetectProject());
		}
		else
		{
			UnityEngine.Object.Destroy(detectProject);
		}
		// Completes the cockpit setup that the lines above skip: engine sound, controller choice,
		// mirror layout and buttons.
		Camara2();
	}

	/// <summary>
	/// Never ends on its own, since detectOn is set back to true on each pass; it stops only when
	/// the coroutine is stopped or this object is destroyed. Every 0.08 s, about 12.5 times a
	/// second, it copies the pose of whichever camera detectProjectTarget points at at that moment.
	/// </summary>
	public virtual IEnumerator DetectProject()
	{
		for (bool detectOn = true; detectOn; detectOn = true)
		{
			detectProject.transform.position = detectProjectTarget.transform.position;
			detectProject.transform.rotation = detectProjectTarget.transform.rotation;
			yield return new WaitForSeconds(0.08f);
		}
	}

	public virtual IEnumerator Camara1()
	{
		// trailerCatched is always true, so the test below reduces to whether
		// botonEnganche.enganchado is true.
		bool trailerCatched = true;
		cam1.enabled = true;
		cam2.enabled = false;
		cam3.enabled = false;
		cam4.enabled = false;
		camEnganche.enabled = false;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camBack.enabled = false;
		camWaterSplash.enabled = false;
		audioListenerHeli.enabled = true;
		detectProjectTarget = cam1;
		camSmoothFollowCam1.enabled = true;
		camSmoothFollowCam4.enabled = false;
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "MainCamera";
		cam2.tag = "Untagged";
		cam3.tag = "Untagged";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "Untagged";
		SwitchSoundExt();
		currentCam = "cam1";
		camSwipe.enabled = true;
		resetCamButton.GetComponent<BoxCollider>().enabled = true;
		acelerometerCam.enabled = false;
		camSwipeCockpit.enabled = false;
		dashboardManager.camCockpit = false;
		// The (bool) casts use Unity's object test, so an absent or destroyed trigger is skipped.
		// In this chase view both player and trailer get Shadow.
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.Shadow();
		}
		if ((bool)projectorTriggerTrailer)
		{
			projectorTriggerTrailer.Shadow();
		}
		// Resumes after this frame has rendered, so the follow profile and the button tweens below
		// run one frame after the camera switch.
		yield return new WaitForEndOfFrame();
		// Chooses the follow profile by hook state: hooked uses SwitchWithTrailer, otherwise
		// SwitchNoTrailer.
		if (botonEnganche.enganchado == trailerCatched)
		{
			adaptativeCamSmoothFollowCam1.SwitchWithTrailer();
		}
		else
		{
			adaptativeCamSmoothFollowCam1.SwitchNoTrailer();
		}
		OpenCamControls();
		CloseMirrorControl();
	}

	/// <summary>
	/// Cockpit view. Unlike the other views it leaves camEspejo and camEspejo2 as they are until
	/// SetMirrors applies the stored mirror layout.
	/// </summary>
	public virtual void Camara2()
	{
		cam1.enabled = false;
		cam2.enabled = true;
		cam3.enabled = false;
		cam4.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = false;
		camWaterSplash.enabled = false;
		audioListenerHeli.enabled = true;
		detectProjectTarget = cam2;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowCam4.enabled = false;
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "Untagged";
		cam2.tag = "MainCamera";
		cam3.tag = "Untagged";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "Untagged";
		// Only this view uses interior engine sound; every other Camara method calls
		// SwitchSoundExt.
		SwitchSoundInt();
		acelerometerCam.enabled = true;
		acelerometerCam.CenterCam();
		camSwipe.enabled = false;
		resetCamButton.GetComponent<BoxCollider>().enabled = true;
		currentCam = "cam2";
		// Starts a new Agujas coroutine on the dashboard each time this method runs.
		StartCoroutine(dashboardManager.Agujas());
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.NoShadow();
		}
		// The trailer's shadow is only turned off while it is hooked; an unhooked trailer keeps
		// whatever shadow state it had.
		if ((bool)projectorTriggerTrailer && botonEnganche.enganchado)
		{
			projectorTriggerTrailer.NoShadow();
		}
		// Final controller choice for the cockpit: "swipe" turns the accelerometer off again and
		// enables cockpit swipe; any other value keeps the accelerometer on and recentred. The
		// accelerometer lines just above are therefore overridden here.
		if (levelManager.camCockpitControl == "swipe")
		{
			acelerometerCam.enabled = false;
			camSwipeCockpit.enabled = true;
		}
		else
		{
			camSwipeCockpit.enabled = false;
			acelerometerCam.enabled = true;
			acelerometerCam.CenterCam();
		}
		SetMirrors();
		CloseCamControls();
		OpenMirrorControl();
	}

	/// <summary>
	/// Fixed view with no camera controls: reset button collider off, swipe and accelerometer off,
	/// zoom and mirror buttons hidden.
	/// </summary>
	public virtual void Camara3()
	{
		cam1.enabled = false;
		cam2.enabled = false;
		cam3.enabled = true;
		cam4.enabled = false;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = false;
		camWaterSplash.enabled = false;
		audioListenerHeli.enabled = true;
		detectProjectTarget = cam3;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowCam4.enabled = false;
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "Untagged";
		cam2.tag = "Untagged";
		cam3.tag = "MainCamera";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "Untagged";
		SwitchSoundExt();
		acelerometerCam.enabled = false;
		camSwipeCockpit.enabled = false;
		camSwipe.enabled = false;
		resetCamButton.GetComponent<BoxCollider>().enabled = false;
		currentCam = "cam3";
		dashboardManager.camCockpit = false;
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.NoShadow();
		}
		if ((bool)projectorTriggerTrailer && botonEnganche.enganchado)
		{
			projectorTriggerTrailer.NoShadow();
		}
		CloseCamControls();
		CloseMirrorControl();
	}

	/// <summary>
	/// Same steps and timing as Camara1, but for cam4 and its own follow components.
	/// </summary>
	public virtual IEnumerator Camara4()
	{
		bool trailerCatched = true;
		cam1.enabled = false;
		cam2.enabled = false;
		cam3.enabled = false;
		cam4.enabled = true;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = false;
		camWaterSplash.enabled = false;
		audioListenerHeli.enabled = true;
		detectProjectTarget = cam4;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowCam4.enabled = true;
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "Untagged";
		cam2.tag = "Untagged";
		cam3.tag = "Untagged";
		cam4.tag = "MainCamera";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "Untagged";
		SwitchSoundExt();
		acelerometerCam.enabled = false;
		camSwipeCockpit.enabled = false;
		camSwipe.enabled = true;
		resetCamButton.GetComponent<BoxCollider>().enabled = true;
		currentCam = "cam4";
		dashboardManager.camCockpit = false;
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.Shadow();
		}
		if ((bool)projectorTriggerTrailer)
		{
			projectorTriggerTrailer.Shadow();
		}
		yield return new WaitForEndOfFrame();
		if (botonEnganche.enganchado == trailerCatched)
		{
			adaptativeCamSmoothFollowCam4.SwitchWithTrailer();
		}
		else
		{
			adaptativeCamSmoothFollowCam4.SwitchNoTrailer();
		}
		OpenCamControls();
		CloseMirrorControl();
	}

	public virtual void CamaraEnganche()
	{
		// The hitch camera is only shown while nothing is hooked; with a trailer hooked the call
		// goes to the Camara1 chase view instead.
		if (!botonEnganche.enganchado)
		{
			cam1.enabled = false;
			cam2.enabled = false;
			cam3.enabled = false;
			cam4.enabled = false;
			camEspejo.enabled = false;
			camEspejo2.enabled = false;
			camEnganche.enabled = true;
			camWaterSplash.enabled = false;
			audioListenerHeli.enabled = true;
			camBack.enabled = false;
			detectProjectTarget = camEnganche;
			camSmoothFollowCam1.enabled = false;
			camSmoothFollowCam4.enabled = false;
			camSmoothFollowSplash.enabled = false;
			cam1.tag = "Untagged";
			cam2.tag = "Untagged";
			cam3.tag = "Untagged";
			cam4.tag = "Untagged";
			camEspejo.tag = "Untagged";
			camEnganche.tag = "MainCamera";
			camBack.tag = "Untagged";
			camWaterSplash.tag = "Untagged";
			SwitchSoundExt();
			acelerometerCam.enabled = false;
			camSwipeCockpit.enabled = false;
			camSwipe.enabled = false;
			resetCamButton.GetComponent<BoxCollider>().enabled = false;
			dashboardManager.camCockpit = false;
			currentCam = "camEnganche";
			if ((bool)projectorTriggerPlayer)
			{
				projectorTriggerPlayer.NoShadow();
			}
			if ((bool)projectorTriggerTrailer)
			{
				projectorTriggerTrailer.Shadow();
			}
		}
		else
		{
			// StartCoroutine runs Camara1 synchronously up to its WaitForEndOfFrame, so Camara1
			// has already switched cameras when the two Close calls below run. Its OpenCamControls
			// comes after them, at the end of the frame, so the camera buttons end up shown and
			// the mirror button hidden.
			StartCoroutine(Camara1());
		}
		CloseCamControls();
		CloseMirrorControl();
	}

	/// <summary>
	/// camSmoothFollowCam4 is not switched off here, so it keeps whatever state the previous view
	/// left.
	/// </summary>
	public virtual IEnumerator CamaraBack()
	{
		cam1.enabled = false;
		cam2.enabled = false;
		cam3.enabled = false;
		cam4.enabled = false;
		camWaterSplash.enabled = false;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = true;
		audioListenerHeli.enabled = true;
		detectProjectTarget = camBack;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowSplash.enabled = false;
		// During this 0.01 s wait camBack already renders, but the previous camera still holds the
		// MainCamera tag, so Camera.main still returns the old camera.
		yield return new WaitForSeconds(0.01f);
		cam1.tag = "Untagged";
		cam2.tag = "Untagged";
		cam3.tag = "Untagged";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "MainCamera";
		camWaterSplash.tag = "Untagged";
		SwitchSoundExt();
		acelerometerCam.enabled = false;
		camSwipeCockpit.enabled = false;
		camSwipe.enabled = false;
		resetCamButton.GetComponent<BoxCollider>().enabled = false;
		currentCam = "camBack";
		dashboardManager.camCockpit = false;
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.NoShadow();
		}
		if ((bool)projectorTriggerTrailer)
		{
			projectorTriggerTrailer.NoShadow();
		}
		CloseCamControls();
		CloseMirrorControl();
	}

	public virtual IEnumerator CamaraWaterSplash()
	{
		// The splash follow runs for about 0.1 s before the splash camera is shown and is switched
		// off 0.01 s after, so it only acts inside that window.
		camSmoothFollowSplash.enabled = true;
		yield return new WaitForSeconds(0.1f);
		cam1.enabled = false;
		cam2.enabled = false;
		cam3.enabled = false;
		cam4.enabled = false;
		camWaterSplash.enabled = true;
		camEspejo.enabled = false;
		camEspejo2.enabled = false;
		camEnganche.enabled = false;
		camBack.enabled = false;
		audioListenerHeli.enabled = true;
		detectProjectTarget = camWaterSplash;
		camSmoothFollowCam1.enabled = false;
		camSmoothFollowCam4.enabled = false;
		yield return new WaitForSeconds(0.01f);
		camSmoothFollowSplash.enabled = false;
		cam1.tag = "Untagged";
		cam2.tag = "Untagged";
		cam3.tag = "Untagged";
		cam4.tag = "Untagged";
		camEspejo.tag = "Untagged";
		camEnganche.tag = "Untagged";
		camBack.tag = "Untagged";
		camWaterSplash.tag = "MainCamera";
		SwitchSoundExt();
		acelerometerCam.enabled = false;
		camSwipeCockpit.enabled = false;
		camSwipe.enabled = false;
		resetCamButton.GetComponent<BoxCollider>().enabled = false;
		currentCam = "camWaterSplash";
		dashboardManager.camCockpit = false;
		if ((bool)projectorTriggerPlayer)
		{
			projectorTriggerPlayer.Shadow();
		}
		if ((bool)projectorTriggerTrailer)
		{
			projectorTriggerTrailer.Shadow();
		}
		CloseCamControls();
		CloseMirrorControl();
	}

	/// <summary>
	/// Called once from Start; it turns camEspejo on for one frame and off the next, leaving it
	/// disabled.
	/// </summary>
	public virtual IEnumerator DelayInverse()
	{
		yield return null;
		camEspejo.enabled = true;
		yield return null;
		camEspejo.enabled = false;
	}

	/// <summary>
	/// Steps through the mirror layouts in the order 0→1→2→3→0 on each call, but only in the
	/// cockpit view; elsewhere the call changes nothing. Example: mirror = 2 in the cockpit turns
	/// both mirrors on and stores 3.
	/// </summary>
	public virtual void SwitchMirrors()
	{
		if (currentCam == "cam2")
		{
			if (mirror == 0)
			{
				camEspejo.enabled = true;
				camEspejo2.enabled = false;
				mirror = 1;
			}
			else if (mirror == 1)
			{
				camEspejo.enabled = false;
				camEspejo2.enabled = true;
				mirror = 2;
			}
			else if (mirror == 2)
			{
				camEspejo.enabled = true;
				camEspejo2.enabled = true;
				mirror = 3;
			}
			else if (mirror == 3)
			{
				camEspejo.enabled = false;
				camEspejo2.enabled = false;
				mirror = 0;
			}
		}
	}

	/// <summary>
	/// Applies the stored layout without changing mirror, so leaving the cockpit and coming back
	/// through Camara2 restores the last choice.
	/// </summary>
	public virtual void SetMirrors()
	{
		if (mirror == 0)
		{
			camEspejo.enabled = false;
			camEspejo2.enabled = false;
		}
		else if (mirror == 1)
		{
			camEspejo.enabled = true;
			camEspejo2.enabled = false;
		}
		else if (mirror == 2)
		{
			camEspejo.enabled = false;
			camEspejo2.enabled = true;
		}
		else if (mirror == 3)
		{
			camEspejo.enabled = true;
			camEspejo2.enabled = true;
		}
	}

	/// <summary>
	/// Puts all six engine sound components into their exterior mode. SwitchSoundInt is the
	/// matching interior call, and each Camara method calls one of the two.
	/// </summary>
	public virtual void SwitchSoundExt()
	{
		switchSoundEngineIdle.EngineExt();
		switchSoundEngineMid.EngineExt();
		switchSoundEngineHi.EngineExt();
		switchSoundStopEngine.EngineExt();
		switchSoundStartEngine.EngineExt();
		switchSoundEngineTurbo.EngineExt();
	}

	public virtual void SwitchSoundInt()
	{
		switchSoundEngineIdle.EngineInt();
		switchSoundEngineMid.EngineInt();
		switchSoundEngineHi.EngineInt();
		switchSoundStopEngine.EngineInt();
		switchSoundStartEngine.EngineInt();
		switchSoundEngineTurbo.EngineInt();
	}

	/// <summary>
	/// Open plays the zoom and lock tweens in reverse and Close plays them forward, so the two must
	/// stay mirror images. CheckLock then runs on the CamZoom component.
	/// </summary>
	public virtual void OpenCamControls()
	{
		camZoomIn.PlayReverse();
		camZoomOut.PlayReverse();
		camLockRotate.PlayReverse();
		camZoom.CheckLock();
	}

	public virtual void CloseCamControls()
	{
		camZoomIn.PlayForward();
		camZoomOut.PlayForward();
		camLockRotate.PlayForward();
	}

	/// <summary>
	/// Same reverse/forward pairing, for the single mirror button.
	/// </summary>
	public virtual void OpenMirrorControl()
	{
		mirrorButton.PlayReverse();
	}

	public virtual void CloseMirrorControl()
	{
		mirrorButton.PlayForward();
	}

	/// <summary>
	/// Main runs after Awake and before Start, as it must: otherwise every reference
	/// used there stays null. Each lookup relies on an exactly named GameObject being present, and
	/// a missing name throws at the GetComponent call.
	/// </summary>
	public virtual void Main()
	{
		levelManager = (LevelManager)GetComponent(typeof(LevelManager));
		mapManager = (MapSystem)GameObject.Find("MapSystem").GetComponent(typeof(MapSystem));
		dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
		// Each trigger is the first ProjectorTrigger found under Player and Acoplado; the
		// view-switch methods test both for null before use.
		projectorTriggerPlayer = (ProjectorTrigger)GameObject.Find("Player").GetComponentInChildren(typeof(ProjectorTrigger));
		projectorTriggerTrailer = (ProjectorTrigger)GameObject.Find("Acoplado").GetComponentInChildren(typeof(ProjectorTrigger));
		cam1 = (Camera)GameObject.Find("camChase1").GetComponent(typeof(Camera));
		cam2 = (Camera)GameObject.Find("camCockpit1").GetComponent(typeof(Camera));
		cam3 = (Camera)GameObject.Find("CamWheel").GetComponent(typeof(Camera));
		cam4 = (Camera)GameObject.Find("camChase2").GetComponent(typeof(Camera));
		camEspejo = (Camera)GameObject.Find("CamaraEspejo").GetComponent(typeof(Camera));
		camEspejo2 = (Camera)GameObject.Find("CamaraEspejo2").GetComponent(typeof(Camera));
		camEnganche = (Camera)GameObject.Find("EngancheCam").GetComponent(typeof(Camera));
		camBack = (Camera)GameObject.Find("CamaraBack").GetComponent(typeof(Camera));
		camWaterSplash = (Camera)GameObject.Find("CamWaterSplash").GetComponent(typeof(Camera));
		audioListenerHeli = (AudioListener)GameObject.Find("AudioListenerHeli").GetComponent(typeof(AudioListener));
		muteSound = (MuteSound)GameObject.Find("LevelManager").GetComponent(typeof(MuteSound));
		camSmoothFollowCam1 = (CamSmoothFollow)GameObject.Find("camChase1").GetComponent(typeof(CamSmoothFollow));
		camSmoothFollowCam4 = (CamSmoothFollow)GameObject.Find("camChase2").GetComponent(typeof(CamSmoothFollow));
		camSmoothFollowSplash = (CamSmoothFollow)GameObject.Find("CamWaterSplash").GetComponent(typeof(CamSmoothFollow));
		adaptativeCamSmoothFollowCam1 = (AdaptativeCamSmoothFollow)GameObject.Find("camChase1").GetComponent(typeof(AdaptativeCamSmoothFollow));
		adaptativeCamSmoothFollowCam4 = (AdaptativeCamSmoothFollow)GameObject.Find("camChase2").GetComponent(typeof(AdaptativeCamSmoothFollow));
		// This component is fetched by its type name as a string, unlike the typeof lookups around
		// it.
		acelerometerCam = (AcelerometerCam)GameObject.Find("camCockpit1").GetComponent("AcelerometerCam");
		statusManager = (StatusManager)GetComponent(typeof(StatusManager));
		panelsManagerInGame = (PanelsManagerInGame)GetComponent(typeof(PanelsManagerInGame));
		botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		switchSoundEngineIdle = (SwitchSoundEngine)GameObject.Find("EngineIdle").GetComponent(typeof(SwitchSoundEngine));
		switchSoundEngineMid = (SwitchSoundEngine)GameObject.Find("EngineMid").GetComponent(typeof(SwitchSoundEngine));
		switchSoundEngineHi = (SwitchSoundEngine)GameObject.Find("EngineHi").GetComponent(typeof(SwitchSoundEngine));
		switchSoundEngineTurbo = (SwitchSoundEngine)GameObject.Find("Turbo").GetComponent(typeof(SwitchSoundEngine));
		switchSoundStopEngine = (SwitchSoundEngine)GameObject.Find("StopMotor").GetComponent(typeof(SwitchSoundEngine));
		switchSoundStartEngine = (SwitchSoundEngine)GameObject.Find("StartEngine").GetComponent(typeof(SwitchSoundEngine));
		camZoomIn = (TweenAlpha)GameObject.Find("CamZoomIn").GetComponent(typeof(TweenAlpha));
		camZoomOut = (TweenAlpha)GameObject.Find("CamZoomOut").GetComponent(typeof(TweenAlpha));
		camLockRotate = (TweenAlpha)GameObject.Find("CamLockRotate").GetComponent(typeof(TweenAlpha));
		// camZoom comes from the same CamZoomIn object as the camZoomIn tween.
		camZoom = (CamZoom)GameObject.Find("CamZoomIn").GetComponent(typeof(CamZoom));
		mirrorButton = (TweenAlpha)GameObject.Find("ButtonMirrors").GetComponent(typeof(TweenAlpha));
		camSwipe = (CamSwipe)GetComponent(typeof(CamSwipe));
		camSwipeCockpit = (CamSwipeCockpit)GetComponent(typeof(CamSwipeCockpit));
		resetCamButton = GameObject.Find("ResetCamButton");
		detectProject = GameObject.Find("DetectProject");
	}
}
