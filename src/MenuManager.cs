/*
 * Drives the game's main menu. It loads saved settings and player progress from PlayerPrefs and
 * mirrors them onto the menu's toggles, labels, sliders and license sprite, then writes settings
 * back when the player applies them. Main must run first, because it looks up every scene object
 * and sibling component the other methods read. Start reads the prefs, adjusts the menu layout and
 * frame rate, and refreshes the display twice, the second time after a one-second wait so
 * SetTravel can fill in the route. Each Set* method copies one toggle group into a field without
 * saving it, and ApplySetup persists those fields.
 */
using Boo.Lang.Runtime;

[System.Serializable]
public class MenuManager : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Set in Start: forcedLanguage when forcedEnglish is set, otherwise the enum name of
	/// Application.systemLanguage.
	/// </summary>
	public string language;

	public bool pcVersion;

	public bool withExitButton;

	public bool withRestoreButton;

	public bool forcedEnglish;

	public string forcedLanguage;

	public bool debugMode;

	public bool debugMemMode;

	public bool parseOn;

	public bool unityAdsEnabled;

	[UnityEngine.HideInInspector]
	public bool removeAds;

	public bool fogOn;

	public bool trafficOn;

	/// <summary>
	/// Lighting level: 2 is high, 1 medium and 0 low, matching the three lights toggles. Any other
	/// stored value leaves all three toggles untouched in Start.
	/// </summary>
	public int lightsOn;

	public bool projectorsOn;

	public bool vegetationOn;

	public bool music;

	public bool limitFPS;

	/// <summary>
	/// Holds "Hi", "Med" or "Lo", which SetTex maps to quality levels 2, 1 and 0.
	/// </summary>
	public string textures;

	/// <summary>
	/// Holds "Hi", "Med", "Lo" or "Lowest". An empty or unknown stored value selects no resolution
	/// toggle in Start.
	/// </summary>
	public string resolution;

	public bool isInMission;

	/// <summary>
	/// -1 when travel is 0 or negative, otherwise the value stored under "truckInMission".
	/// </summary>
	public int truckInMission;

	/// <summary>
	/// Copied from playerLicense in Start and sent by SaveToCloud, while RefreshData picks the
	/// sprite from playerLicense.
	/// </summary>
	public string license;

	[UnityEngine.HideInInspector]
	public string playerLicense;

	public int healthCurrent;

	/// <summary>
	/// RefreshData prices repairs from this value at 20 per point below 100.
	/// </summary>
	public int healthSelected;

	public float fuelCurrent;

	/// <summary>
	/// Upper bound of the fuel bar: fuelCurrent is scaled against the range 0 to fuelTankCurrent.
	/// </summary>
	public int fuelTankCurrent;

	public float fuelSelected;

	public int kmCurrent;

	public int money;

	public int points;

	/// <summary>
	/// Route code 1 to 6 read by SetTravel. Any value above 0 also marks the player as in a mission
	/// and makes Start load truckInMission.
	/// </summary>
	public int travel;

	public string origin;

	public string destination;

	public string controlType;

	public string camCockpitControl;

	public int repairCost;

	/// <summary>
	/// Written to PlayerPrefs on every Start, so the stored copy always follows this field.
	/// </summary>
	public int fuelCost;

	private JobManager jobManager;

	private MapManagerMenu mapManagerMenu;

	private PanelsManager panelsManager;

	private UnityEngine.Light sunLight;

	private UnityEngine.AudioSource musicAudio;

	private UnityEngine.AudioSource registerSound;

	private UIToggle toggleHi;

	private UIToggle toggleMed;

	private UIToggle toggleLo;

	private UIToggle toggleLowest;

	private UIToggle toggleTexLo;

	private UIToggle toggleTexHi;

	private UIToggle toggleTexMed;

	private UIToggle toggleLightsHigh;

	private UIToggle toggleLightsMed;

	private UIToggle toggleLightsLow;

	private UIToggle toggleMusic;

	private UIToggle toggleFPS;

	private UIToggle toggleFog;

	private UIToggle toggleTraffic;

	private UIToggle toggleProjectors;

	private UIToggle toggleVegetation;

	private UILabel kmLabel;

	private UILabel moneyLabel;

	private UILabel pointsLabel;

	private UILabel labelCurrentJob;

	private LabelTraductorMenu labelCurrentJobTraductor;

	private UnityEngine.GameObject buttonFBSettings;

	[UnityEngine.HideInInspector]
	public UnityEngine.GameObject buttonFBMenu;

	private UISprite licenseSprite;

	private UILabel labelRepair;

	[UnityEngine.HideInInspector]
	public UILabel debugLabel;

	[UnityEngine.HideInInspector]
	public UISlider healthBarSlider;

	[UnityEngine.HideInInspector]
	public UISlider fuelBarSlider;

	[UnityEngine.HideInInspector]
	public float healthFloat;

	[UnityEngine.HideInInspector]
	public int nativeWidth;

	[UnityEngine.HideInInspector]
	public int nativeHeight;

	[UnityEngine.HideInInspector]
	public UILabel labelGraphicsHigh;

	[UnityEngine.HideInInspector]
	public UILabel labelGraphicsMed;

	[UnityEngine.HideInInspector]
	public UILabel labelGraphicsLow;

	[UnityEngine.HideInInspector]
	public UILabel labelGraphicsLowest;

	[UnityEngine.HideInInspector]
	public UILabel labelMoneyBuyMoney;

	public MenuManager()
	{
	}

	/// <summary>
	/// Awake runs before Start, so these assignments replace whatever the inspector held for these
	/// four flags before Start reads them.
	/// </summary>
	public virtual void Awake()
	{
		this.parseOn = false;
		this.unityAdsEnabled = true;
		this.withExitButton = true;
		this.withRestoreButton = true;
		return;
	}

	public virtual System.Collections.IEnumerator Start()
	{
		// Memory debugging wins over plain debugging: debugMode is switched off so the debug label
		// carries only the readout from DebugMem.
		if (this.debugMemMode)
		{
			if (this.debugMode)
			{
				this.debugMode = false;
			}
			this.StartCoroutine_Auto(this.DebugMem());
		}
		// GetInt returns 0 for a missing key, so only a stored 1 removes ads.
		if (UnityEngine.PlayerPrefs.GetInt("freeAds") == 1)
		{
			this.removeAds = true;
		}
		// The debug label stays visible only when one of the two debug modes is on.
		if (!this.debugMode && !this.debugMemMode)
		{
			this.debugLabel.enabled = false;
		}
		// Without parseOn both FB buttons are hidden, matching the cloud paths below that also do
		// nothing in that case.
		if (!this.parseOn)
		{
			this.buttonFBSettings.SetActive(false);
			this.buttonFBMenu.SetActive(false);
		}
		// Missing string keys come back empty and missing integer keys as 0, so a first run starts
		// with zero money, zero points and no license.
		this.controlType = UnityEngine.PlayerPrefs.GetString("Direccion");
		this.camCockpitControl = UnityEngine.PlayerPrefs.GetString("CamCockpitControl");
		this.money = UnityEngine.PlayerPrefs.GetInt("money");
		this.points = UnityEngine.PlayerPrefs.GetInt("points");
		this.travel = UnityEngine.PlayerPrefs.GetInt("travel");
		this.playerLicense = UnityEngine.PlayerPrefs.GetString("license");
		this.license = this.playerLicense;
		if (this.travel > 0)
		{
			this.truckInMission = UnityEngine.PlayerPrefs.GetInt("truckInMission");
		}
		else
		{
			this.truckInMission = -1;
		}
		this.nativeWidth = UnityEngine.PlayerPrefs.GetInt("nativeWidth");
		this.nativeHeight = UnityEngine.PlayerPrefs.GetInt("nativeHeight");
		// The exit button is removed, and in the Menu scene with parseOn set the FB button moves
		// to x = -469.5. GameObject.Find returns null when nothing matches, so both objects must
		// exist under these names.
		if (!this.withExitButton)
		{
			UnityEngine.GameObject exitButton = UnityEngine.GameObject.Find("ButtonExit");
			UnityEngine.GameObject fbMenuButton = UnityEngine.GameObject.Find("ButtonFBMenu");
			UnityEngine.Object.Destroy(exitButton);
			if (UnityEngine.Application.loadedLevelName == "Menu" && this.parseOn)
			{
				float fbMenuX = -469.5f;
				UnityEngine.Vector3 fbMenuPos = fbMenuButton.transform.localPosition;
				fbMenuPos.x = fbMenuX;
				fbMenuButton.transform.localPosition = fbMenuPos;
			}
		}
		// The restore group is destroyed, and the ads and FB groups move to the fixed x positions
		// 819.9 and 110.2. All three groups must exist in the Menu scene.
		if (!this.withRestoreButton && UnityEngine.Application.loadedLevelName == "Menu")
		{
			UnityEngine.GameObject restoreGroup = UnityEngine.GameObject.Find("RestoreGroup");
			UnityEngine.GameObject adsGroup = UnityEngine.GameObject.Find("AdsGroup");
			UnityEngine.GameObject fbGroup = UnityEngine.GameObject.Find("FBGroup");
			UnityEngine.Object.Destroy(restoreGroup);
			float adsX = 819.9f;
			UnityEngine.Vector3 adsPos = adsGroup.transform.localPosition;
			adsPos.x = adsX;
			adsGroup.transform.localPosition = adsPos;
			float fbX = 110.2f;
			UnityEngine.Vector3 fbPos = fbGroup.transform.localPosition;
			fbPos.x = fbX;
			fbGroup.transform.localPosition = fbPos;
		}
		// SetTravel waits one second before filling the route, so this first call completes while
		// Start waits below.
		this.StartCoroutine_Auto(this.SetTravel());
		if (UnityEngine.PlayerPrefs.GetInt("music") == 1)
		{
			this.music = true;
			this.musicAudio.Play();
			this.toggleMusic.value = true;
		}
		else
		{
			this.musicAudio.Stop();
			this.music = false;
			this.toggleMusic.value = false;
		}
		// Frame-rate caps: 25 when the stored limit is on and 32 otherwise. The multiplayer server
		// always gets 60 and leaves the FPS toggle untouched.
		if (!MPServer.isServerMP)
		{
			if (UnityEngine.PlayerPrefs.GetInt("limitedFPS") == 1)
			{
				this.toggleFPS.value = true;
				UnityEngine.Application.targetFrameRate = 25;
				this.limitFPS = true;
			}
			else
			{
				this.toggleFPS.value = false;
				UnityEngine.Application.targetFrameRate = 32;
				this.limitFPS = false;
			}
		}
		else
		{
			UnityEngine.Application.targetFrameRate = 60;
		}
		if (this.travel > 0)
		{
			this.isInMission = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt("fogOn") == 1)
		{
			this.fogOn = true;
			this.toggleFog.value = true;
		}
		else
		{
			this.fogOn = false;
			this.toggleFog.value = false;
		}
		if (UnityEngine.PlayerPrefs.GetInt("trafficOn") == 1)
		{
			this.trafficOn = true;
			this.toggleTraffic.value = true;
		}
		else
		{
			this.trafficOn = false;
			this.toggleTraffic.value = false;
		}
		// A missing key yields 0, which turns on the low lights toggle.
		this.lightsOn = UnityEngine.PlayerPrefs.GetInt("lightsOn");
		if (this.lightsOn == 2)
		{
			this.toggleLightsHigh.value = true;
			this.toggleLightsMed.value = false;
			this.toggleLightsLow.value = false;
		}
		else
		{
			if (this.lightsOn == 1)
			{
				this.toggleLightsHigh.value = false;
				this.toggleLightsMed.value = true;
				this.toggleLightsLow.value = false;
			}
			else
			{
				if (this.lightsOn == 0)
				{
					this.toggleLightsHigh.value = false;
					this.toggleLightsMed.value = false;
					this.toggleLightsLow.value = true;
				}
			}
		}
		if (UnityEngine.PlayerPrefs.GetInt("projectorsOn") == 1)
		{
			this.projectorsOn = true;
			this.toggleProjectors.value = true;
		}
		else
		{
			this.projectorsOn = false;
			this.toggleProjectors.value = false;
		}
		if (UnityEngine.PlayerPrefs.GetInt("vegetationOn") == 1)
		{
			this.vegetationOn = true;
			this.toggleVegetation.value = true;
		}
		else
		{
			this.vegetationOn = false;
			this.toggleVegetation.value = false;
		}
		this.resolution = UnityEngine.PlayerPrefs.GetString("resolution");
		this.textures = UnityEngine.PlayerPrefs.GetString("textures");
		// Only the matching toggle is switched on here. The others keep whatever state the scene
		// gave them.
		if (this.resolution == "Hi")
		{
			this.toggleHi.value = true;
		}
		else
		{
			if (this.resolution == "Med")
			{
				this.toggleMed.value = true;
			}
			else
			{
				if (this.resolution == "Lo")
				{
					this.toggleLo.value = true;
				}
				else
				{
					if (this.resolution == "Lowest")
					{
						this.toggleLowest.value = true;
					}
				}
			}
		}
		if (this.textures == "Lo")
		{
			this.toggleTexLo.value = true;
		}
		else
		{
			if (this.textures == "Hi")
			{
				this.toggleTexHi.value = true;
			}
			else
			{
				if (this.textures == "Med")
				{
					this.toggleTexMed.value = true;
				}
			}
		}
		// The language setting is also written to prefs, so later reads see the same choice this
		// scene made.
		if (this.forcedEnglish)
		{
			this.language = this.forcedLanguage;
			UnityEngine.PlayerPrefs.SetInt("forcedEnglish", 1);
			UnityEngine.PlayerPrefs.SetString("forcedLanguage", this.forcedLanguage);
		}
		else
		{
			this.language = UnityEngine.Application.systemLanguage.ToString();
			UnityEngine.PlayerPrefs.SetInt("forcedEnglish", 0);
		}
		// Soft sun shadows are used only when pcVersion is set, and the flag is stored for later
		// reads.
		if (this.pcVersion)
		{
			this.sunLight.shadows = UnityEngine.LightShadows.Soft;
			UnityEngine.PlayerPrefs.SetInt("pcVersion", 1);
		}
		else
		{
			this.sunLight.shadows = UnityEngine.LightShadows.None;
			UnityEngine.PlayerPrefs.SetInt("pcVersion", 0);
		}
		if (this.parseOn)
		{
			UnityEngine.PlayerPrefs.SetInt("ParseOn", 1);
		}
		if (this.debugMode)
		{
			UnityEngine.PlayerPrefs.SetInt("DebugMode", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("DebugMode", 0);
		}
		UnityEngine.PlayerPrefs.SetInt("fuelCost", this.fuelCost);
		// Flushes every pref written above to disk before the display is refreshed.
		UnityEngine.PlayerPrefs.Save();
		this.RefreshData();
		// On the multiplayer server the music is stopped even if the stored preference started it
		// a few lines earlier.
		if (MPServer.isServerMP)
		{
			this.musicAudio.Stop();
			this.music = false;
		}
		// The second SetTravel starts after this one-second wait and then waits another second
		// itself, so the route label settles about two seconds after Start begins.
		yield return new UnityEngine.WaitForSeconds(1);
		this.StartCoroutine_Auto(this.SetTravel());
		this.RefreshData();
	}

	/// <summary>
	/// Checks the resolution toggles in the order Hi, Med, Lo, Lowest and applies the first one
	/// that is on, scaling the native size and truncating to int. With a native size of 1920x1080,
	/// Med gives 1632x918. Nothing changes if toggleHi is missing or no toggle is on. ResoUserSaved
	/// is stored, but the resolution string itself is persisted only by ApplySetup.
	/// </summary>
	public virtual void SetReso()
	{
		if (this.toggleHi)
		{
			if (this.toggleHi.value)
			{
				this.resolution = "Hi";
				UnityEngine.Screen.SetResolution(this.nativeWidth, this.nativeHeight, true);
			}
			else
			{
				if (this.toggleMed.value)
				{
					this.resolution = "Med";
					UnityEngine.Screen.SetResolution((int)(this.nativeWidth * 0.85f), (int)(this.nativeHeight * 0.85f), true);
				}
				else
				{
					if (this.toggleLo.value)
					{
						this.resolution = "Lo";
						UnityEngine.Screen.SetResolution((int)(this.nativeWidth * 0.65f), (int)(this.nativeHeight * 0.65f), true);
					}
					else
					{
						if (this.toggleLowest.value)
						{
							this.resolution = "Lowest";
							UnityEngine.Screen.SetResolution((int)(this.nativeWidth * 0.45f), (int)(this.nativeHeight * 0.45f), true);
						}
					}
				}
			}
		}
		UnityEngine.PlayerPrefs.SetInt("ResoUserSaved", 1);
		UnityEngine.PlayerPrefs.Save();
		UnityEngine.MonoBehaviour.print("Setee la reso");
		return;
	}

	/// <summary>
	/// Maps the first active texture toggle, checked in the order Hi, Med, Lo, to quality level 2,
	/// 1 or 0. Passing false skips expensive changes such as anti-aliasing during the switch. The
	/// choice is stored only when ApplySetup runs.
	/// </summary>
	public virtual void SetTex()
	{
		if (this.toggleTexHi)
		{
			if (this.toggleTexHi.value)
			{
				this.textures = "Hi";
				UnityEngine.QualitySettings.SetQualityLevel(2, false);
			}
			else
			{
				if (this.toggleTexMed.value)
				{
					this.textures = "Med";
					UnityEngine.QualitySettings.SetQualityLevel(1, false);
				}
				else
				{
					if (this.toggleTexLo.value)
					{
						this.textures = "Lo";
						UnityEngine.QualitySettings.SetQualityLevel(0, false);
					}
				}
			}
		}
		return;
	}

	/// <summary>
	/// Music starts or stops at once, but the preference is stored only by ApplySetup.
	/// </summary>
	public virtual void SetMusic()
	{
		if (this.toggleMusic)
		{
			if (this.toggleMusic.value)
			{
				this.music = true;
				this.musicAudio.Play();
			}
			else
			{
				this.music = false;
				this.musicAudio.Stop();
			}
		}
		return;
	}

	/// <summary>
	/// Applies the cap immediately, with the same 25 and 32 values Start uses. limitFPS is
	/// persisted by ApplySetup.
	/// </summary>
	public virtual void SetFPS()
	{
		if (this.toggleFPS)
		{
			if (this.toggleFPS.value)
			{
				UnityEngine.Application.targetFrameRate = 25;
				this.limitFPS = true;
				UnityEngine.MonoBehaviour.print("SetFPS: true");
			}
			else
			{
				UnityEngine.Application.targetFrameRate = 32;
				this.limitFPS = false;
				UnityEngine.MonoBehaviour.print("SetFPS: false");
			}
		}
		return;
	}

	/// <summary>
	/// Only records the choice in fogOn. ApplySetup stores it, and this method changes nothing in
	/// the scene.
	/// </summary>
	public virtual void SetFog()
	{
		if (this.toggleFog)
		{
			if (this.toggleFog.value)
			{
				this.fogOn = true;
			}
			else
			{
				this.fogOn = false;
			}
		}
		return;
	}

	public virtual void SetTraffic()
	{
		if (this.toggleTraffic)
		{
			if (this.toggleTraffic.value)
			{
				this.trafficOn = true;
			}
			else
			{
				this.trafficOn = false;
			}
		}
		return;
	}

	/// <summary>
	/// Checks high, medium and low in that order. If none is on, lightsOn keeps its previous value.
	/// </summary>
	public virtual void SetLights()
	{
		if (this.toggleLightsHigh)
		{
			if (this.toggleLightsHigh.value)
			{
				this.lightsOn = 2;
			}
			else
			{
				if (this.toggleLightsMed.value)
				{
					this.lightsOn = 1;
				}
				else
				{
					if (this.toggleLightsLow.value)
					{
						this.lightsOn = 0;
					}
				}
			}
		}
		return;
	}

	public virtual void SetProjectors()
	{
		if (this.toggleProjectors)
		{
			if (this.toggleProjectors.value)
			{
				this.projectorsOn = true;
			}
			else
			{
				this.projectorsOn = false;
			}
		}
		return;
	}

	public virtual void SetVegetation()
	{
		if (this.toggleVegetation)
		{
			if (this.toggleVegetation.value)
			{
				this.vegetationOn = true;
			}
			else
			{
				this.vegetationOn = false;
			}
		}
		return;
	}

	/// <summary>
	/// Writes each setting field to PlayerPrefs under the keys Start reads, with booleans stored as
	/// 1 or 0, then saves. Changes made by the Set* methods are lost on the next Start unless this
	/// runs first.
	/// </summary>
	public virtual void ApplySetup()
	{
		UnityEngine.PlayerPrefs.SetString("resolution", this.resolution);
		UnityEngine.PlayerPrefs.SetString("textures", this.textures);
		UnityEngine.PlayerPrefs.SetString("Direccion", this.controlType);
		UnityEngine.PlayerPrefs.SetString("CamCockpitControl", this.camCockpitControl);
		UnityEngine.PlayerPrefs.SetInt("lightsOn", this.lightsOn);
		if (this.music)
		{
			UnityEngine.PlayerPrefs.SetInt("music", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("music", 0);
		}
		if (this.limitFPS)
		{
			UnityEngine.PlayerPrefs.SetInt("limitedFPS", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("limitedFPS", 0);
		}
		if (this.fogOn)
		{
			UnityEngine.PlayerPrefs.SetInt("fogOn", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("fogOn", 0);
		}
		if (this.trafficOn)
		{
			UnityEngine.PlayerPrefs.SetInt("trafficOn", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("trafficOn", 0);
		}
		if (this.projectorsOn)
		{
			UnityEngine.PlayerPrefs.SetInt("projectorsOn", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("projectorsOn", 0);
		}
		if (this.vegetationOn)
		{
			UnityEngine.PlayerPrefs.SetInt("vegetationOn", 1);
		}
		else
		{
			UnityEngine.PlayerPrefs.SetInt("vegetationOn", 0);
		}
		UnityEngine.PlayerPrefs.Save();
		UnityEngine.MonoBehaviour.print("Changes was applied");
		return;
	}

	/// <summary>
	/// Recomputes the repair price and pushes money, points, license, distance, fuel and health
	/// onto the menu widgets. For example, healthSelected 70 gives (100 - 70) * 20 = 600, shown as
	/// "$600".
	/// </summary>
	public virtual void RefreshData()
	{
		this.repairCost = (100 - this.healthSelected) * 20;
		this.moneyLabel.text = RuntimeServices.op_Addition("$", this.money.ToString());
		this.pointsLabel.text = this.points.ToString();
		// A license other than a, b, c or d leaves the sprite unchanged.
		if (this.playerLicense == "a")
		{
			this.licenseSprite.spriteName = "licenseA";
		}
		else
		{
			if (this.playerLicense == "b")
			{
				this.licenseSprite.spriteName = "licenseBB";
			}
			else
			{
				if (this.playerLicense == "c")
				{
					this.licenseSprite.spriteName = "licenseC";
				}
				else
				{
					if (this.playerLicense == "d")
					{
						this.licenseSprite.spriteName = "licenseD";
					}
				}
			}
		}
		this.kmLabel.text = this.kmCurrent.ToString();
		// InverseLerp clamps to 0..1: 100 fuel in a tank of 400 gives 0.25. With a tank of 0 both
		// bounds are equal and the result is 0.
		this.fuelBarSlider.value = UnityEngine.Mathf.InverseLerp(0, this.fuelTankCurrent, this.fuelCurrent);
		this.healthFloat = UnityScript.Lang.UnityBuiltins.parseFloat(this.healthCurrent);
		// Health is treated as a percentage, so 75 fills the bar to 0.75.
		this.healthBarSlider.value = this.healthFloat / 100;
		this.labelMoneyBuyMoney.text = this.money.ToString();
		// LabelRepair is optional in Main, so the price is shown only when that object exists.
		if (this.labelRepair != null)
		{
			this.labelRepair.text = RuntimeServices.op_Addition("$", this.repairCost.ToString());
		}
		// Negative money is shown in red.
		if (this.money < 0)
		{
			this.moneyLabel.color = UnityEngine.Color.red;
		}
		else
		{
			this.moneyLabel.color = UnityEngine.Color.white;
		}
		return;
	}

	/// <summary>
	/// Switches to PC mode at runtime with the same shadow and pref effects that Start applies when
	/// pcVersion is set. The pref is written here but not saved to disk.
	/// </summary>
	public virtual void SetPcVersion()
	{
		this.sunLight.shadows = UnityEngine.LightShadows.Soft;
		this.pcVersion = true;
		UnityEngine.PlayerPrefs.SetInt("pcVersion", 1);
		return;
	}

	/// <summary>
	/// After one second, maps the travel code to a pair of jobManager.place indices (1: 0 to 1, 2:
	/// 1 to 0, 3: 0 to 2, 4: 2 to 0, 5: 1 to 2, 6: 2 to 1). It then shows "origin -&gt;
	/// destination", or the label's traducedText when no mission is active. Other codes leave
	/// origin and destination unchanged. place needs at least three entries.
	/// </summary>
	public virtual System.Collections.IEnumerator SetTravel()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		switch (this.travel)
		{
		
		case 1:
			this.origin = this.jobManager.place[0];
			this.destination = this.jobManager.place[1];
			break;
		
		case 2:
			this.origin = this.jobManager.place[1];
			this.destination = this.jobManager.place[0];
			break;
		
		case 3:
			this.origin = this.jobManager.place[0];
			this.destination = this.jobManager.place[2];
			break;
		
		case 4:
			this.origin = this.jobManager.place[2];
			this.destination = this.jobManager.place[0];
			break;
		
		case 5:
			this.origin = this.jobManager.place[1];
			this.destination = this.jobManager.place[2];
			break;
		
		case 6:
			this.origin = this.jobManager.place[2];
			this.destination = this.jobManager.place[1];
			break;
		}
		if (this.isInMission)
		{
			this.labelCurrentJob.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(this.origin, " -> "), this.destination);
		}
		else
		{
			this.labelCurrentJob.text = this.labelCurrentJobTraductor.traducedText;
		}
	}

	public virtual System.Collections.IEnumerator Anticheat()
	{
		yield break;
	}

	/// <summary>
	/// Erases all saved data, waits ten seconds, opens the generic text panel, waits five more
	/// seconds and then quits the application.
	/// </summary>
	public virtual System.Collections.IEnumerator PanelCheat()
	{
		UnityEngine.PlayerPrefs.DeleteAll();
		yield return new UnityEngine.WaitForSeconds(10);
		this.panelsManager.OpenPanel("PanelGenericText", 45, 5, 0);
		yield return new UnityEngine.WaitForSeconds(5);
		UnityEngine.Application.Quit();
	}

	/// <summary>
	/// Reloads money from PlayerPrefs, so the purchase must already be stored there. It then
	/// refreshes the display and plays the cash sound, restarting it one frame later. Cloud sync
	/// happens only when parseOn is set.
	/// </summary>
	public virtual System.Collections.IEnumerator MoneyBuyed()
	{
		this.money = UnityEngine.PlayerPrefs.GetInt("money");
		this.RefreshData();
		this.registerSound.Play();
		yield return new UnityEngine.WaitForEndOfFrame();
		this.registerSound.Stop();
		this.registerSound.Play();
		if (this.parseOn)
		{
			this.SaveToCloud();
		}
	}

	/// <summary>
	/// Marks a cloud save as pending and writes that flag to disk before sending. The flag is
	/// therefore stored whatever the receivers do. SendMessage targets components on this same
	/// GameObject and, by default, logs an error when none has the named method.
	/// </summary>
	public virtual void SaveToCloud()
	{
		if (this.parseOn)
		{
			UnityEngine.PlayerPrefs.SetInt("ParseSavePendiente", 1);
			UnityEngine.PlayerPrefs.Save();
			this.SendMessage("MoneyListener", this.money);
			this.SendMessage("PointsListener", this.points);
			this.SendMessage("LicenseListener", this.license);
		}
		return;
	}

	/// <summary>
	/// Closes the All, Trucks and Trailers panels first, so the question panel opens with those
	/// closed.
	/// </summary>
	public virtual void ListenerOpenParseQuestion()
	{
		if (this.parseOn)
		{
			this.panelsManager.ClosePanel("All", 0);
			this.panelsManager.ClosePanel("Trucks", 0);
			this.panelsManager.ClosePanel("Trailers", 0);
			this.panelsManager.OpenPanel("PanelParseQuestion", 0, 0, 0);
		}
		return;
	}

	/// <summary>
	/// Works like ListenerOpenParseQuestion but opens the suggestion panel after a four-second
	/// delay. It does nothing when parseOn is off.
	/// </summary>
	public virtual System.Collections.IEnumerator ListenerOpenParseSugestion()
	{
		if (this.parseOn)
		{
			yield return new UnityEngine.WaitForSeconds(4);
			this.panelsManager.ClosePanel("All", 0);
			this.panelsManager.ClosePanel("Trucks", 0);
			this.panelsManager.ClosePanel("Trailers", 0);
			this.panelsManager.OpenPanel("PanelParseSugestion", 0, 0, 0);
		}
	}

	/// <summary>
	/// Shows graphics and system memory in MB every 0.1 seconds. Clearing debugMemMode ends the
	/// loop at its next check.
	/// </summary>
	public virtual System.Collections.IEnumerator DebugMem()
	{
		while (this.debugMemMode)
		{
			this.debugLabel.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("VRAM: ", UnityEngine.SystemInfo.graphicsMemorySize.ToString()), " MB / SysMem: "), UnityEngine.SystemInfo.systemMemorySize.ToString());
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Caches every reference the rest of the class uses. JobManager, MapManagerMenu and
	/// PanelsManager come from this GameObject, and the rest from scene objects found by name. It
	/// must run before Start and the Set* methods, which use these fields without null checks.
	/// </summary>
	public virtual void Main()
	{
		this.jobManager = (JobManager)this.GetComponent(typeof(JobManager));
		this.mapManagerMenu = (MapManagerMenu)this.GetComponent(typeof(MapManagerMenu));
		this.panelsManager = (PanelsManager)this.GetComponent(typeof(PanelsManager));
		this.sunLight = (UnityEngine.Light)UnityEngine.GameObject.Find("Directional light").GetComponent(typeof(UnityEngine.Light));
		this.musicAudio = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("Music").GetComponent(typeof(UnityEngine.AudioSource));
		this.registerSound = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("Cash").GetComponent(typeof(UnityEngine.AudioSource));
		this.toggleHi = (UIToggle)UnityEngine.GameObject.Find("ToggleResoHigh").GetComponent(typeof(UIToggle));
		this.toggleMed = (UIToggle)UnityEngine.GameObject.Find("ToggleResoMed").GetComponent(typeof(UIToggle));
		this.toggleLo = (UIToggle)UnityEngine.GameObject.Find("ToggleResoLow").GetComponent(typeof(UIToggle));
		this.toggleLowest = (UIToggle)UnityEngine.GameObject.Find("ToggleResoLowest").GetComponent(typeof(UIToggle));
		this.toggleTexLo = (UIToggle)UnityEngine.GameObject.Find("ToggleTexLo").GetComponent(typeof(UIToggle));
		this.toggleTexHi = (UIToggle)UnityEngine.GameObject.Find("ToggleTexHi").GetComponent(typeof(UIToggle));
		this.toggleTexMed = (UIToggle)UnityEngine.GameObject.Find("ToggleTexMed").GetComponent(typeof(UIToggle));
		this.toggleLightsHigh = (UIToggle)UnityEngine.GameObject.Find("ToggleLightsHigh").GetComponent(typeof(UIToggle));
		this.toggleLightsMed = (UIToggle)UnityEngine.GameObject.Find("ToggleLightsMed").GetComponent(typeof(UIToggle));
		this.toggleLightsLow = (UIToggle)UnityEngine.GameObject.Find("ToggleLightsLow").GetComponent(typeof(UIToggle));
		this.toggleMusic = (UIToggle)UnityEngine.GameObject.Find("ToggleMusic").GetComponent(typeof(UIToggle));
		this.toggleFPS = (UIToggle)UnityEngine.GameObject.Find("ToggleFPS").GetComponent(typeof(UIToggle));
		this.toggleFog = (UIToggle)UnityEngine.GameObject.Find("ToggleFog").GetComponent(typeof(UIToggle));
		this.toggleTraffic = (UIToggle)UnityEngine.GameObject.Find("ToggleTraffic").GetComponent(typeof(UIToggle));
		this.toggleProjectors = (UIToggle)UnityEngine.GameObject.Find("ToggleProjectors").GetComponent(typeof(UIToggle));
		this.toggleVegetation = (UIToggle)UnityEngine.GameObject.Find("ToggleVegetation").GetComponent(typeof(UIToggle));
		this.kmLabel = (UILabel)UnityEngine.GameObject.Find("KmLabel").GetComponent(typeof(UILabel));
		this.moneyLabel = (UILabel)UnityEngine.GameObject.Find("MoneyLabel").GetComponent(typeof(UILabel));
		this.pointsLabel = (UILabel)UnityEngine.GameObject.Find("PointsLabel").GetComponent(typeof(UILabel));
		this.labelCurrentJob = (UILabel)UnityEngine.GameObject.Find("LabelCurrentJob").GetComponent(typeof(UILabel));
		// The same LabelCurrentJob object supplies the translated text SetTravel shows when no
		// mission is active.
		this.labelCurrentJobTraductor = (LabelTraductorMenu)UnityEngine.GameObject.Find("LabelCurrentJob").GetComponent(typeof(LabelTraductorMenu));
		this.buttonFBSettings = UnityEngine.GameObject.Find("ButtonFBSettings");
		this.buttonFBMenu = UnityEngine.GameObject.Find("ButtonFBMenu");
		this.licenseSprite = (UISprite)UnityEngine.GameObject.Find("LicenseSprite").GetComponent(typeof(UISprite));
		// LabelRepair is the one lookup allowed to be absent. Every other Find here must succeed,
		// or the GetComponent call on its null result throws.
		if (UnityEngine.GameObject.Find("LabelRepair"))
		{
			this.labelRepair = (UILabel)UnityEngine.GameObject.Find("LabelRepair").GetComponent(typeof(UILabel));
		}
		this.debugLabel = (UILabel)UnityEngine.GameObject.Find("Debug").GetComponent(typeof(UILabel));
		this.healthBarSlider = (UISlider)UnityEngine.GameObject.Find("HealthBar").GetComponent(typeof(UISlider));
		this.fuelBarSlider = (UISlider)UnityEngine.GameObject.Find("FuelBar").GetComponent(typeof(UISlider));
		this.labelGraphicsHigh = (UILabel)UnityEngine.GameObject.Find("LabelGraphicsHigh").GetComponent(typeof(UILabel));
		this.labelGraphicsMed = (UILabel)UnityEngine.GameObject.Find("LabelGraphicsMed").GetComponent(typeof(UILabel));
		this.labelGraphicsLow = (UILabel)UnityEngine.GameObject.Find("LabelGraphicsLow").GetComponent(typeof(UILabel));
		this.labelGraphicsLowest = (UILabel)UnityEngine.GameObject.Find("LabelGraphicsLowest").GetComponent(typeof(UILabel));
		this.labelMoneyBuyMoney = (UILabel)UnityEngine.GameObject.Find("LabelMoneyBuyMoney").GetComponent(typeof(UILabel));
	}
}
