/*
 * Tracks the player truck's running state (fuel, health, money, odometer, cargo and job status)
 * and reacts to crashes, refuelling, tolls, purchases and rewarded ads. Main looks up the truck,
 * UI labels, sounds and sibling managers by name. Awake picks truck, trailer and single- or
 * multiplayer mode from PlayerPrefs, and Start loads the per-truck values and starts the polling
 * coroutines for speed, distance, axles and cabin attachment. Fuel burn, pump refuelling, damage
 * and the job-ending routines change the shared fields and write most of them back to PlayerPrefs
 * when not in multiplayer. Money deductions start Anticheat first so it captures the balance
 * before the change.
 */
using System;
using System.Collections;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class StatusManager : MonoBehaviour
{
	/// <summary>
	/// These private references stay null until Main fills them, and most methods below dereference
	/// them.
	/// </summary>
	private CarControl carControl;

	private CarSound carSound;

	private DashboardManager dashboardManager;

	private TruckSetup truckSetup;

	private PanelsManagerInGame panelsManagerInGame;

	private CamaraManager camaraManager;

	private LevelManager levelManager;

	private ResultsManager resultsManager;

	private TimeManager timeManager;

	private PauseManager pauseManager;

	private SaveManager saveManager;

	private MapSystem mapManager;

	private LightsControl lightsControl;

	[HideInInspector]
	public ToolbarControl toolbarControl;

	private UILabel labelCostNumber;

	private UILabel labelFuelNumber;

	private LabelTraductorInGame labelLoadCargo;

	private AudioSource surtidorSound;

	private AudioSource soundTypewriter;

	private AudioSource registerSound;

	private GameObject agujaFuel;

	private BotonAcelerador botonAcelerador;

	private AudioSource glassSound;

	private AudioSource scratchSound;

	private SwitchCrashSound crashSoundSwitch;

	private DetectJoint detectJoint;

	private GameObject player;

	private GameObject acoplado;

	private BotonEnganche botonEnganche;

	[HideInInspector]
	public GameObject cabinObjects;

	[HideInInspector]
	public GameObject lights;

	[HideInInspector]
	public GameObject parabrisasCrash;

	/// <summary>
	/// The first and a later collision strength gathered by Impacts within one 0.1 s window; Choque
	/// uses the larger, and Impacts then resets both to 0.
	/// </summary>
	[HideInInspector]
	public float impact1;

	[HideInInspector]
	public float impact2;

	public bool isMp;

	public bool isTimeOut;

	public bool isAlive;

	public int currentTruck;

	public int currentTrailer;

	public int fuelTank;

	public float fuel;

	public int health;

	public int money;

	public string license;

	public int points;

	public float km;

	public int precioLitroNafta;

	/// <summary>
	/// The price read in Start, kept so ResetFuelPrice can undo the discount set by
	/// WatchedAdFuelPrice.
	/// </summary>
	[HideInInspector]
	public int precioLitroNaftaInicial;

	/// <summary>
	/// CargaNafta keeps pumping only while cargando is true. The four fields after it describe the
	/// open pump session: litres pumped but not yet added to fuel, their cost, money left after
	/// paying, and litres still missing to fill the tank.
	/// </summary>
	public bool cargando;

	public int costoCargaNafta;

	public float litrosCargaNafta;

	public int moneyRestante;

	public float naftaFaltanteParaLlenar;

	public bool inFuelArea;

	public bool inRepairArea;

	public bool canceledJob;

	public bool isBitren;

	public bool onlyChasisJob;

	/// <summary>
	/// Set by LoadTruckCargo, cleared by Win, and restored from the truck&lt;N&gt;loaded key in
	/// single player.
	/// </summary>
	public bool truckLoaded;

	public bool parked;

	public bool parkedBig;

	public bool winned;

	public float velocity;

	public string playerLocation;

	/// <summary>
	/// True from the moment Impacts starts a Choque until about 2.2 s later; impacts arriving
	/// meanwhile are stored but start no Choque of their own.
	/// </summary>
	[HideInInspector]
	public bool choque;

	/// <summary>
	/// Set once CheckCabinJoint finds the cabin joint gone; it ends that polling loop.
	/// </summary>
	[HideInInspector]
	public bool cabinFall;

	/// <summary>
	/// Scale and offset that turn the 0 to 1 fuel bar value into the needle's Z angle: value *
	/// naftaMult - naftaCal.
	/// </summary>
	[HideInInspector]
	public float naftaMult;

	[HideInInspector]
	public float naftaCal;

	[HideInInspector]
	public int truckAxles;

	[HideInInspector]
	public int trailerAxles;

	/// <summary>
	/// Axles counted for the toll and the resulting price of 40 per axle, set by TotalAxles or
	/// OnlyTractorAxles.
	/// </summary>
	public int totalAxles;

	public int tollRate;

	public GameObject tollGO;

	public bool rewardedAdsReady;

	/// <summary>
	/// Incremented by both WatchedAdLowFuel and WatchedAdLowTime.
	/// </summary>
	public int specialOfferFuel;

	private UILabel labelToll;

	private LabelTraductorInGame labelTollTrad;

	private UILabel labelFuelEarned;

	private LabelTraductorInGame labelFuelEarnedTrad;

	private UILabel labelTimeEarned;

	private LabelTraductorInGame labelTimeEarnedTrad;

	private UILabel labelFuelPriceXLts;

	private NetworkChat networkChat;

	public virtual void Awake()
	{
		// Destroy is deferred to the end of the frame, so the rest of Awake still runs on a
		// multiplayer server.
		if (MPServer.isServerMP)
		{
			UnityEngine.Object.Destroy(this);
		}
		currentTruck = PlayerPrefs.GetInt("truck");
		// Trailer ids 7 and 8 mark a chassis-only job and 0 and 6 a bitren; any other id leaves
		// both flags false. Outside a mission currentTrailer is -1.
		if (PlayerPrefs.GetInt("IsInMission") == 1)
		{
			currentTrailer = PlayerPrefs.GetInt("trailer");
			if (currentTrailer == 7 || currentTrailer == 8)
			{
				onlyChasisJob = true;
			}
			else if (currentTrailer == 0 || currentTrailer == 6)
			{
				isBitren = true;
			}
		}
		else
		{
			currentTrailer = -1;
		}
		// Only a live connection counts as multiplayer; a peer that is still Connecting is treated
		// as single player.
		if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
		{
			isMp = false;
		}
		else
		{
			isMp = true;
		}
	}

	/// <summary>
	/// Runs as a coroutine and needs Main to have filled truckSetup, parabrisasCrash,
	/// toolbarControl and the labels.
	/// </summary>
	public virtual IEnumerator Start()
	{
		fuelTank = truckSetup.fuelTanks;
		money = PlayerPrefs.GetInt("money");
		points = PlayerPrefs.GetInt("points");
		license = PlayerPrefs.GetString("license");
		// Keys carry the truck index as a suffix, so truck 3 reads fuel3, health3 and truck3km,
		// and each truck keeps its own values.
		fuel = PlayerPrefs.GetFloat(RuntimeServices.op_Addition("fuel", currentTruck));
		health = PlayerPrefs.GetInt(RuntimeServices.op_Addition("health", currentTruck));
		km = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "km"));
		precioLitroNafta = PlayerPrefs.GetInt("fuelCost");
		precioLitroNaftaInicial = precioLitroNafta;
		// The loaded flag is read only in single player; in multiplayer truckLoaded is left as it
		// was.
		if (!isMp)
		{
			int loadedFlag = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
			if (loadedFlag == 1)
			{
				truckLoaded = true;
			}
		}
		isTimeOut = false;
		moneyRestante = money;
		naftaFaltanteParaLlenar = fuelTank - fuel;
		parabrisasCrash.SetActive(false);
		// isAlive holds only when fuel is above 0 and health is above 0; fuel 0 with health 100
		// gives false.
		if (!(fuel <= 0.0) && health > 0)
		{
			isAlive = true;
		}
		else
		{
			isAlive = false;
		}
		// The cabin watcher starts only if Player has a ConfigurableJoint now, because it later
		// treats the joint's absence as the cabin falling off.
		ConfigurableJoint cabinJoint = (ConfigurableJoint)GameObject.Find("Player").GetComponent(typeof(ConfigurableJoint));
		if (cabinJoint)
		{
			StartCoroutine(CheckCabinJoint());
		}
		StartCoroutine(Speed());
		StartCoroutine(Km());
		StartCoroutine(OnlyTractorAxles());
		// The gauge, price label and needle are set after a 1 s wait. InverseLerp clamps, so fuel
		// 150 in a 600 tank gives 0.25 and an overfull tank gives 1.
		yield return new WaitForSeconds(1f);
		toolbarControl.fuelBar.value = Mathf.InverseLerp(0f, (float)fuelTank, fuel);
		labelFuelPriceXLts.text = RuntimeServices.op_Addition("$", precioLitroNafta.ToString());
		RefreshAguja();
	}

	public virtual IEnumerator Speed()
	{
		bool speedOn = true;
		while (speedOn)
		{
			// Rigidbody speed in m/s times 3.6 gives km/h, which is then scaled by 1.3, so 10 m/s
			// shows 46.8. It is sampled every 0.1 s, and the loop never ends.
			velocity = player.GetComponent<Rigidbody>().velocity.magnitude * 3.6f * 1.3f;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public virtual IEnumerator Km()
	{
		bool kmOn = true;
		while (kmOn)
		{
			// Speeds of 1 or less add nothing; at 46.8, each 0.1 s tick adds about 0.103 to km.
			if (!(velocity <= 1.0))
			{
				km += velocity * 0.0022f;
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Runs one step per fixed update while the engine is on and ends once
	/// dashboardManager.engineOn is false.
	/// </summary>
	public virtual IEnumerator FuelConsume()
	{
		// inJob is always true, so the last branch fires when a mission is running.
		bool inJob = true;
		while (dashboardManager.engineOn)
		{
			// fuel is not clamped here, so the last burn can leave it slightly below 0. The next
			// step then calls OutOfGas outside a mission or OutOfGasInJob inside one.
			if (fuel > 0.0)
			{
				// Burn is engineRPM * deltaTime * consumoTruck / 100, in full while the throttle
				// is pressed and a tenth when it is released. With rpm 1000, deltaTime 0.02 and
				// consumo 5 that is 1 litre per step, or 0.1 idling.
				if (botonAcelerador.estadoAcelerador != 0)
				{
					fuel -= carSound.engineRPM * Time.deltaTime * truckSetup.consumoTruck / 100 * 1;
				}
				else
				{
					fuel -= carSound.engineRPM * Time.deltaTime * truckSetup.consumoTruck / 100 * 0.1f;
				}
			}
			else if (fuel <= 0.0 && dashboardManager.engineOn && !levelManager.isInMission)
			{
				OutOfGas();
			}
			else if (fuel <= 0.0 && dashboardManager.engineOn && levelManager.isInMission == inJob)
			{
				OutOfGasInJob();
			}
			toolbarControl.fuelBar.value = Mathf.InverseLerp(0f, (float)fuelTank, fuel);
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Pumped litres build up in litrosCargaNafta and join fuel only in ConcretarCarga; the loop
	/// ends when cargando turns false or the tank is full.
	/// </summary>
	public virtual IEnumerator CargaNafta()
	{
		// money is reloaded from PlayerPrefs, so a balance saved elsewhere is what moneyRestante
		// is computed from.
		money = PlayerPrefs.GetInt("money");
		moneyRestante = money;
		// Uncommitted litres from an earlier session are subtracted too; if the result is already
		// 0 or less, the loop does not run.
		naftaFaltanteParaLlenar = fuelTank - fuel - litrosCargaNafta;
		while (cargando && naftaFaltanteParaLlenar > 0.0)
		{
			// The gauge and needle show fuel plus pending litres, so the needle rises during
			// pumping.
			toolbarControl.fuelBar.value = Mathf.InverseLerp(0f, (float)fuelTank, fuel + litrosCargaNafta);
			agujaFuel.transform.rotation = Quaternion.Euler((float)0, (float)0, toolbarControl.fuelBar.value * naftaMult - naftaCal);
			// 40 litres per second. Cost is truncated to int, so price 7 and 12.5 litres gives 87,
			// and money 1000 leaves moneyRestante 913.
			litrosCargaNafta += 40f * Time.deltaTime;
			costoCargaNafta = (int)((float)precioLitroNafta * litrosCargaNafta);
			moneyRestante = money - costoCargaNafta;
			naftaFaltanteParaLlenar = fuelTank - fuel - litrosCargaNafta;
			labelCostNumber.text = RuntimeServices.op_Addition("$ ", costoCargaNafta.ToString());
			labelFuelNumber.text = RuntimeServices.op_Addition(litrosCargaNafta.ToString("F2"), " lts");
			// On the step that fills the tank the pump sound stops and the typewriter plays, and
			// the loop exits at the next check. Pumped litres can pass the tank size by up to one
			// step of 40 * deltaTime.
			if (naftaFaltanteParaLlenar <= 0.0)
			{
				UnityEngine.MonoBehaviour.print("tanque lleno");
				surtidorSound.Stop();
				soundTypewriter.Play();
			}
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Uses the same needle formula as CargaNafta but from the bar value alone; Start calls it once
	/// the bar is set.
	/// </summary>
	public virtual void RefreshAguja()
	{
		agujaFuel.transform.rotation = Quaternion.Euler((float)0, (float)0, toolbarControl.fuelBar.value * naftaMult - naftaCal);
	}

	public virtual IEnumerator ConcretarCarga()
	{
		// Refuelling revives a truck that stopped for lack of fuel, but not one with health 0.
		if (!isAlive && health > 0)
		{
			isAlive = true;
		}
		// Anticheat must start before the deduction: its first part runs at once and records
		// money, then at the end of the frame it requires money to be lower. With a zero cost, 1
		// is taken instead so the check still sees a drop.
		if (costoCargaNafta == 0)
		{
			StartCoroutine(Anticheat());
			money -= costoCargaNafta + 1;
		}
		else
		{
			StartCoroutine(Anticheat());
			money -= costoCargaNafta;
		}
		// Pending litres are committed and the session is reset before fuel and money are saved
		// together.
		fuel += litrosCargaNafta;
		litrosCargaNafta = 0f;
		costoCargaNafta = 0;
		moneyRestante = money;
		naftaFaltanteParaLlenar = fuelTank - fuel;
		timeManager.DeleteCronometroFuel();
		toolbarControl.Refresh();
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", currentTruck), fuel);
		PlayerPrefs.SetInt("ParseSavePendiente", 1);
		PlayerPrefs.Save();
		// After 3 s the pump labels are cleared only if no new pumping session is running.
		yield return new WaitForSeconds(3f);
		if (!cargando)
		{
			labelCostNumber.text = "0";
			labelFuelNumber.text = "0";
		}
	}

	/// <summary>
	/// Collects collision strengths for 0.1 s and lets at most one Choque start per roughly 2.2 s
	/// window.
	/// </summary>
	public virtual IEnumerator Impacts(float impact, bool glass)
	{
		// The first impact fills impact1 and any later one overwrites impact2, so with three quick
		// hits the middle one is lost. An impact of 0 leaves impact1 free for the next one.
		if (impact1 == 0.0)
		{
			impact1 = impact;
		}
		else
		{
			impact2 = impact;
		}
		yield return new WaitForSeconds(0.1f);
		// Only a caller whose wait ends while choque is false runs Choque. It clears both impacts
		// 0.1 s later and holds choque for 2 s more.
		if (!choque)
		{
			choque = true;
			Choque(glass);
			yield return new WaitForSeconds(0.1f);
			impact1 = 0f;
			impact2 = 0f;
			yield return new WaitForSeconds(2f);
			choque = false;
		}
	}

	public virtual void Choque(bool glass)
	{
		UnityEngine.MonoBehaviour.print("Choque");
		float impactForce = 0;
		// With only one impact, impact1 is used; otherwise the larger one is, so impact1 0.12 and
		// impact2 0.18 give 0.18.
		if (impact2 == 0.0)
		{
			impactForce = impact1;
		}
		else if (impact1 > impact2)
		{
			impactForce = impact1;
		}
		else
		{
			impactForce = impact2;
		}
		// Damage by force: above 0.22 gives 100 and may break the glass, above 0.19 gives 80, 0.17
		// gives 70, 0.16 gives 60, 0.11 gives 40, 0.1 gives 20, and 0.05 gives 10 with a scratch
		// sound. Anything lower only scratches, so 0.18 deals 70.
		if (impactForce > 0.22f)
		{
			ApplyDamage(100);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
			if (glass)
			{
				StartCoroutine(BrokeGlass());
			}
		}
		else if (impactForce > 0.19f)
		{
			ApplyDamage(80);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
		}
		else if (impactForce > 0.17f)
		{
			ApplyDamage(70);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
		}
		else if (impactForce > 0.16f)
		{
			ApplyDamage(60);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
		}
		else if (impactForce > 0.11f)
		{
			ApplyDamage(40);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
		}
		else if (impactForce > 0.1f)
		{
			ApplyDamage(20);
			StartCoroutine(crashSoundSwitch.PlaySoundCrash());
		}
		else if (impactForce > 0.05f)
		{
			ApplyDamage(10);
			if (!scratchSound.isPlaying)
			{
				scratchSound.Play();
			}
		}
		else if (!scratchSound.isPlaying)
		{
			scratchSound.Play();
		}
		UnityEngine.MonoBehaviour.print(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("impact1 = ", impact1), " impact2 = "), impact2), " CollisionForce = "), impactForce));
	}

	public virtual void ApplyDamage(int damage)
	{
		// A truck at 0 health takes no further damage, so Die runs only on the hit that brings
		// health to 0.
		if (health > 0)
		{
			health -= damage;
			// Health is clamped at 0, so health 50 with damage 80 gives 0 and calls Die.
			if (health < 0)
			{
				health = 0;
			}
			toolbarControl.HealthTruckColor();
			if (health <= 0)
			{
				Die();
			}
			// In multiplayer, health is kept in memory only.
			if (!isMp)
			{
				PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", currentTruck), health);
				PlayerPrefs.Save();
			}
		}
	}

	public virtual void Die()
	{
		isAlive = false;
		StartCoroutine(dashboardManager.ApagarMotor());
		carControl.motorInput = 0;
		// The health countdown starts only in single player outside a mission.
		if (!levelManager.isInMission && !isMp)
		{
			timeManager.ArrancaCronometroHealth();
		}
		// Single player saves the position and health 0. Multiplayer instead reports the death to
		// the chat and cancels the job.
		if (!isMp)
		{
			saveManager.SavePosition();
			PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", currentTruck), 0);
			PlayerPrefs.Save();
		}
		else
		{
			networkChat.PlayerDie();
			StartCoroutine(CancelJob());
		}
	}

	/// <summary>
	/// Waits for the end of the frame, then holds the truck on full brake, saves the position,
	/// shows the out-of-time panel and pauses; MoreTimeBuyed releases the brake and unpauses.
	/// </summary>
	public virtual IEnumerator OutOfTime()
	{
		yield return new WaitForEndOfFrame();
		carControl.motorInput = 0;
		carControl.brakeInput = 1;
		saveManager.SavePosition();
		panelsManagerInGame.CloseAll();
		panelsManagerInGame.OpenPanel("PanelOutOfTime", 0, (float)0);
		pauseManager.PauseOnly();
	}

	/// <summary>
	/// Marks the truck dead and stops the engine. In single player it also starts the fuel
	/// countdown and saves fuel 0; ConcretarCarga or MoreFuelBuyed later set isAlive again.
	/// </summary>
	public virtual void OutOfGas()
	{
		isAlive = false;
		StartCoroutine(dashboardManager.ApagarMotor());
		if (!isMp)
		{
			timeManager.ArrancaCronometroFuel();
			saveManager.SavePosition();
			PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", currentTruck), (float)0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Same as OutOfGas but without the fuel countdown, used when fuel runs out during a mission.
	/// </summary>
	public virtual void OutOfGasInJob()
	{
		isAlive = false;
		StartCoroutine(dashboardManager.ApagarMotor());
		if (!isMp)
		{
			saveManager.SavePosition();
			PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", currentTruck), (float)0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Ends a delivered job: it clears the job flags and restores free ride and high gears. Single
	/// player then shows results, while multiplayer parks the trailer off screen.
	/// </summary>
	public virtual IEnumerator Win()
	{
		winned = true;
		parked = false;
		truckLoaded = false;
		onlyChasisJob = false;
		mapManager.freeRide = true;
		truckSetup.GearsHi();
		if (!isMp)
		{
			saveManager.SavePosition();
			resultsManager.Finish();
			panelsManagerInGame.panelResultsStatus = true;
			levelManager.timePlayerStart = false;
			panelsManagerInGame.CloseAll();
			panelsManagerInGame.CloseParkingBar();
			// The results panel opens 3.5 s after the other panels close.
			yield return new WaitForSeconds(0.5f);
			panelsManagerInGame.CloseTime();
			yield return new WaitForSeconds(3f);
			panelsManagerInGame.OpenPanel("PanelResults", 0, (float)0);
		}
		else
		{
			panelsManagerInGame.ClosePanel("PanelLiftTrailerJob");
			// Here winned is reset at once in multiplayer, so it stays true only in single player.
			winned = false;
			if (GameObject.Find("Acoplado"))
			{
				acoplado = GameObject.Find("Acoplado");
				StartCoroutine(MoveTrailerOutScreen());
			}
		}
		// Mission state and saved keys are cleared after the single-player waits, about 3.5 s
		// later, but right away in multiplayer; SetMission runs last.
		levelManager.isInMission = false;
		detectJoint.workCompleted = true;
		detectJoint.TriggerExit();
		PlayerPrefs.SetInt("IsInMission", 0);
		PlayerPrefs.SetInt("travel", -1);
		PlayerPrefs.DeleteKey("SpawnPointTrailer");
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
		PlayerPrefs.Save();
		levelManager.SetMission();
	}

	public virtual IEnumerator CancelJob()
	{
		UnityEngine.MonoBehaviour.print("cancelJob");
		// Multiplayer clears the mission at once, with no penalty keys and no results panel.
		if (isMp)
		{
			canceledJob = true;
			levelManager.isInMission = false;
			detectJoint.workCompleted = true;
			detectJoint.TriggerExit();
			PlayerPrefs.SetInt("IsInMission", 0);
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
			PlayerPrefs.SetInt("travel", -1);
			PlayerPrefs.Save();
			levelManager.SetMission();
		}
		else
		{
			// Single player saves the penalty flag and zero earnings before resultsManager.Finish
			// runs. The mission keys are cleared only after the 3.5 s wait, when the results panel
			// opens.
			saveManager.SavePosition();
			PlayerPrefs.SetInt("multaIncumplimiento", 1);
			PlayerPrefs.SetInt("lateDeliveryCharges", 0);
			PlayerPrefs.SetInt("earnings", 0);
			PlayerPrefs.Save();
			canceledJob = true;
			resultsManager.Finish();
			levelManager.isInMission = false;
			levelManager.timePlayerStart = false;
			detectJoint.workCompleted = true;
			detectJoint.TriggerExit();
			panelsManagerInGame.CloseAll();
			yield return new WaitForSeconds(0.5f);
			panelsManagerInGame.CloseTime();
			yield return new WaitForSeconds(3f);
			panelsManagerInGame.OpenPanel("PanelResults", 0, (float)0);
			PlayerPrefs.SetInt("IsInMission", 0);
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
			PlayerPrefs.SetInt("travel", -1);
			PlayerPrefs.DeleteKey("SpawnPointTrailer");
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Follows the single-player path of CancelJob without setting multaIncumplimiento, and it does
	/// not check isMp.
	/// </summary>
	public virtual IEnumerator CancelJobNoPenalty()
	{
		UnityEngine.MonoBehaviour.print("cancelJobNoPenalty");
		saveManager.SavePosition();
		PlayerPrefs.SetInt("lateDeliveryCharges", 0);
		PlayerPrefs.SetInt("earnings", 0);
		PlayerPrefs.Save();
		canceledJob = true;
		resultsManager.Finish();
		levelManager.isInMission = false;
		levelManager.timePlayerStart = false;
		detectJoint.workCompleted = true;
		detectJoint.TriggerExit();
		panelsManagerInGame.CloseAll();
		yield return new WaitForSeconds(0.5f);
		panelsManagerInGame.CloseTime();
		yield return new WaitForSeconds(3f);
		panelsManagerInGame.OpenPanel("PanelResults", 0, (float)0);
		PlayerPrefs.SetInt("IsInMission", 0);
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
		PlayerPrefs.SetInt("travel", -1);
		PlayerPrefs.DeleteKey("SpawnPointTrailer");
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Single player works like CancelJob but starts the health countdown, leaves the panels open
	/// and stores home as the next spawn. Multiplayer falls back to CancelJob.
	/// </summary>
	public virtual IEnumerator CancelJobWaterFall()
	{
		UnityEngine.MonoBehaviour.print("cancelJobWaterFall");
		if (!isMp)
		{
			timeManager.ArrancaCronometroHealth();
			PlayerPrefs.SetInt("multaIncumplimiento", 1);
			PlayerPrefs.SetInt("lateDeliveryCharges", 0);
			PlayerPrefs.SetInt("earnings", 0);
			PlayerPrefs.Save();
			canceledJob = true;
			resultsManager.Finish();
			levelManager.isInMission = false;
			levelManager.timePlayerStart = false;
			detectJoint.workCompleted = true;
			detectJoint.TriggerExit();
			yield return new WaitForSeconds(0.5f);
			panelsManagerInGame.CloseTime();
			yield return new WaitForSeconds(3f);
			panelsManagerInGame.OpenPanel("PanelResults", 0, (float)0);
			PlayerPrefs.SetInt("IsInMission", 0);
			PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
			PlayerPrefs.SetInt("travel", -1);
			PlayerPrefs.DeleteKey("SpawnPointTrailer");
			// The home spawn is stored per truck under SpawnPointTruck plus the truck index.
			PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", currentTruck), "home");
			saveManager.dontChangeSpawn = true;
			PlayerPrefs.Save();
		}
		else
		{
			StartCoroutine(CancelJob());
		}
	}

	/// <summary>
	/// In single player it stores home as the spawn and loads the Menu scene after 5 s; in
	/// multiplayer it cancels the job instead.
	/// </summary>
	public virtual IEnumerator WaterFallNoJob()
	{
		if (!isMp)
		{
			PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", currentTruck), "home");
			saveManager.dontChangeSpawn = true;
			PlayerPrefs.Save();
			yield return new WaitForSeconds(4f);
			panelsManagerInGame.OpenPanelLoading();
			yield return new WaitForSeconds(1f);
			Application.LoadLevel("Menu");
		}
		else
		{
			StartCoroutine(CancelJob());
		}
	}

	/// <summary>
	/// Plays the glass sound, brakes, hides the cabin objects and lights, and shows the cracked
	/// windshield; in single player it also starts the health countdown.
	/// </summary>
	public virtual IEnumerator BrokeGlass()
	{
		glassSound.Play();
		carControl.brakeInput = 1;
		if (!isMp)
		{
			timeManager.ArrancaCronometroHealth();
		}
		cabinObjects.SetActive(false);
		lights.SetActive(false);
		if (GameObject.Find("CabinLights"))
		{
			GameObject.Find("CabinLights").SetActive(false);
		}
		parabrisasCrash.SetActive(true);
		// In a single-player mission the HUD closes and the job is cancelled after 4 s. In
		// multiplayer it is cancelled at once, and in single-player free roam nothing more happens
		// here.
		if (levelManager.isInMission && !isMp)
		{
			panelsManagerInGame.ClosePanel("Toolbar");
			panelsManagerInGame.ClosePanel("PanelControls");
			panelsManagerInGame.ClosePanel("PanelHud");
			yield return new WaitForSeconds(4f);
			StartCoroutine(CancelJob());
		}
		else if (isMp)
		{
			StartCoroutine(CancelJob());
		}
	}

	/// <summary>
	/// Polls once a second and takes Player losing its ConfigurableJoint as the cabin falling off.
	/// This is handled at most once, because cabinFall ends the loop.
	/// </summary>
	public virtual IEnumerator CheckCabinJoint()
	{
		while (!cabinFall)
		{
			ConfigurableJoint cabinJoint = (ConfigurableJoint)GameObject.Find("Player").GetComponent(typeof(ConfigurableJoint));
			// At health 100 or less, this damage brings health to 0 and calls Die.
			if (!cabinJoint)
			{
				ApplyDamage(100);
				cabinFall = true;
				if (!isMp)
				{
					timeManager.ArrancaCronometroHealth();
					if (levelManager.isInMission)
					{
						panelsManagerInGame.ClosePanel("Toolbar");
						panelsManagerInGame.ClosePanel("PanelControls");
						panelsManagerInGame.ClosePanel("PanelHud");
					}
				}
				UnityEngine.MonoBehaviour.print("CabinFall");
				// After 2 s the truck is braked and the power cut, and 3 s later a running mission
				// is cancelled.
				yield return new WaitForSeconds(2f);
				carControl.brakeInput = 1;
				lightsControl.PowerCut();
				yield return new WaitForSeconds(3f);
				if (levelManager.isInMission)
				{
					StartCoroutine(CancelJob());
				}
			}
			yield return new WaitForSeconds(1f);
		}
	}

	/// <summary>
	/// Hides every cargo zone, marks the truck loaded and routes the map to levelManager.travel.
	/// The loading panel stays up for 26 s (15, 1, 5, 1, 4) while its text steps through entries 0,
	/// 4, 1, 4, 2, and then the HUD and controls return.
	/// </summary>
	public virtual IEnumerator LoadTruckCargo()
	{
		int i = 0;
		GameObject[] cargoZone = levelManager.cargoZone;
		for (int length = cargoZone.Length; i < length; i++)
		{
			cargoZone[i].SetActive(false);
		}
		truckLoaded = true;
		StartCoroutine(mapManager.SetMap(levelManager.travel));
		panelsManagerInGame.CloseAll();
		labelLoadCargo.SelectText(0);
		panelsManagerInGame.OpenPanelLoadCargo();
		panelsManagerInGame.CloseParkingBar();
		yield return new WaitForSeconds(15f);
		labelLoadCargo.SelectText(4);
		yield return new WaitForSeconds(1f);
		labelLoadCargo.SelectText(1);
		yield return new WaitForSeconds(5f);
		labelLoadCargo.SelectText(4);
		yield return new WaitForSeconds(1f);
		labelLoadCargo.SelectText(2);
		yield return new WaitForSeconds(4f);
		panelsManagerInGame.OpenPanel("PanelHud", 0, (float)0);
		panelsManagerInGame.OpenPanel("PanelControls", 0, (float)0);
		panelsManagerInGame.ClosePanelLoadCargo();
		// Only single player saves the loaded flag; Start reads it back, and Win and the cancel
		// routines delete it.
		if (!isMp)
		{
			PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"), 1);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Waits 0.1 s so axle counts written meanwhile are used, then prices the toll at 40 per axle.
	/// A 3-axle truck with a 2-axle trailer gives 5 axles and a price of 200 in the label.
	/// </summary>
	public virtual IEnumerator TotalAxles()
	{
		yield return new WaitForSeconds(0.1f);
		totalAxles = truckAxles + trailerAxles;
		tollRate = 40 * totalAxles;
		labelToll.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(totalAxles.ToString(), " "), labelTollTrad.traducedText), ": $"), tollRate.ToString());
	}

	/// <summary>
	/// Same pricing with the trailer ignored, started from Start; 3 axles give 120.
	/// </summary>
	public virtual IEnumerator OnlyTractorAxles()
	{
		yield return new WaitForSeconds(0.1f);
		totalAxles = truckAxles;
		tollRate = 40 * totalAxles;
		labelToll.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(totalAxles.ToString(), " "), labelTollTrad.traducedText), ": $"), tollRate.ToString());
	}

	public virtual void PayToll()
	{
		// Money is reloaded from PlayerPrefs first, so the deduction starts from the saved
		// balance.
		money = PlayerPrefs.GetInt("money");
		toolbarControl.Refresh();
		panelsManagerInGame.ClosePanel("PanelToll");
		StartCoroutine(((AutoTollTrigger)tollGO.GetComponent(typeof(AutoTollTrigger))).TollUpPlayer());
		// Anticheat starts before the subtraction so it records the old balance; a tollRate of 0
		// leaves money unchanged, and Anticheat then runs PanelCheat.
		StartCoroutine(Anticheat());
		money -= tollRate;
		toolbarControl.Refresh();
		PlayerPrefs.SetInt("money", money);
		PlayerPrefs.SetInt("ParseSavePendiente", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Code up to the first yield runs inside StartCoroutine, so initMoney is the balance before
	/// the caller's next line deducts.
	/// </summary>
	public virtual IEnumerator Anticheat()
	{
		int initMoney;
		initMoney = default(int);
		initMoney = money;
		yield return new WaitForEndOfFrame();
		// Money must have dropped by the end of the frame; equal or higher, such as 1000 before
		// and 1000 after, runs PanelCheat.
		if (money >= initMoney)
		{
			StartCoroutine(PanelCheat());
		}
		else
		{
			UnityEngine.MonoBehaviour.print("Transaction OK");
		}
	}

	/// <summary>
	/// Wipes all PlayerPrefs at once, then after 7 s shows the generic text panel, and 5 s later
	/// quits the application.
	/// </summary>
	public virtual IEnumerator PanelCheat()
	{
		PlayerPrefs.DeleteAll();
		yield return new WaitForSeconds(7f);
		panelsManagerInGame.OpenPanel("PanelGenericText", 7, (float)5);
		yield return new WaitForSeconds(5f);
		Application.Quit();
	}

	/// <summary>
	/// Reloads money from PlayerPrefs and restarts the register sound a frame later; it does not
	/// change the balance itself.
	/// </summary>
	public virtual IEnumerator MoneyBuyed()
	{
		money = PlayerPrefs.GetInt("money");
		toolbarControl.Refresh();
		registerSound.Play();
		yield return new WaitForEndOfFrame();
		registerSound.Stop();
		registerSound.Play();
		PlayerPrefs.SetInt("ParseSavePendiente", 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Adds 40 health with no upper clamp, revives the truck, releases the brake, restores the
	/// controls, HUD and timer, and saves health with multaGrua set before closing the in-job
	/// health panel.
	/// </summary>
	public virtual IEnumerator MoreHealthBuyed()
	{
		carControl.brakeInput = 0;
		panelsManagerInGame.OpenControls();
		panelsManagerInGame.OpenPanelHud();
		health += 40;
		isAlive = true;
		levelManager.timePlayerStart = true;
		toolbarControl.Refresh();
		PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", currentTruck), health);
		PlayerPrefs.SetInt("multaGrua", 1);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(0.2f);
		panelsManagerInGame.ClosePanelInJobHealth();
	}

	/// <summary>
	/// Unpauses, adds 300 litres, revives the truck and saves fuel with multaGrua set, then closes
	/// the in-job fuel panel.
	/// </summary>
	public virtual IEnumerator MoreFuelBuyed()
	{
		StartCoroutine(pauseManager.UnPause());
		carControl.brakeInput = 0;
		panelsManagerInGame.OpenControls();
		panelsManagerInGame.OpenPanelHud();
		fuel += 300f;
		isAlive = true;
		levelManager.timePlayerStart = true;
		toolbarControl.Refresh();
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", currentTruck), fuel);
		PlayerPrefs.SetInt("multaGrua", 1);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(0.2f);
		panelsManagerInGame.ClosePanelInJobFuel();
	}

	public virtual IEnumerator MoreTimeBuyed()
	{
		StartCoroutine(pauseManager.UnPause());
		carControl.brakeInput = 0;
		panelsManagerInGame.OpenPanel("PanelControls", 0, (float)0);
		panelsManagerInGame.OpenPanel("PanelHud", 0, (float)0);
		levelManager.timePlayer = levelManager.timePlayer + 240f;
		isTimeOut = false;
		toolbarControl.Refresh();
		// RestTime stores timePlayer / 60, so 300 + 240 = 540 saves 9.
		PlayerPrefs.SetFloat("RestTime", levelManager.timePlayer / 60f);
		PlayerPrefs.SetInt("lateDeliveryCharges", 1);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(0.2f);
		panelsManagerInGame.ClosePanel("PanelOutOfTime");
	}

	/// <summary>
	/// Each reward handler below also clears this flag.
	/// </summary>
	public virtual void RewardedAdsReady()
	{
		rewardedAdsReady = true;
	}

	public virtual void RewardedAdsNotReady()
	{
		rewardedAdsReady = false;
	}

	public virtual void WatchedAdLowFuel()
	{
		rewardedAdsReady = false;
		panelsManagerInGame.ClosePanel("PanelLowFuelAds");
		specialOfferFuel++;
		int randomRare = default(int);
		// Random.Range with ints excludes the maximum, so randomRare runs from 1 to 10 and the
		// rare branch has 3 chances in 10.
		randomRare = UnityEngine.Random.Range(1, 11);
		if (randomRare >= 8)
		{
			int randomFuel;
			randomFuel = default(int);
			// The rare bonus is 200 to 399 litres and the common one is 20 to 79; the amount is
			// saved and shown with the translated label.
			randomFuel = UnityEngine.Random.Range(200, 400);
			fuel += randomFuel;
			labelFuelEarned.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(randomFuel.ToString(), " "), labelFuelEarnedTrad.traducedText);
		}
		else
		{
			int randomFuel2;
			randomFuel2 = default(int);
			randomFuel2 = UnityEngine.Random.Range(20, 80);
			fuel += randomFuel2;
			labelFuelEarned.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(randomFuel2.ToString(), " "), labelFuelEarnedTrad.traducedText);
		}
		PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", currentTruck), fuel);
		PlayerPrefs.Save();
		panelsManagerInGame.OpenPanel("PanelWonFuel", 0, (float)5);
	}

	public virtual void WatchedAdLowTime()
	{
		rewardedAdsReady = false;
		panelsManagerInGame.ClosePanel("PanelLowTimeAds");
		// It increments the same specialOfferFuel counter as the fuel reward.
		specialOfferFuel++;
		int randomRare = default(int);
		randomRare = UnityEngine.Random.Range(1, 11);
		if (randomRare >= 8)
		{
			int randomTime;
			randomTime = default(int);
			// The rare bonus is 180 to 239 and the common one is 20 to 59, added to timePlayer and
			// saved as RestTime = timePlayer / 60.
			randomTime = UnityEngine.Random.Range(180, 240);
			levelManager.timePlayer = levelManager.timePlayer + randomTime;
			labelTimeEarned.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(randomTime.ToString(), " "), labelTimeEarnedTrad.traducedText);
		}
		else
		{
			int randomTime2;
			randomTime2 = default(int);
			randomTime2 = UnityEngine.Random.Range(20, 60);
			levelManager.timePlayer = levelManager.timePlayer + randomTime2;
			labelTimeEarned.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(randomTime2.ToString(), " "), labelTimeEarnedTrad.traducedText);
		}
		PlayerPrefs.SetFloat("RestTime", levelManager.timePlayer / 60f);
		PlayerPrefs.Save();
		panelsManagerInGame.OpenPanel("PanelWonTime", 0, (float)5);
	}

	/// <summary>
	/// Sets the price per litre to 6 for later pump sessions until ResetFuelPrice restores the
	/// value read in Start.
	/// </summary>
	public virtual void WatchedAdFuelPrice()
	{
		rewardedAdsReady = false;
		panelsManagerInGame.ClosePanel("PanelSpecialOfferFuel");
		precioLitroNafta = 6;
		labelFuelPriceXLts.text = RuntimeServices.op_Addition("$", precioLitroNafta.ToString());
		panelsManagerInGame.OpenPanel("PanelWonFuelDiscount", 0, (float)5);
	}

	public virtual void ResetFuelPrice()
	{
		precioLitroNafta = precioLitroNaftaInicial;
		labelFuelPriceXLts.text = RuntimeServices.op_Addition("$", precioLitroNafta.ToString());
	}

	/// <summary>
	/// After 3 s, moves the trailer onto the SPPlataformaTrailer point and makes it kinematic;
	/// acoplado must already have been set by Win.
	/// </summary>
	public virtual IEnumerator MoveTrailerOutScreen()
	{
		Transform spawnPlataforma = null;
		spawnPlataforma = GameObject.Find("SPPlataformaTrailer").transform;
		yield return new WaitForSeconds(3f);
		// The joint is briefly connected to the player body, then cleared after the move, which
		// leaves the trailer unhitched.
		botonEnganche.configurableJoint.connectedBody = botonEnganche.player;
		((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = true;
		acoplado.transform.position = spawnPlataforma.position;
		acoplado.transform.rotation = spawnPlataforma.rotation;
		botonEnganche.configurableJoint.connectedBody = null;
	}

	/// <summary>
	/// Tells the chat the player left and drops the loaded flag, then after the frame ends
	/// disconnects and unregisters the host from the master server.
	/// </summary>
	public virtual IEnumerator ExitFromMP()
	{
		networkChat.PlayerLeft();
		PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", currentTruck), "loaded"));
		PlayerPrefs.Save();
		yield return new WaitForEndOfFrame();
		Network.Disconnect();
		MasterServer.UnregisterHost();
	}

	/// <summary>
	/// Resolves every scene reference by object name. A missing object makes GetComponent throw on
	/// the null result, and most other methods need these fields, so this must run before them.
	/// </summary>
	public virtual void Main()
	{
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		carSound = (CarSound)GameObject.Find("Player").GetComponent(typeof(CarSound));
		dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
		truckSetup = (TruckSetup)GameObject.Find("Player").GetComponent(typeof(TruckSetup));
		panelsManagerInGame = (PanelsManagerInGame)this.GetComponent(typeof(PanelsManagerInGame));
		camaraManager = (CamaraManager)this.GetComponent(typeof(CamaraManager));
		levelManager = (LevelManager)this.GetComponent(typeof(LevelManager));
		resultsManager = (ResultsManager)this.GetComponent(typeof(ResultsManager));
		timeManager = (TimeManager)this.GetComponent(typeof(TimeManager));
		pauseManager = (PauseManager)this.GetComponent(typeof(PauseManager));
		saveManager = (SaveManager)this.GetComponent(typeof(SaveManager));
		mapManager = (MapSystem)GameObject.Find("MapSystem").GetComponent(typeof(MapSystem));
		lightsControl = (LightsControl)GameObject.Find("Player").GetComponent(typeof(LightsControl));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		labelCostNumber = (UILabel)GameObject.Find("LabelCostNumber").GetComponent(typeof(UILabel));
		labelFuelNumber = (UILabel)GameObject.Find("LabelFuelNumber").GetComponent(typeof(UILabel));
		labelLoadCargo = (LabelTraductorInGame)GameObject.Find("LabelLoadCargo").GetComponent(typeof(LabelTraductorInGame));
		surtidorSound = (AudioSource)GameObject.Find("SurtidorSound").GetComponent(typeof(AudioSource));
		soundTypewriter = (AudioSource)GameObject.Find("soundTypewriter").GetComponent(typeof(AudioSource));
		registerSound = (AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
		agujaFuel = GameObject.Find("AgujaFuelContainer");
		botonAcelerador = (BotonAcelerador)GameObject.Find("acelerador").GetComponent(typeof(BotonAcelerador));
		glassSound = (AudioSource)GameObject.Find("GlassSound").GetComponent(typeof(AudioSource));
		scratchSound = (AudioSource)GameObject.Find("BodyDrag").GetComponent(typeof(AudioSource));
		crashSoundSwitch = (SwitchCrashSound)GameObject.Find("CrashSound").GetComponent(typeof(SwitchCrashSound));
		detectJoint = (DetectJoint)GameObject.Find("EngancheTrigger").GetComponent(typeof(DetectJoint));
		player = GameObject.Find("Player");
		botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		cabinObjects = GameObject.Find("CabinObjects");
		lights = GameObject.Find("Lights");
		parabrisasCrash = GameObject.Find("ParabrisasCrash");
		labelToll = (UILabel)GameObject.Find("LabelToll").GetComponent(typeof(UILabel));
		labelTollTrad = (LabelTraductorInGame)GameObject.Find("LabelToll").GetComponent(typeof(LabelTraductorInGame));
		labelFuelEarned = (UILabel)GameObject.Find("LabelFuelEarned").GetComponent(typeof(UILabel));
		labelFuelEarnedTrad = (LabelTraductorInGame)GameObject.Find("LabelFuelEarned").GetComponent(typeof(LabelTraductorInGame));
		labelTimeEarned = (UILabel)GameObject.Find("LabelTimeEarned").GetComponent(typeof(UILabel));
		labelTimeEarnedTrad = (LabelTraductorInGame)GameObject.Find("LabelTimeEarned").GetComponent(typeof(LabelTraductorInGame));
		labelFuelPriceXLts = (UILabel)GameObject.Find("LabelFuelPricexLts").GetComponent(typeof(UILabel));
		networkChat = (NetworkChat)GameObject.Find("NetworkChat").GetComponent(typeof(NetworkChat));
	}
}
