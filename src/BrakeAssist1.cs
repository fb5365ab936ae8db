/*
 * Watches ahead with three forward raycasts whose reach grows with speed. Any hit flags an
 * obstacle, which raises the centre of mass and sounds an alarm, and a hit within a fraction of
 * that reach boosts truck and trailer braking. Main must fill the private references before Start
 * records the brake and centre-of-mass baselines. Each physics step, FixedUpdate runs
 * DetectObstacle, which calls the handlers through the shared obstacleDetected and autobrakeActive
 * flags, and then starts PlaySoundBrake; only the braked-sound delay is not immediate.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BrakeAssist1 : MonoBehaviour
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
	/// Needs at least three slots; Start fills slots 0 to 2 with the Ray0, Ray1 and Ray2 scene
	/// objects, which give the ray origins and directions.
	/// </summary>
	public Transform[] myTransform;
	public float rayDistanceMax = 10f;
	[HideInInspector]
	public float rayDistance;
	public float relationDistanceMax;
	[HideInInspector]
	public float autobrakeDist;
	public LayerMask layerMask;
	[HideInInspector]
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
	/// <summary>
	/// Each field holds the last hit distance of its ray; a miss leaves it unchanged and only
	/// ApagarAutoBrake zeroes it. The checks below read a distance only when its flag is true,
	/// which means it was just updated.
	/// </summary>
	[HideInInspector]
	public float ray0dist;
	[HideInInspector]
	public float ray1dist;
	[HideInInspector]
	public float ray2dist;

	public virtual void Start()
	{
		trailerCoeficiente = 1;
		// These are the values ObstacleUndetected restores after AutoBrake has multiplied the live
		// ones.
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
		StartCoroutine(PlaySoundBrake());
	}

	public virtual void DetectObstacle()
	{
		// Speed maps to ray reach: 0 at minSpeed, full rayDistanceMax at 95 and above. With
		// minSpeed 20, speed 57.5 and rayDistanceMax 10, rayDistance is 5; with
		// relationDistanceMax 2, autobrakeDist is 2.5.
		lerpValue = Mathf.InverseLerp(minSpeed, 95, statusManager.velocity);
		rayDistance = Mathf.Lerp(0, rayDistanceMax, lerpValue);
		autobrakeDist = (rayDistance / relationDistanceMax) * trailerCoeficiente;
		RaycastHit hit0;
		RaycastHit hit1;
		RaycastHit hit2;
		// The flags are local and start false each step, so any hit counts at once with no delay
		// or closing test.
		bool ray0 = false;
		bool ray1 = false;
		bool ray2 = false;
		// At or below minSpeed no rays are cast and the flags stay false, so a flagged obstacle is
		// cleared below.
		if (statusManager.velocity > minSpeed)
		{
			if (Physics.Raycast(myTransform[0].position, myTransform[0].forward, out hit0, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[0].position, hit0.point, Color.green);
				}
				ray0 = true;
				ray0dist = hit0.distance;
			}
			else
			{
				if (debugRay)
				{
					Debug.DrawRay(myTransform[0].position, myTransform[0].forward * rayDistance, Color.red);
				}
				ray0 = false;
			}
			if (Physics.Raycast(myTransform[1].position, myTransform[1].forward, out hit1, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[1].position, hit1.point, Color.green);
				}
				ray1 = true;
				ray1dist = hit1.distance;
			}
			else
			{
				if (debugRay)
				{
					Debug.DrawRay(myTransform[1].position, myTransform[1].forward * rayDistance, Color.red);
				}
				ray1 = false;
			}
			if (Physics.Raycast(myTransform[2].position, myTransform[2].forward, out hit2, rayDistance, layerMask.value))
			{
				if (debugRay)
				{
					Debug.DrawLine(myTransform[2].position, hit2.point, Color.green);
				}
				ray2 = true;
				ray2dist = hit2.distance;
			}
			else
			{
				if (debugRay)
				{
					Debug.DrawRay(myTransform[2].position, myTransform[2].forward * rayDistance, Color.red);
				}
				ray2 = false;
			}
		}
		// The obstacleDetected checks make each handler run only when the state changes.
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
			// Fires when a ray that hit this step is closer than autobrakeDist. autobrakeActive
			// stops AutoBrake from multiplying the brake values again every step.
			if ((!(ray0dist >= autobrakeDist) && ray0) || (!(ray1dist >= autobrakeDist) && ray1) || (!(ray2dist >= autobrakeDist) && ray2))
			{
				AutoBrake();
			}
		}
		// The autobrake ends once speed falls below 1.
		if (autobrakeActive && !(statusManager.velocity >= 1))
		{
			ApagarAutoBrake();
		}
		if (obstacleDetected && !lowerCoMCrash && !(statusManager.velocity <= 50))
		{
			// Above speed 50, a hit closer than 3 moves the centre of mass to crashCOMheight once;
			// lowerCoMCrash blocks repeats until LowerCoM clears it.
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
	/// autoBrakeEnabled, ApagarAutoBrake also resets the dashboard and beacon; otherwise only
	/// autobrakeActive is cleared.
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
			ApagarAutoBrake();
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
	/// The current brake values are multiplied, so a factor of 1.0 with multiplierTruck 2 becomes
	/// 2.0. The 0.7 brake input, zero throttle and cruise-control release apply only with
	/// autoBrakeEnabled and when braking is not already full.
	/// </summary>
	public virtual void AutoBrake()
	{
		autobrakeActive = true;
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
	/// Clears the autobrake flag and stored distances and restores the dashboard at once; only the
	/// beacon switch-off is started as a coroutine.
	/// </summary>
	public virtual void ApagarAutoBrake()
	{
		autobrakeActive = false;
		ray0dist = 0;
		ray1dist = 0;
		ray2dist = 0;
		tableroNormal.enabled = true;
		tableroBrake.enabled = false;
		if (balizaEnabled)
			StartCoroutine(lightsControl.ApagarBalizaBrakeAssist());
	}

	/// <summary>
	/// Only the local y of the CoM object changes; x and z are kept, then
	/// carControl.SetCenterOfMass is called.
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
	/// Looks up each private reference by scene object name; Start reads carControl,
	/// trailerControl, truckCoM and botonFreno, so these must be set first.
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
