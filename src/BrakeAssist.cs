/*
 * Watches the road ahead with three forward raycasts whose reach grows with speed, and reacts in
 * stages. A confirmed obstacle raises the centre of mass and sounds an alarm, a closer one boosts
 * truck and trailer braking, and a near-crash at high speed moves the centre of mass again. Main
 * must fill the private references before Start records the brake and centre-of-mass baselines
 * from them. Each physics step, FixedUpdate runs DetectObstacle, which drives the other handlers
 * through the shared obstacleDetected and autobrakeActive flags, and then starts PlaySoundBrake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BrakeAssist : MonoBehaviour
{
	private CarControl carControl;
	private TrailerControl trailerControl;
	private StatusManager statusManager;
	private BotonFreno botonFreno;
	private BotonAcelerador botonAcelerador;
	private AudioSource alarmSound;
	private AudioSource brakingSound;
	private AudioSource brakedSound;
	private BotonEnganche botonEnganche;
	private MeshRenderer tableroNormal;
	private MeshRenderer tableroBrake;
	private GameObject truckCoM;
	private LightsControl lightsControl;
	private float initialCOMHeight;
	public int minSpeed;
	public float brakingCOMHeight;
	public float crashCOMheight;
	public bool debugOn;
	private float initialTruckBrake;
	private float initialTrailerBrake;
	public bool autoBrakeEnabled;
	public bool balizaEnabled;
	public float multiplierTruck = 2f;
	public float multiplierTrailer = 2f;
	/// <summary>
	/// Needs at least three slots; Start fills slots 0 to 2 with the scene objects Ray0, Ray1 and
	/// Ray2, whose positions and forward axes are the ray origins and directions.
	/// </summary>
	public Transform[] myTransform;
	public float rayDistanceMax = 10f;
	[HideInInspector]
	public float rayDistance;
	public float relationDistanceMax;
	[HideInInspector]
	public float autobrakeDist;
	public LayerMask layerMask;
	public bool obstacleDetected;
	[HideInInspector]
	public bool autobrakeActive;
	[HideInInspector]
	public float trailerCoeficiente;
	[HideInInspector]
	public bool lowerCoMCrash;
	[HideInInspector]
	public float lerpValue;
	public bool debugRay;
	public float ray0dist;
	public float ray1dist;
	public float ray2dist;
	public float relSpeed;
	[HideInInspector]
	public float rel;
	[HideInInspector]
	public RaycastHit hit0;
	[HideInInspector]
	public RaycastHit hit1;
	[HideInInspector]
	public RaycastHit hit2;
	[HideInInspector]
	public bool ray0;
	[HideInInspector]
	public bool ray1;
	[HideInInspector]
	public bool ray2;
	[HideInInspector]
	public float timer0;
	[HideInInspector]
	public float timer1;
	[HideInInspector]
	public float timer2;
	/// <summary>
	/// Keeps the inspector minSpeed so ApagarAutoBrake can restore it after AutoBrake lowers it to
	/// 2.
	/// </summary>
	[HideInInspector]
	public float minSpeedCache;

	public virtual void Start()
	{
		trailerCoeficiente = 1;
		minSpeedCache = minSpeed;
		// These baselines are what ObstacleUndetected restores; AutoBrake multiplies the live
		// values, so without these snapshots the boost would compound.
		initialTruckBrake = carControl.brakeForceFactor;
		initialTrailerBrake = trailerControl.brakePower;
		initialCOMHeight = truckCoM.transform.localPosition.y;
		myTransform[0] = GameObject.Find("Ray0").transform;
		myTransform[1] = GameObject.Find("Ray1").transform;
		myTransform[2] = GameObject.Find("Ray2").transform;
		if (autoBrakeEnabled)
			botonFreno.brakeAssistEnabled = true;
	}

	public virtual void FixedUpdate()
	{
		DetectObstacle();
		// Started every physics step; a run only waits when it has to stop the braking sound.
		StartCoroutine(PlaySoundBrake());
	}

	public virtual void DetectObstacle()
	{
		// Speed maps to ray reach: 0 at minSpeed, full rayDistanceMax at 95 and above. With
		// minSpeed 20, speed 57.5 and rayDistanceMax 10, lerpValue is 0.5 and rayDistance is 5;
		// with relationDistanceMax 2 and trailerCoeficiente 1, autobrakeDist is 2.5.
		lerpValue = Mathf.InverseLerp(minSpeed, 95, statusManager.velocity);
		rayDistance = Mathf.Lerp(0, rayDistanceMax, lerpValue);
		autobrakeDist = (rayDistance / relationDistanceMax) * trailerCoeficiente;
		if (statusManager.velocity > minSpeed)
		{
			// This is the minimum drop in hit distance per step that counts as closing in; for
			// speed 46 and relSpeed 0.2, rel is 0.1.
			rel = (statusManager.velocity * relSpeed) / 92;
			if (Physics.Raycast(myTransform[0].position, myTransform[0].forward, out hit0, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[0].position, hit0.point, Color.green);
				}
				// A ray latches only after hitting for over 0.6 s in a row, and only if the
				// distance fell by more than rel since the last step, e.g. from 8.0 to 7.85 with
				// rel 0.1. Once set, the flag stays true until the ray misses or speed falls to
				// minSpeed.
				if (timer0 > 0.6f && ray0dist > hit0.distance + rel)
				{
					ray0 = true;
				}
				ray0dist = hit0.distance;
				// Inside FixedUpdate, Time.deltaTime is the fixed step, so the timer counts
				// seconds of continuous hits.
				timer0 += 1 * Time.deltaTime;
			}
			else
			{
				// A miss resets the timer, the stored distance and the latch, so the 0.6 s wait
				// starts over.
				timer0 = 0;
				ray0dist = 0;
				ray0 = false;
				if (debugRay)
				{
					Debug.DrawRay(myTransform[0].position, myTransform[0].forward * rayDistance, Color.red);
				}
			}
			if (Physics.Raycast(myTransform[1].position, myTransform[1].forward, out hit1, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[1].position, hit1.point, Color.green);
				}
				if (timer1 > 0.6f && ray1dist > hit1.distance + rel)
				{
					ray1 = true;
				}
				ray1dist = hit1.distance;
				timer1 += 1 * Time.deltaTime;
			}
			else
			{
				timer1 = 0;
				ray1dist = 0;
				ray1 = false;
				if (debugRay)
				{
					Debug.DrawRay(myTransform[1].position, myTransform[1].forward * rayDistance, Color.red);
				}
			}
			if (Physics.Raycast(myTransform[2].position, myTransform[2].forward, out hit2, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[2].position, hit2.point, Color.green);
				}
				if (timer2 > 0.6f && ray2dist > hit2.distance + rel)
				{
					ray2 = true;
				}
				ray2dist = hit2.distance;
				timer2 += 1 * Time.deltaTime;
			}
			else
			{
				timer2 = 0;
				ray2dist = 0;
				ray2 = false;
				if (debugRay)
				{
					Debug.DrawRay(myTransform[2].position, myTransform[2].forward * rayDistance, Color.red);
				}
			}
		}
		else
		{
			// At or below minSpeed no rays are cast and all latches clear, so an obstacle that was
			// flagged is cleared in the block below.
			timer0 = 0;
			timer1 = 0;
			timer2 = 0;
			ray0dist = 0;
			ray1dist = 0;
			ray2dist = 0;
			ray0 = false;
			ray1 = false;
			ray2 = false;
		}
		// The obstacleDetected checks make each handler run only when the state changes, not every
		// step.
		if (ray0 || ray1 || ray2)
		{
			if (!obstacleDetected)
			{
				ObstacleDetected();
			}
		}
		else
		{
			if (obstacleDetected)
			{
				ObstacleUndetected();
			}
		}
		if (!autobrakeActive && obstacleDetected)
		{
			// Fires when any latched ray's last distance is below autobrakeDist. AutoBrake sets
			// autobrakeActive before its first wait, which stops this from starting it again each
			// step.
			if ((!(ray0dist >= autobrakeDist) && ray0) || (!(ray1dist >= autobrakeDist) && ray1) || (!(ray2dist >= autobrakeDist) && ray2))
			{
				StartCoroutine(AutoBrake());
			}
		}
		// ApagarAutoBrake clears autobrakeActive before it waits, so it is started only once per
		// stop.
		if (autobrakeActive && !(statusManager.velocity >= 1))
		{
			StartCoroutine(ApagarAutoBrake());
		}
		// Above speed 50, a latched ray closer than 3 moves the centre of mass to crashCOMheight
		// once; lowerCoMCrash blocks repeats until LowerCoM clears it.
		if (obstacleDetected && !lowerCoMCrash && !(statusManager.velocity <= 50))
		{
			if ((!(ray0dist >= 3) && ray0) || (!(ray1dist >= 3) && ray1) || (!(ray2dist >= 3) && ray2))
			{
				lowerCoMCrash = true;
				RaiseCoM(crashCOMheight);
			}
		}
	}

	/// <summary>
	/// The centre-of-mass change always happens here; the dashboard swap and the alarm happen only
	/// with autoBrakeEnabled.
	/// </summary>
	public virtual void ObstacleDetected()
	{
		obstacleDetected = true;
		RaiseCoM(brakingCOMHeight);
		if (debugOn)
		{
			print("Brake Assist: Obstacle Detected");
		}
		if (autoBrakeEnabled)
		{
			TableroWarning();
			if (!alarmSound.isPlaying)
			{
				alarmSound.Play();
			}
		}
	}

	/// <summary>
	/// Both branches restore the baseline brakes, stop the alarm and reset the centre of mass. With
	/// autoBrakeEnabled it also starts ApagarAutoBrake, which restores minSpeed and, 2 s later, the
	/// dashboard and beacon; otherwise it only clears autobrakeActive.
	/// </summary>
	public virtual void ObstacleUndetected()
	{
		if (debugOn)
		{
			print("Brake Assist: No Obstacle");
		}
		if (autoBrakeEnabled)
		{
			obstacleDetected = false;
			botonFreno.brakeAssist = false;
			carControl.brakeForceFactor = initialTruckBrake;
			trailerControl.brakePower = initialTrailerBrake;
			alarmSound.Stop();
			LowerCoM();
			StartCoroutine(ApagarAutoBrake());
			if (debugOn)
			{
				print("Brake Assist: OFF");
			}
		}
		else
		{
			botonFreno.brakeAssist = false;
			obstacleDetected = false;
			autobrakeActive = false;
			carControl.brakeForceFactor = initialTruckBrake;
			trailerControl.brakePower = initialTrailerBrake;
			alarmSound.Stop();
			LowerCoM();
			if (debugOn)
			{
				print("Brake Assist: OFF");
			}
		}
	}

	/// <summary>
	/// After the 0.1 s wait, minSpeed drops to 2 so the rays keep working while the truck slows,
	/// and obstacleDetected is checked again because it may have cleared. A brake factor of 1.0
	/// with multiplierTruck 2 becomes 2.0. The 0.7 brake input, zero throttle and release of cruise
	/// control apply only with autoBrakeEnabled and when braking is not already full.
	/// </summary>
	public virtual IEnumerator AutoBrake()
	{
		print("Autobrake");
		autobrakeActive = true;
		yield return new WaitForSeconds(0.1f);
		minSpeed = 2;
		if (obstacleDetected)
		{
			carControl.brakeForceFactor = carControl.brakeForceFactor * multiplierTruck;
			trailerControl.brakePower = trailerControl.brakePower * multiplierTrailer;
			botonFreno.brakeAssist = true;
			if (autoBrakeEnabled && !(carControl.brakeInput >= 1))
			{
				carControl.brakeInput = 0.7f;
				botonAcelerador.estadoAcelerador = 0;
				botonAcelerador.ReleaseCruiseControl();
				if (balizaEnabled)
					StartCoroutine(lightsControl.PrenderBalizaBrakeAssist());
			}
		}
	}

	public virtual void TableroWarning()
	{
		tableroNormal.enabled = false;
		tableroBrake.enabled = true;
	}

	public virtual IEnumerator PlaySoundBrake()
	{
		// The braking sound starts only above speed 1, with an obstacle flagged and brake input
		// exactly 1.
		if (!(statusManager.velocity <= 1) && obstacleDetected && carControl.brakeInput == 1 && !brakingSound.isPlaying)
		{
			brakingSound.Play();
			if (debugOn)
			{
				print("SoundBrake: ON");
			}
		}
		// The braking sound keeps playing while speed stays above 0.1 and brake input stays 1;
		// otherwise it is stopped and the braked sound follows 0.2 s later.
		if (brakingSound.isPlaying && !(statusManager.velocity <= 0.1f) && carControl.brakeInput == 1)
		{
		}
		else
		{
			if (brakingSound.isPlaying)
			{
				brakingSound.Stop();
				if (debugOn)
				{
					print("SoundBrake: OFF");
				}
				yield return new WaitForSeconds(0.2f);
				brakedSound.Play();
			}
		}
	}

	/// <summary>
	/// The resets run before the 2 s wait so the autobrake can re-arm at once; only the dashboard
	/// and beacon wait.
	/// </summary>
	public virtual IEnumerator ApagarAutoBrake()
	{
		minSpeed = (int)minSpeedCache;
		autobrakeActive = false;
		ray0dist = 0;
		ray1dist = 0;
		ray2dist = 0;
		yield return new WaitForSeconds(2);
		tableroNormal.enabled = true;
		tableroBrake.enabled = false;
		if (balizaEnabled)
			StartCoroutine(lightsControl.ApagarBalizaBrakeAssist());
	}

	/// <summary>
	/// Only the local y of the CoM object changes; x and z are kept. carControl.SetCenterOfMass is
	/// called after the move.
	/// </summary>
	public virtual void RaiseCoM(float height)
	{
		truckCoM.transform.localPosition = new Vector3(truckCoM.transform.localPosition.x, 
		                                               height, 
		                                               truckCoM.transform.localPosition.z);
		carControl.SetCenterOfMass();
		if (debugOn)
		{
			print("RaiseCoM:" + height);
		}
	}

	public virtual void LowerCoM()
	{
		truckCoM.transform.localPosition = new Vector3(truckCoM.transform.localPosition.x, 
		                                               initialCOMHeight, 
		                                               truckCoM.transform.localPosition.z);
		carControl.SetCenterOfMass();
		lowerCoMCrash = false;
		if (debugOn)
		{
			print("LowerCoM:" + initialCOMHeight);
		}
	}

	/// <summary>
	/// Looks up every private reference by scene object name; Start reads carControl,
	/// trailerControl, truckCoM and botonFreno, so these must be set first. Player supplies both
	/// CarControl and LightsControl.
	/// </summary>
	public virtual void Main()
	{
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		trailerControl = (TrailerControl)GameObject.Find("Acoplado").GetComponent(typeof(TrailerControl));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		botonFreno = (BotonFreno)GameObject.Find("freno").GetComponent(typeof(BotonFreno));
		botonAcelerador = (BotonAcelerador)GameObject.Find("acelerador").GetComponent(typeof(BotonAcelerador));
		alarmSound = (AudioSource)GameObject.Find("AlarmSound").GetComponent(typeof(AudioSource));
		brakingSound = (AudioSource)GameObject.Find("AssistBrakingSound").GetComponent(typeof(AudioSource));
		brakedSound = (AudioSource)GameObject.Find("AssistBrakedSound").GetComponent(typeof(AudioSource));
		botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		tableroNormal = (MeshRenderer)GameObject.Find("StereoLights").GetComponent(typeof(MeshRenderer));
		tableroBrake = (MeshRenderer)GameObject.Find("StereoLightsBrakeAssist").GetComponent(typeof(MeshRenderer));
		truckCoM = GameObject.Find("CoM");
		lightsControl = (LightsControl)GameObject.Find("Player").GetComponent(typeof(LightsControl));
	}
}
