/*
 * Accumulates brake pressure while the brake is held and plays one of three air-release sounds
 * when it is let go. While brakeInput is above 0.1, airBrakePression grows by brakeInput ×
 * deltaTime. On the first call after release it starts PlayAirSound and clears the pressure.
 */
using UnityEngine;
using System.Collections;

public partial class BotonFreno : MonoBehaviour
{
	public int estadoBrake;
	[HideInInspector]
	public float timer;
	
	public AudioSource airBrakeSound1;
	public AudioSource airBrakeSound3;
	public GameObject player;
	public BotonAcelerador botonAcelerador;
	
	private LevelManager levelManager;
	private DashboardManager dashboardManager;
	
	public bool joystick;
	public bool brakeAssist;
	public bool brakeAssistEnabled;
	public float airBrakePression;
	public bool brakeSounding = true;
	public float joystickInput;
	
	public void Awake()
	{
		// On the multiplayer server this component is removed, so it only runs on the player side.
		if(MPServer.isServerMP)
			Destroy(this);
	}

	public void AirBrakeSound()
	{
		if(carControl.brakeInput > 0.1f)
		{
			airBrakePression = airBrakePression + carControl.brakeInput * Time.deltaTime;
			brakeSounding = false;
		}
		else
		{
			if(!brakeSounding)
			{
				brakeSounding = true;
				
				// PlayAirSound reads airBrakePression before its first yield, so it sees the
				// accumulated value before the next line resets it.
				StartCoroutine(PlayAirSound());
			}
				
			airBrakePression = 0;
		}
	}
	
	public IEnumerator PlayAirSound()
	{
		// With brakeInput 1, holding for 2.5 s gives 2.5 and plays sound 3. Holding for 0.5 s
		// plays sound 2, and 0.2 s plays sound 1.
		if(airBrakePression > 2)
		{
			airBrakeSound3.Play();
			yield return new WaitForEndOfFrame();
			airBrakeSound3.Stop();
			airBrakeSound3.Play();
		}
		else if(airBrakePression > 0.3f)
		{
			airBrakeSound2.Play();
			yield return new WaitForEndOfFrame();
			airBrakeSound2.Stop();
			airBrakeSound2.Play();
		}
		else
		{
			airBrakeSound1.Play();
			yield return new WaitForEndOfFrame();
			airBrakeSound1.Stop();
			airBrakeSound1.Play();
		}
	}
	
	public void Main()
	{
		// The audio sources and other references are found by exact object names in the scene.
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		
		airBrakeSound1 = (AudioSource)GameObject.Find("AirBrakeSound1").GetComponent(typeof(AudioSource));
		airBrakeSound2 = (AudioSource)GameObject.Find("AirBrakeSound2").GetComponent(typeof(AudioSource));
		airBrakeSound3 = (AudioSource)GameObject.Find("AirBrakeSound3").GetComponent(typeof(AudioSource));
	
		player = GameObject.Find("Player");
		botonAcelerador = (BotonAcelerador)GameObject.Find("acelerador").GetComponent(typeof(BotonAcelerador));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
	}
}
