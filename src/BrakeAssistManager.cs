/*
 * Keeps a per-truck brake assist flag in PlayerPrefs and mirrors it in the UI by showing either
 * the install or the uninstall label and switching the button sprite. Buying or uninstalling
 * writes the flag, saves, waits for the frame end and then reruns GetBrakeAssistData to refresh
 * the view. Main must run before the other methods because it fills the private references they
 * use.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BrakeAssistManager : MonoBehaviour
{
	private TruckSelection truckSelection;

	private UISprite baSprite;

	public GameObject buttonApplyBrakeAssist;

	[HideInInspector]
	public UILabel installBA;

	[HideInInspector]
	public UILabel uninstallBA;

	public bool isBrakeAssist;

	public virtual void Start()
	{
		buttonApplyBrakeAssist.SetActive(false);
	}

	/// <summary>
	/// Any stored value other than 1, including a missing key (read as 0), counts as not installed,
	/// so a truck that was never bought shows the install label.
	/// </summary>
	public virtual void GetBrakeAssistData()
	{
		if (PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "brakeAssist")) == 1)
		{
			isBrakeAssist = true;
			installBA.enabled = false;
			uninstallBA.enabled = true;
			baSprite.spriteName = "BrakeAssistButtonOut";
		}
		else
		{
			isBrakeAssist = false;
			installBA.enabled = true;
			uninstallBA.enabled = false;
			baSprite.spriteName = "BrakeAssistButton";
		}
	}

	/// <summary>
	/// Runs as a coroutine; waiting for the frame end after saving delays the UI refresh by one
	/// frame.
	/// </summary>
	public virtual IEnumerator BuyBrakeAssist()
	{
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "brakeAssist"), 1);
		PlayerPrefs.Save();
		yield return new WaitForEndOfFrame();
		GetBrakeAssistData();
	}

	public virtual IEnumerator UninstallBrakeAssist()
	{
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "brakeAssist"), 0);
		PlayerPrefs.Save();
		yield return new WaitForEndOfFrame();
		GetBrakeAssistData();
	}

	/// <summary>
	/// Looks up every reference by scene object name, so renaming any of these objects makes the
	/// lookups fail.
	/// </summary>
	public virtual void Main()
	{
		truckSelection = (TruckSelection)GetComponent(typeof(TruckSelection));
		baSprite = (UISprite)GameObject.Find("ButtonBA").GetComponent(typeof(UISprite));
		buttonApplyBrakeAssist = GameObject.Find("ButtonApplyBrakeAssist");
		installBA = (UILabel)GameObject.Find("LabelInstallBA").GetComponent(typeof(UILabel));
		uninstallBA = (UILabel)GameObject.Find("LabelUninstallBA").GetComponent(typeof(UILabel));
	}
}
