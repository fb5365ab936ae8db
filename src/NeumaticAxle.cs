/*
 * Raises and lowers a lift axle, wheels 2 and 3, by moving their local height each physics step;
 * while raised, its spring strength is shifted onto wheels 0 and 1. UpBalancin and DownBalancin
 * share the up and down flags. Starting one clears the other's flag, so the other's loop stops and
 * it exits without finishing. carControl.locked is set true at Start and after a full lowering,
 * and false when a raise begins. carControl.uped is set only when a raise completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class NeumaticAxle : MonoBehaviour
{
	public WheelCollider[] wheels;

	public float speedBalancin;

	public float initYPosition;

	public float topLimitPosition;

	public bool up;

	public bool down;

	public bool locked;

	public string balancinPos;

	public AudioSource balancinLoopAudio;

	public AudioSource balancinFadeAudio;

	public CarControl carControl;

	public NeumaticAxle()
	{
		locked = true;
		balancinPos = "down";
	}

	public virtual void Start()
	{
		StartCoroutine(SetInitPos());
		carControl.locked = true;
	}

	public virtual IEnumerator SetInitPos()
	{
		// Wheel 2's height is read half a second after Start and becomes the lower limit
		// DownBalancin stops at.
		yield return new WaitForSeconds(0.5f);
		initYPosition = this.wheels[2].transform.localPosition.y;
	}

	public virtual IEnumerator UpBalancin()
	{
		up = true;
		down = false;
		carControl.locked = false;
		balancinLoopAudio.Play();
		yield return new WaitForEndOfFrame();
		balancinLoopAudio.Stop();
		balancinLoopAudio.Play();
		// The lifted wheel's spring strength is added to each grounded wheel. Example: 30000 on
		// wheel 0 plus 20000 on wheel 2 gives 50000. DownBalancin subtracts the same amount.
		float leftStrength = this.wheels[0].suspensionSpring.spring + this.wheels[2].suspensionSpring.spring;
		JointSpring leftSpring = this.wheels[0].suspensionSpring;
		leftSpring.spring = leftStrength;
		this.wheels[0].suspensionSpring = leftSpring;
		float rightStrength = this.wheels[1].suspensionSpring.spring + this.wheels[2].suspensionSpring.spring;
		JointSpring rightSpring = this.wheels[1].suspensionSpring;
		rightSpring.spring = rightStrength;
		this.wheels[1].suspensionSpring = rightSpring;
		// Only wheel 2's height is tested; wheel 3 moves by the same step each time. Example:
		// speedBalancin 0.5 and a deltaTime of 0.02 give 0.01 per step, so rising 0.3 takes 30
		// steps, and the last step may pass topLimitPosition slightly.
		while (up && this.wheels[2].transform.localPosition.y < topLimitPosition)
		{
			float leftY = this.wheels[2].transform.localPosition.y + speedBalancin * Time.deltaTime;
			Vector3 leftPosition = this.wheels[2].transform.localPosition;
			leftPosition.y = leftY;
			this.wheels[2].transform.localPosition = leftPosition;
			float rightY = this.wheels[3].transform.localPosition.y + speedBalancin * Time.deltaTime;
			Vector3 rightPosition = this.wheels[3].transform.localPosition;
			rightPosition.y = rightY;
			this.wheels[3].transform.localPosition = rightPosition;
			yield return new WaitForFixedUpdate();
		}
		// A cleared flag means DownBalancin took over, so the completion sound and final state are
		// skipped.
		if (!up)
		{
			yield break;
		}
		carControl.uped = true;
		balancinFadeAudio.Play();
		balancinLoopAudio.Stop();
		yield return new WaitForEndOfFrame();
		balancinFadeAudio.Stop();
		balancinFadeAudio.Play();
		up = false;
		balancinPos = "up";
	}

	public virtual IEnumerator DownBalancin()
	{
		up = false;
		down = true;
		carControl.uped = false;
		// Drive and brake inputs of the two rear wheel objects are zeroed before lowering starts.
		carControl.WheelRRL.motorInput = 0;
		carControl.WheelRRR.motorInput = 0;
		carControl.WheelRRL.brakeInput = 0;
		carControl.WheelRRR.brakeInput = 0;
		balancinLoopAudio.Play();
		yield return new WaitForEndOfFrame();
		balancinLoopAudio.Stop();
		balancinLoopAudio.Play();
		float leftStrength = this.wheels[0].suspensionSpring.spring - this.wheels[2].suspensionSpring.spring;
		JointSpring leftSpring = this.wheels[0].suspensionSpring;
		leftSpring.spring = leftStrength;
		this.wheels[0].suspensionSpring = leftSpring;
		float rightStrength = this.wheels[1].suspensionSpring.spring - this.wheels[2].suspensionSpring.spring;
		JointSpring rightSpring = this.wheels[1].suspensionSpring;
		rightSpring.spring = rightStrength;
		this.wheels[1].suspensionSpring = rightSpring;
		while (down && this.wheels[2].transform.localPosition.y > initYPosition)
		{
			float leftY = this.wheels[2].transform.localPosition.y - speedBalancin * Time.deltaTime;
			Vector3 leftPosition = this.wheels[2].transform.localPosition;
			leftPosition.y = leftY;
			this.wheels[2].transform.localPosition = leftPosition;
			float rightY = this.wheels[3].transform.localPosition.y - speedBalancin * Time.deltaTime;
			Vector3 rightPosition = this.wheels[3].transform.localPosition;
			rightPosition.y = rightY;
			this.wheels[3].transform.localPosition = rightPosition;
			yield return new WaitForFixedUpdate();
		}
		if (!down)
		{
			yield break;
		}
		balancinFadeAudio.Play();
		balancinLoopAudio.Stop();
		yield return new WaitForEndOfFrame();
		balancinFadeAudio.Stop();
		balancinFadeAudio.Play();
		down = false;
		balancinPos = "down";
		carControl.locked = true;
	}

	public virtual void Main()
	{
		balancinLoopAudio = (AudioSource)GameObject.Find("BalLoopAudio").GetComponent(typeof(AudioSource));
		balancinFadeAudio = (AudioSource)GameObject.Find("BalFadeAudio").GetComponent(typeof(AudioSource));
		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
	}
}
