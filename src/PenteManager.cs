/*
 * Tracks whether the selected truck has the pente fitted, stored per truck in PlayerPrefs under a
 * key built from the truck index; truck 2, for example, uses "truck2pente". GetPenteData reads
 * that key and sets isPente, the sprite and which of the install and uninstall labels is shown.
 * BuyPente and UninstallPente write 1 or 0, save, and refresh through GetPenteData.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PenteManager : MonoBehaviour
{
	private TruckSelection truckSelection;

	private UISprite penteSprite;

	public GameObject buttonApplyTurbo;

	[HideInInspector]
	public UILabel installPente;

	[HideInInspector]
	public UILabel uninstallPente;

	public bool isPente;

	public virtual void Start()
	{
		// The apply button starts hidden; PenteTestSound shows it when its button is pressed.
		this.buttonApplyTurbo.SetActive(false);
	}

	public virtual void GetPenteData()
	{
		// Only a stored 1 counts as installed; a missing key reads as 0 and shows the install
		// label.
		if (PlayerPrefs.GetInt("truck" + this.truckSelection.currentTruck + "pente") == 1)
		{
			this.isPente = true;
			this.penteSprite.spriteName = "PenteNaTurbinaOut";
			this.installPente.enabled = false;
			this.uninstallPente.enabled = true;
		}
		else
		{
			this.isPente = false;
			this.penteSprite.spriteName = "PenteNaTurbina";
			this.installPente.enabled = true;
			this.uninstallPente.enabled = false;
		}
	}

	public virtual IEnumerator BuyPente()
	{
		PlayerPrefs.SetInt("truck" + this.truckSelection.currentTruck + "pente", 1);
		PlayerPrefs.Save();
		// Waits until the end of the frame after saving before reading the stored value back into
		// the UI.
		yield return new WaitForEndOfFrame();
		this.GetPenteData();
	}

	public virtual IEnumerator UninstallPente()
	{
		PlayerPrefs.SetInt("truck" + this.truckSelection.currentTruck + "pente", 0);
		PlayerPrefs.Save();
		yield return new WaitForEndOfFrame();
		this.GetPenteData();
	}

	public virtual void Main()
	{
		this.truckSelection = (TruckSelection)this.GetComponent(typeof(TruckSelection));
		this.penteSprite = (UISprite)GameObject.Find("SpritePente").GetComponent(typeof(UISprite));
		this.buttonApplyTurbo = GameObject.Find("ButtonApplyTurbo");
		this.installPente = (UILabel)GameObject.Find("LabelInstallPente").GetComponent(typeof(UILabel));
		this.uninstallPente = (UILabel)GameObject.Find("LabelUninstallPente").GetComponent(typeof(UILabel));
	}
}
