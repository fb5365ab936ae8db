/*
 * Selects a driver with a long press: holding the button for more than half a second marks driver
 * drvNro as selected. It then enables hiring, plays a sound and checks the license. Timer polls
 * the pressed flag, which OnPress updates, so a release before the threshold cancels the
 * selection. CheckForLicense then sets the hire button's licenseOk to whether this driver's
 * license is one the selected truck needs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class ButtonDrvSelection : MonoBehaviour
{
	private DriversManager driversManager;

	[HideInInspector]
	public TruckSelection truckSelection;

	[HideInInspector]
	public ButtonHire buttonHire;

	[HideInInspector]
	public UISprite drvSelection;

	public int drvNro = 0;

	public bool isBlocked = false;

	private AudioSource sound;

	private float timer = 0f;

	private bool pressed = false;

	public virtual void OnPress(object isPressed)
	{
		pressed = RuntimeServices.UnboxBoolean(isPressed);
		// Blocked drivers ignore presses. A release sets pressed to false, which ends a running
		// Timer loop.
		if (pressed && !isBlocked)
		{
			StartCoroutine_Auto(Timer());
		}
	}

	public virtual IEnumerator Timer()
	{
		timer = 0f;
		bool done = default(bool);
		// The loop ends on release or once the selection is made, so one hold selects at most
		// once.
		while (pressed && !done)
		{
			timer += Time.deltaTime;
			// The selection fires only once timer passes 0.5 s. A hold of 0.4 s does nothing.
			if (!(timer <= 0.5f))
			{
				done = true;
				// The old selections are cleared first so that only this driver's marker stays
				// enabled.
				driversManager.DisableSelections();
				drvSelection = driversManager.drvSelection[drvNro];
				drvSelection.enabled = true;
				driversManager.drvSelected = drvNro;
				driversManager.EnableButtonHire();
				StartCoroutine_Auto(CheckForLicense());
				sound.Play();
			}
			yield return new WaitForFixedUpdate();
		}
	}

	public virtual IEnumerator CheckForLicense()
	{
		// The check waits until the end of the frame, after the selection steps above, before
		// reading the truck data.
		yield return new WaitForEndOfFrame();
		// op_Member tests whether this driver's license is among the truck's needed licenses.
		if (RuntimeServices.op_Member(driversManager.drvsLicenses[drvNro], truckSelection.truckDataMenu.licensesNeed))
		{
			buttonHire.licenseOk = true;
		}
		else
		{
			buttonHire.licenseOk = false;
		}
	}

	public virtual void Main()
	{
		driversManager = ((DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager)));
		truckSelection = ((TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection)));
		buttonHire = ((ButtonHire)GameObject.Find("ButtonHireDrv").GetComponent(typeof(ButtonHire)));
		sound = ((AudioSource)GameObject.Find("TypeWritter").GetComponent(typeof(AudioSource)));
	}
}
