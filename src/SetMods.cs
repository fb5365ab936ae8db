/*
 * Applies a truck's saved setup to its wheel colliders and systems once the scene starts, then
 * removes itself. Start finds the four wheel colliders by object name, plus an optional third
 * axle, turns on brake assist if saved, and starts GetPlayerPrefs, which copies suspension travel,
 * spring and damper values to the wheels and may switch the engine sound. Every key is "truck" +
 * statusManager.currentTruck + a suffix, and statusManager and switchSoundEngine are assigned only
 * in Main, so Main must run before Start.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

[Serializable]
public class SetMods : UnityEngine.MonoBehaviour
{
	private StatusManager statusManager;
	[HideInInspector]
	public WheelCollider wheelFL;
	[HideInInspector]
	public WheelCollider wheelFR;
	[HideInInspector]
	public WheelCollider wheelRL;
	[HideInInspector]
	public WheelCollider wheelRR;
	[HideInInspector]
	public WheelCollider wheelRRR;
	[HideInInspector]
	public WheelCollider wheelRRL;
	[HideInInspector]
	public SwitchSoundEngine switchSoundEngine;
	public bool isPente;

	public SetMods()
	{
	}

	public virtual void Awake()
	{
		// Destroy removes only this component, leaving the truck's GameObject in place.
		if (MPServer.isServerMP)
		{
			Destroy(this);
		}
	}

	public virtual void Start()
	{
		wheelFL = (WheelCollider)GameObject.Find("WheelFL").GetComponent(typeof(WheelCollider));
		wheelFR = (WheelCollider)GameObject.Find("WheelFR").GetComponent(typeof(WheelCollider));
		wheelRL = (WheelCollider)GameObject.Find("WheelRL").GetComponent(typeof(WheelCollider));
		wheelRR = (WheelCollider)GameObject.Find("WheelRR").GetComponent(typeof(WheelCollider));
		// The third axle is detected by WheelRRR alone, and WheelRRL is then looked up as if it
		// exists. Without WheelRRR both fields are null, which GetPlayerPrefs checks.
		if ((bool)GameObject.Find("WheelRRR"))
		{
			wheelRRR = (WheelCollider)GameObject.Find("WheelRRR").GetComponent(typeof(WheelCollider));
			wheelRRL = (WheelCollider)GameObject.Find("WheelRRL").GetComponent(typeof(WheelCollider));
		}
		else
		{
			wheelRRR = null;
			wheelRRL = null;
		}
		// For currentTruck 3 the key is "truck3brakeAssist". Only a stored 1 enables auto braking,
		// and a missing key reads as 0.
		if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "brakeAssist")) == 1)
		{
			((BrakeAssist)GameObject.Find("BrakeAssistSystem").GetComponent(typeof(BrakeAssist))).autoBrakeEnabled = true;
		}
		StartCoroutine_Auto(GetPlayerPrefs());
	}

	public virtual IEnumerator GetPlayerPrefs()
	{
		yield return new WaitForSeconds(0.2f);
		// Only the front distance key is checked. The other five suspension keys are read without
		// a check, and PlayerPrefs.GetFloat returns 0 for any key that is absent.
		if (PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspDistFront")))
		{
			wheelFL.suspensionDistance = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspDistFront"));
			// Right wheels take the left wheel's just-set value, so both sides of an axle match.
			wheelFR.suspensionDistance = wheelFL.suspensionDistance;
			float springFront = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspSpringFront"));
			// JointSpring is a struct, so each change is made on a copy and written back through
			// the property. Assigning a field of wheelFL.suspensionSpring directly would not
			// compile.
			JointSpring frontLeftSpring = wheelFL.suspensionSpring;
			frontLeftSpring.spring = springFront;
			wheelFL.suspensionSpring = frontLeftSpring;
			JointSpring frontRightSpring = wheelFR.suspensionSpring;
			frontRightSpring.spring = wheelFL.suspensionSpring.spring;
			wheelFR.suspensionSpring = frontRightSpring;
			float damperFront = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspDamperFront"));
			// The damper copy is taken after the spring was written back, so the new spring value
			// is kept.
			JointSpring frontLeftDamper = wheelFL.suspensionSpring;
			frontLeftDamper.damper = damperFront;
			wheelFL.suspensionSpring = frontLeftDamper;
			JointSpring frontRightDamper = wheelFR.suspensionSpring;
			frontRightDamper.damper = wheelFL.suspensionSpring.damper;
			wheelFR.suspensionSpring = frontRightDamper;
			wheelRL.suspensionDistance = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspDistRear"));
			wheelRR.suspensionDistance = wheelRL.suspensionDistance;
			float springRear = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspSpringRear"));
			JointSpring rearLeftSpring = wheelRL.suspensionSpring;
			rearLeftSpring.spring = springRear;
			wheelRL.suspensionSpring = rearLeftSpring;
			JointSpring rearRightSpring = wheelRR.suspensionSpring;
			rearRightSpring.spring = wheelRL.suspensionSpring.spring;
			wheelRR.suspensionSpring = rearRightSpring;
			float damperRear = PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "suspDamperRear"));
			JointSpring rearLeftDamper = wheelRL.suspensionSpring;
			rearLeftDamper.damper = damperRear;
			wheelRL.suspensionSpring = rearLeftDamper;
			JointSpring rearRightDamper = wheelRR.suspensionSpring;
			rearRightDamper.damper = wheelRL.suspensionSpring.damper;
			wheelRR.suspensionSpring = rearRightDamper;
			// Both extra rear wheels copy the rear-left distance, spring and damper.
			if (wheelRRR != null)
			{
				wheelRRR.suspensionDistance = wheelRL.suspensionDistance;
				wheelRRL.suspensionDistance = wheelRL.suspensionDistance;
				JointSpring thirdRightSpring = wheelRRR.suspensionSpring;
				thirdRightSpring.spring = wheelRL.suspensionSpring.spring;
				wheelRRR.suspensionSpring = thirdRightSpring;
				JointSpring thirdLeftSpring = wheelRRL.suspensionSpring;
				thirdLeftSpring.spring = wheelRL.suspensionSpring.spring;
				wheelRRL.suspensionSpring = thirdLeftSpring;
				JointSpring thirdRightDamper = wheelRRR.suspensionSpring;
				thirdRightDamper.damper = wheelRL.suspensionSpring.damper;
				wheelRRR.suspensionSpring = thirdRightDamper;
				JointSpring thirdLeftDamper = wheelRRL.suspensionSpring;
				thirdLeftDamper.damper = wheelRL.suspensionSpring.damper;
				wheelRRL.suspensionSpring = thirdLeftDamper;
			}
		}
		// A stored 1 under the "pente" suffix calls EngineExt and sets isPente. This check runs
		// whether or not any suspension values were found.
		if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", statusManager.currentTruck), "pente")) == 1)
		{
			switchSoundEngine.EngineExt();
			isPente = true;
		}
		// After one more second the component destroys itself, so the setup is applied once per
		// scene load.
		yield return new WaitForSeconds(1f);
		Destroy(this);
	}

	/// <summary>
	/// Start and GetPlayerPrefs dereference both of these fields without checking them.
	/// </summary>
	public virtual void Main()
	{
		statusManager = (StatusManager)GetComponent(typeof(StatusManager));
		switchSoundEngine = (SwitchSoundEngine)GameObject.Find("ChifleGearbox").GetComponent(typeof(SwitchSoundEngine));
	}
}
