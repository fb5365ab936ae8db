/*
 * Drives the on-screen service brake and shares an air pressure value, psiBrake, stored on
 * HandBrakeButton. Each physics step refills that pressure. Depending on mode, it then copies a
 * pad axis to the car or applies brake force while this button is held or the handbrake is on.
 * OnPress swaps the sprite and air sounds on press and release and sets buttonOn, which
 * FixedUpdate reads. Start must find the Player, HandBrakeButton, airBrake, airBrake2 and freno
 * objects.
 */
using UnityEngine;

public partial class BotonFreno : MonoBehaviour {

	public bool pressed;
	CarControl carControl;
	HandBrakeButton handBrakeButton;
	public int airPressure = 0;
	public bool buttonOn = false;
	public bool isPressed = false;
	public AudioSource airBrakeSound;
	public AudioSource airBrakeSound2;
	public UISprite frenoSprite;


	void Start(){

		carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
		handBrakeButton = (HandBrakeButton)GameObject.Find("HandBrakeButton").GetComponent(typeof(HandBrakeButton));
		airBrakeSound = (AudioSource)GameObject.Find("airBrake").GetComponent(typeof(AudioSource));
		airBrakeSound2 = (AudioSource)GameObject.Find("airBrake2").GetComponent(typeof(AudioSource));
		frenoSprite = (UISprite)GameObject.Find("freno").GetComponent(typeof(UISprite));

	}

	void FixedUpdate(){

		// The refill runs every step, even while braking, so holding the brake nets 10 - 5 = 5 psi
		// per second: from the 60 cap the pressure empties in about 12 seconds.
		if (handBrakeButton.psiBrake < 60) handBrakeButton.psiBrake += 5 * Time.deltaTime;
		else handBrakeButton.psiBrake = 60;

		// In the pad's mode (LevelManager sets joystick) the pad's brake axis, which InputManager copies, brakes.
		if (joystick) {
			carControl. brakeInput = joystickInput;
			
			// Any nonzero pad brake input drops cruise control.
			if(botonAcelerador.cruiseControl && joystickInput != 0)
				botonAcelerador.ReleaseCruiseControl();
		}
		else if (buttonOn) {

			if (handBrakeButton.handBrakeOn){
				carControl.Braking (1);
			}
			else{
				carControl.Braking (0.3f);
			}

			// Once pressure is at or below 1 it snaps to 0 instead of draining further.
			if (handBrakeButton.psiBrake > 1) handBrakeButton.psiBrake -= 10 * Time.deltaTime;
			else handBrakeButton.psiBrake = 0;

		}
		else if (handBrakeButton.handBrakeOn) {

			// While the handbrake is on and its button is not held, pressure is pinned at 0 on
			// every step.
			if (!handBrakeButton.pressed) handBrakeButton.psiBrake = 0;

			carControl.Braking (1);

		}
	}






	public void OnPress(bool isPressed){
		pressed = isPressed;
		if (isPressed) {

			buttonOn = true;


			if (handBrakeButton.handBrakeOn) {

				airBrakeSound2.Play ();
				frenoSprite.spriteName = "brakeOn";

			} 
			else {

				// With the handbrake off, pressure above 1 gives the brakeOn sprite; otherwise the
				// single hiss and the masterOff sprite play.
				if (handBrakeButton.psiBrake > 1) {
					frenoSprite.spriteName = "brakeOn";
					if (!airBrakeSound2.isPlaying) airBrakeSound2.Play ();
				}
				else {
					airBrakeSound.Play ();
					frenoSprite.spriteName = "masterOff";
				}

			}



		}else{

			if (!handBrakeButton.handBrakeOn && !(handBrakeButton.psiBrake < 1)) {

				airBrakeSound.Play ();	
				if (!airBrakeSound2.isPlaying) airBrakeSound2.Play ();
				frenoSprite.spriteName = "brakeOff";

			}

			if (handBrakeButton.psiBrake < 1){
				frenoSprite.spriteName = "brakeOff";
				if (airBrakeSound2.isPlaying) airBrakeSound2.Stop();
			}

			buttonOn = false;

			carControl.Braking (0);
		}
	}


	public void OnDrag(Vector2 delta)
	{
		transform.localPosition += new Vector3(delta.y, 0, 0);
	}
}
