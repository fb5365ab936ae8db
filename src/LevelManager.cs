/*
 * Applies saved settings from PlayerPrefs when the level loads: remaining time, travel number,
 * language, traffic and graphics options. It then enables one touch steering scheme and restores
 * that scheme's sensitivity slider. During a single-player mission, Timer counts the remaining
 * time down and formats it, and TimeLabel copies that string to the on-screen label every half
 * second. When the time runs out, Timer calls StatusManager.OutOfTime. SetMission turns the travel
 * number into one active parking zone and, for chassis-only jobs, one cargo zone. Main must cache
 * every referenced component before Start uses them.
 */
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class LevelManager : MonoBehaviour
{	
	private LoadCars loadCars; 
	private StatusManager statusManager;

	private GameObject volanteGUI;	
	private ArrowMasterControl arrowMasterControl;
	private TiltMasterControl tiltMasterControl;
	private PanelsManagerInGame panelsManagerInGame;
	private MapSystem mapManager;
	private JoystickMasterControl joystickMasterControl;
	private InputManager inputManager;
	
	private LabelTraductorInGame labelOutOfTimePenalty;
	private LabelTraductorInGame labelHealthPenalty;
	private LabelTraductorInGame labelInJobFuelPenalty;
	private UILabel labelTime;
	public GameObject[] parkingZone;
	public GameObject[] cargoZone;
	/// <summary>
	/// Holds names like "Spanish" or "English", the strings the label translators switch on.
	/// </summary>
	public string language;
	public bool isInMission;
	public int travel;
	public string controlType;
	public string camCockpitControl;
	public bool buyMoneyOn;
	public bool speedTicketsOn;
	public float timePlayer;
	public bool timePlayerStart;
	private int minutes;
	private int seconds;
	private int fraction;
	public string timeString;
	private GameObject arrowLeft;
	private GameObject arrowRight;
	public GameObject playerShadow;
	[HideInInspector] public GameObject detectProject;
	[HideInInspector] public UILabel debugLabel;
	public bool fogOn;
	public int lightsOn;
	public bool projectorsOn;
	public bool vegetationOn;
	public bool pcVersion;
	public bool dynamicShadows;
	public bool trafficOn;
	public bool estaEnganchado;
	public bool parseOn;
	public bool debugMode;
	public bool disableTrafficParts;

	private UISlider sensivitySlider;
	private RotableGui rotableGui;
	[HideInInspector] public bool sensPPrefsOk;

	public virtual void Awake ()
	{
		// Destroy takes effect after this frame, so the rest of Awake still runs on a server.
		if (MPServer.isServerMP) Destroy(this);
		print("Nivel1 Loaded");
		// RestTime is stored in minutes; for example, 5 becomes 300 seconds.
		timePlayer = PlayerPrefs.GetFloat("RestTime") * 60;
		travel = PlayerPrefs.GetInt("travel");
		lightsOn = PlayerPrefs.GetInt("lightsOn");
		
		// Otherwise the system language enum name is used, such as "Spanish", which matches the
		// translators' case labels.
		if (PlayerPrefs.GetInt ("forcedEnglish") == 1) 
			language = PlayerPrefs.GetString ("forcedLanguage");
		else
			language = Application.systemLanguage.ToString ();
		// Each else binds to the nearest if, so traffic is on only when offline or connecting and
		// the trafficOn pref is 1; any other peer type forces it off.
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting) 
		    if (PlayerPrefs.GetInt("trafficOn") == 1) 
				trafficOn = true; 
			else 
				trafficOn = false; 
			else
				trafficOn = false;
	}
	
	public virtual IEnumerator Start ()
	{
		/////Configuración desde preferences
		if (PlayerPrefs.GetInt("fogOn") == 1) fogOn = true; else fogOn = false;
		// Turning projectors off also hides the player shadow and the DetectProject object.
		if (PlayerPrefs.GetInt("projectorsOn") == 1) 
		{
			projectorsOn = true;
		} 
		else 
		{
			projectorsOn = false;
			playerShadow.SetActive(false);
			detectProject.SetActive(false);
		}
		if (PlayerPrefs.GetInt("vegetationOn") == 1) vegetationOn = true; else {vegetationOn = false; Destroy(GameObject.Find("Arboles"));}
		// These two flags are only ever set to true here, so a pref value other than 1 keeps the
		// inspector value.
		if (PlayerPrefs.GetInt("ParseOn") == 1) parseOn = true;
		if (PlayerPrefs.GetInt("DebugMode") == 1) debugMode = true;

		/////Configuración de controles en pc
		if (PlayerPrefs.GetInt("pcVersion") == 1) 
		{
			pcVersion = true;
			dynamicShadows = true;
			projectorsOn = false;
			playerShadow.SetActive(false);
			detectProject.SetActive(false);
			SetPCControls();
			panelsManagerInGame.CloseTouchControls();
			camCockpitControl = "swipe";
		}
		else 
		{
			pcVersion = false;
			dynamicShadows = false;
			controlType = PlayerPrefs.GetString("Direccion");
			// Applies the steering mode after the end of the current frame.
			yield return new WaitForEndOfFrame();
			SetSteeringMode();
		}
		camCockpitControl = PlayerPrefs.GetString("CamCockpitControl");

		/////	Setea el botón del mapa y la misión actual
		if (PlayerPrefs.GetInt ("IsInMission") == 1) {
			isInMission = true;
			// The countdown and its label run only when the session is not multiplayer.
			if (!statusManager.isMp)
			{
				StartCoroutine(Timer ());
				StartCoroutine(TimeLabel ());
			}
		}
		
		if (!debugMode) debugLabel.enabled = false;

		// Relies on isInMission having been set just above.
		SetMission();

		yield return new WaitForSeconds (0.5f);
		
		// GetDireccionPPrefs loads the slider and sets sensPPrefsOk, and SetSensivity does nothing
		// until that flag is true, so this order is required.
		GetDireccionPPrefs();
		SetSensivity();

		yield return new WaitForSeconds(2f);
		// By the end of the two-second wait, the translators' one-frame delay has passed and
		// traducedText is filled. Each penalty shows half of earnings with no decimals; for
		// example, earnings of 1250 show "$625".
		labelHealthPenalty.label.text = labelHealthPenalty.traducedText + " $" + (PlayerPrefs.GetInt("earnings") * 0.5f).ToString ("F0");
		labelOutOfTimePenalty.label.text = labelOutOfTimePenalty.traducedText + " $" + (PlayerPrefs.GetInt("earnings") * 0.5f).ToString ("F0");
		labelInJobFuelPenalty.label.text = labelInJobFuelPenalty.traducedText + " $" + (PlayerPrefs.GetInt("earnings") * 0.5f).ToString ("F0");
	}
	
	public virtual IEnumerator Timer ()
	{
		timePlayerStart = true;
		// The loop ends once isInMission is false, and it resumes after each physics step.
		while (isInMission)
		{
			// Once isTimeOut is set, the countdown stops, but the formatting below keeps running.
			if (timePlayerStart && ! statusManager.isTimeOut)
			{
				timePlayer -= Time.deltaTime;
				// The two negated tests mean 59 < timePlayer < 60, so the ad panel is offered only
				// during the second before one minute remains, and only while it is not already
				// open.
				if (statusManager.rewardedAdsReady && statusManager.specialOfferFuel < 3 && ! panelsManagerInGame.panelLowTimeAdsStatus 
				    && ! (timePlayer >= 60) && !(timePlayer <= 59))
				{
					panelsManagerInGame.OpenPanel("PanelLowTimeAds", 0, 0);
				}
				// When the time drops below zero it is clamped to 0 and isTimeOut is set, so the
				// guard above keeps OutOfTime from starting again.
				if (!(timePlayer >= 0))
				{
				    statusManager.isTimeOut = true;
				    timePlayer = 0;
					StartCoroutine(statusManager.OutOfTime());
				} 
			}
			
			// For example, 125.7 s gives minutes 125.7 / 60 → 2 and seconds 125.7 % 60 → 5,
			// formatted as "02:05".
			minutes = (int) (timePlayer % 3600 / 60);
			seconds = (int) (timePlayer % 3600 % 60);
			fraction = (int) (timePlayer * 1000 % 100);
			timeString = string.Format ("{0:00}:{1:00}", minutes, seconds); 
			
			yield return new WaitForFixedUpdate ();
		}
	}
	
	public virtual IEnumerator TimeLabel ()
	{
		while (isInMission && ! statusManager.isMp)
		{
			labelTime.text = timeString;
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Each branch leaves exactly one scheme enabled and saves the choice. An unrecognised
	/// controlType changes nothing except the final save. CloseJoystick reopens the touch controls
	/// and SetJoystick closes them, so the joystick branch calls SetJoystick last.
	/// </summary>
	public virtual void SetSteeringMode ()
	{
		if (pcVersion)
		{
			SetPCControls();
		}
		else 
		{
			if (controlType == "arrows")
			{
				CloseTilt();
				SetArrows();
				CloseVolante();
				CloseJoystick();
				PlayerPrefs.SetString("Direccion", "arrows");
			}
			else if (controlType == "volante")
			{
				CloseTilt();
				SetVolante();
				CloseArrows();
				CloseJoystick();
				PlayerPrefs.SetString("Direccion", "volante");
			}
			else if (controlType == "tilt")
			{
				SetTilt();
				CloseVolante();
				CloseArrows();
				CloseJoystick();
				PlayerPrefs.SetString("Direccion", "tilt");
			}
			else if (controlType == "joystick")
			{
				CloseTilt();
				CloseVolante();
				CloseArrows();
				SetJoystick();
				PlayerPrefs.SetString("Direccion", "joystick");
			}
			PlayerPrefs.Save();
		}
	}
		
	/// <summary>
	/// Enables the collider, ArrowPress and child sprite on both arrow buttons. The arrow, wheel
	/// and tilt schemes all set the input controller to "keyboard".
	/// </summary>
	public virtual void SetArrows()
	{
		((BoxCollider)arrowLeft.GetComponent(typeof(BoxCollider))).enabled = true;
		((ArrowPress)arrowLeft.GetComponent(typeof(ArrowPress))).enabled = true;
		((UISprite)arrowLeft.GetComponentInChildren(typeof(UISprite))).enabled = true;
		
		((BoxCollider)arrowRight.GetComponent(typeof(BoxCollider))).enabled = true;
		((ArrowPress)arrowRight.GetComponent(typeof(ArrowPress))).enabled = true;
		((UISprite)arrowRight.GetComponentInChildren(typeof(UISprite))).enabled = true;

		arrowMasterControl.enabled = true;
		inputManager.controller = "keyboard";
	}

	public virtual void CloseArrows ()
	{
		((BoxCollider)arrowLeft.GetComponent(typeof(BoxCollider))).enabled = false;
		((ArrowPress)arrowLeft.GetComponent(typeof(ArrowPress))).enabled = false;
		((UISprite)arrowLeft.GetComponentInChildren(typeof(UISprite))).enabled = false;
		
		((BoxCollider)arrowRight.GetComponent(typeof(BoxCollider))).enabled = false;
		((ArrowPress)arrowRight.GetComponent(typeof(ArrowPress))).enabled = false;
		((UISprite)arrowRight.GetComponentInChildren(typeof(UISprite))).enabled = false;
		
		arrowMasterControl.enabled = false;
	}

	public virtual void SetVolante ()
	{
		volanteGUI.SetActive(true);
		inputManager.controller = "keyboard";
	}
	
	public virtual void CloseVolante ()
	{
		volanteGUI.SetActive(false);
	}
	
	public virtual void SetTilt ()
	{
		tiltMasterControl.enabled = true;
		inputManager.controller = "keyboard";
	}
	
	public virtual void CloseTilt ()
	{
		tiltMasterControl.enabled = false;
	}

	/// <summary>
	/// Only the joystick scheme sets the "xbox360" controller and marks the throttle, brake and
	/// both camera-swipe inputs as joystick-driven.
	/// </summary>
	public virtual void SetJoystick ()
	{
		joystickMasterControl.enabled = true;
		inputManager.controller = "xbox360";
		inputManager.botonAcelerador.joystick = true;
		inputManager.botonFreno.joystick = true;
		inputManager.camSwipe.joystick = true;
		inputManager.camSwipeCockpit.joystick = true;
		panelsManagerInGame.CloseTouchControls();
	}
	
	public virtual void CloseJoystick ()
	{
		joystickMasterControl.enabled = false;
		inputManager.botonAcelerador.joystick = false;
		inputManager.botonFreno.joystick = false;
		inputManager.camSwipe.joystick = false;
		inputManager.camSwipeCockpit.joystick = false;
		panelsManagerInGame.OpenTouchControls();
	}

	/// <summary>
	/// Enables the arrow master control but not the arrow buttons themselves.
	/// </summary>
	public virtual void SetPCControls ()
	{
		CloseVolante();
		CloseTilt();
		arrowMasterControl.enabled = true;
	}
	
	/// <summary>
	/// Expects at least three parking zones and three cargo zones. Parking zone by travel: 2/4 →
	/// zone 0, 1/6 → zone 1, 3/5 → zone 2; other travel values leave the parking zones unchanged.
	/// </summary>
	public virtual void SetMission ()
	{	
		if (! isInMission)
		{
			parkingZone[0].SetActive(false);
			parkingZone[1].SetActive(false);
			parkingZone[2].SetActive(false);
			
			cargoZone[0].SetActive(false);
			cargoZone[1].SetActive(false);
			cargoZone[2].SetActive(false);
			
			StartCoroutine(mapManager.SetMap(0));
		}
		else 
		{
			if (travel == 2 || travel == 4)
			{
				parkingZone[0].SetActive(true);
				parkingZone[1].SetActive(false);
				parkingZone[2].SetActive(false);
			}
			else if (travel == 1 || travel == 6) 
			{
				parkingZone[0].SetActive(false);
				parkingZone[1].SetActive(true);
				parkingZone[2].SetActive(false);
			}
			else if (travel == 3 || travel == 5) 
			{
				parkingZone[0].SetActive(false);
				parkingZone[1].SetActive(false);
				parkingZone[2].SetActive(true);
			}
			
			// The cargo zone is shown only for a chassis-only job whose truck is not loaded: 1/3 →
			// zone 0, 2/5 → zone 1, 4/6 → zone 2.
			if (statusManager.onlyChasisJob && !statusManager.truckLoaded)
			{
				if (travel == 1 || travel == 3)
				{
					cargoZone[0].SetActive(true);
					cargoZone[1].SetActive(false);
					cargoZone[2].SetActive(false);
				}
				else if (travel == 2 || travel == 5) 
				{
					cargoZone[0].SetActive(false);
					cargoZone[1].SetActive(true);
					cargoZone[2].SetActive(false);
				}
				else if (travel == 4 || travel == 6) 
				{
					cargoZone[0].SetActive(false);
					cargoZone[1].SetActive(false);
					cargoZone[2].SetActive(true);
				}
			}
			else 
			{
				cargoZone[0].SetActive(false);
				cargoZone[1].SetActive(false);
				cargoZone[2].SetActive(false);
			}
			
			// The map shows the route for travel only once the trailer is hooked or the truck is
			// loaded; otherwise it shows map 0.
			if (estaEnganchado || statusManager.truckLoaded)
				StartCoroutine(mapManager.SetMap(travel));
			else 
				StartCoroutine(mapManager.SetMap(0));
		}
	}

	/// <summary>
	/// Maps slider values from 0 to 1 into each scheme's range and saves the value under that
	/// scheme's key; for example, 0.5 gives 0.8 for arrows and 1.05 for the others.
	/// </summary>
	public virtual void SetSensivity ()
	{
		if (sensPPrefsOk)
		{
			if (controlType == "arrows")
			{
				arrowMasterControl.speed = Mathf.Lerp(0.2f, 1.4f, sensivitySlider.value);
				PlayerPrefs.SetFloat("sensivityArrows", sensivitySlider.value);
			}
			else if (controlType == "volante")
			{
				rotableGui.lerpSensivity = Mathf.Lerp(0.4f, 1.7f, sensivitySlider.value);
				PlayerPrefs.SetFloat("sensivityVolante", sensivitySlider.value);
			}
			else if (controlType == "tilt")
			{
				tiltMasterControl.lerpSensivity = Mathf.Lerp(0.4f, 1.7f, sensivitySlider.value);
				PlayerPrefs.SetFloat("sensivityTilt", sensivitySlider.value);
			}
			else if (controlType == "joystick")
			{
				joystickMasterControl.lerpSensivity = Mathf.Lerp(0.4f, 1.7f, sensivitySlider.value);
				PlayerPrefs.SetFloat("sensivityJoystick", sensivitySlider.value);
			}
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Restores the saved slider value for the current scheme, or 0.5 if none is saved. It sets
	/// sensPPrefsOk even when controlType matches no scheme.
	/// </summary>
	public virtual void GetDireccionPPrefs ()
	{
		if (controlType == "arrows") 
		{
			if (PlayerPrefs.HasKey("sensivityArrows"))
			{
				sensivitySlider.value = PlayerPrefs.GetFloat("sensivityArrows");
			}
			else
			{
				sensivitySlider.value = 0.5f;
			}
		}
		
		else if (controlType == "volante") 
		{
			if (PlayerPrefs.HasKey("sensivityVolante"))
			{
				sensivitySlider.value = PlayerPrefs.GetFloat("sensivityVolante");
			}
			else
			{
				sensivitySlider.value = 0.5f;
			}
		}
		
		else if (controlType == "tilt") 
		{
			if (PlayerPrefs.HasKey("sensivityTilt"))
			{
				sensivitySlider.value = PlayerPrefs.GetFloat("sensivityTilt");
			}
			else
			{
				sensivitySlider.value = 0.5f;
			}	
		}
		else if (controlType == "joystick") 
		{
			if (PlayerPrefs.HasKey("sensivityJoystick"))
			{
				sensivitySlider.value = PlayerPrefs.GetFloat("sensivityJoystick");
			}
			else
			{
				sensivitySlider.value = 0.5f;
			}	
		}
		sensPPrefsOk = true;
	}

	/// <summary>
	/// Most components come from this same GameObject; the rest are found by object name.
	/// GameObject.Find skips inactive objects, so these objects must be active when this runs.
	/// </summary>
	public virtual void Main ()
	{
		loadCars = (LoadCars)GetComponent(typeof(LoadCars));
		statusManager = (StatusManager)GetComponent(typeof(StatusManager));
		volanteGUI = GameObject.Find ("Volante GUI");
		arrowMasterControl = (ArrowMasterControl)GetComponent(typeof(ArrowMasterControl));
		tiltMasterControl = (TiltMasterControl)GetComponent(typeof(TiltMasterControl));
		panelsManagerInGame = (PanelsManagerInGame)GetComponent(typeof(PanelsManagerInGame));
		mapManager = (MapSystem)GameObject.Find("MapSystem").GetComponent(typeof(MapSystem));
		joystickMasterControl = (JoystickMasterControl)GetComponent(typeof(JoystickMasterControl));
		inputManager = (InputManager)GetComponent(typeof(InputManager));
		
		labelOutOfTimePenalty = (LabelTraductorInGame)GameObject.Find("LabelOutOfTimePenalty").GetComponent(typeof(LabelTraductorInGame));
		labelHealthPenalty = (LabelTraductorInGame)GameObject.Find("LabelInJobHealthPenalty").GetComponent(typeof(LabelTraductorInGame));
		labelInJobFuelPenalty = (LabelTraductorInGame)GameObject.Find("LabelInJobFuelPenalty").GetComponent(typeof(LabelTraductorInGame));
		labelTime = (UILabel)GameObject.Find ("LabelTime").GetComponent(typeof(UILabel));
		arrowLeft = GameObject.Find ("ArrowLeft");
		arrowRight = GameObject.Find ("ArrowRight");
		playerShadow = GameObject.Find ("PlayerShadow");
		detectProject = GameObject.Find("DetectProject");
		debugLabel = (UILabel)GameObject.Find("Debug").GetComponent(typeof(UILabel));
		
		sensivitySlider = (UISlider)GameObject.Find("SensivitySlider").GetComponent(typeof(UISlider));
		rotableGui = (RotableGui)GameObject.Find("Volante GUI").GetComponent(typeof(RotableGui));
	}
}
