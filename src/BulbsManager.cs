/*
 * Lets the player preview and store per-truck colours for three light sets: front lights by index
 * into frontColor, and marker and cabin lights as Color32 values. SetTruck loads the saved
 * colours, or the truck's own defaults, into the saved fields and pushes them through the Change
 * methods. Each Change method compares the new choice with the saved value, tells ButtonApplyBulbs
 * which sets differ so it can price them, and previews the colour on TruckDataMenu. SavePPrefs
 * stores the pending choices, and GetSavedTex reloads them as the new baseline. The class also
 * shows one light set at a time and dims or restores three scene lights.
 */
#pragma warning disable 1591

using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BulbsManager : MonoBehaviour
{
	/// <summary>
	/// Palette indexed by the front light colour number; any index the Change method receives must
	/// be inside this array.
	/// </summary>
	public Color[] frontColor;

	public TruckDataMenu truckDataMenu;

	private TruckSelection truckSelection;

	[HideInInspector]
	public ButtonApplyBulbs buttonApplyBulbs;

	[HideInInspector]
	public UISprite buttonFrontLights;

	[HideInInspector]
	public UISprite buttonRegLights;

	[HideInInspector]
	public UISprite buttonCabLights;

	[HideInInspector]
	public GameObject fondoFront;

	[HideInInspector]
	public GameObject fondoReg;

	[HideInInspector]
	public GameObject fondoCab;

	[HideInInspector]
	public Light pointLight1;

	[HideInInspector]
	public Light pointLight2;

	[HideInInspector]
	public Light spotLight;

	[HideInInspector]
	public float pLight1Intensity;

	[HideInInspector]
	public float pLight2Intensity;

	[HideInInspector]
	public float sLightIntensity;

	/// <summary>
	/// Pending front colour index, written by SavePPrefs; frontSavedColor is the stored index it is
	/// compared with.
	/// </summary>
	public int frontChangeColorTo;

	public int frontSavedColor;

	public Color32 regChangeColorTo;

	public Color32 regSavedColor;

	public Color32 cabChangeColorTo;

	public Color32 cabSavedColor;

	public virtual void Start()
	{
		// SetLightSet waits two frame ends before touching truckDataMenu, which gives SetTruck
		// time to assign it.
		StartCoroutine_Auto(SetLightSet(1));
		// Captures the scene light intensities once here, so UnDimmLights always goes back to the
		// values present at Start.
		SetInitSceneLights();
	}

	/// <summary>
	/// The frame wait after the lookup delays reading prefs until the end of the frame.
	/// </summary>
	public virtual IEnumerator SetTruck()
	{
		truckDataMenu = (TruckDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TruckDataMenu));
		yield return new WaitForEndOfFrame();
		if (PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_frontLight")))
		{
			// frontSavedColor is set before ChangeFrontColor runs, so the comparison inside sees
			// equal values and marks front as unchanged.
			frontSavedColor = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_frontLight"));
			ChangeFrontColor(frontSavedColor);
		}
		else
		{
			// Unlike the marker and cabin lights, a missing front entry is not written to
			// PlayerPrefs here, so GetSavedTex would read 0 for it until SavePPrefs runs.
			frontSavedColor = truckDataMenu.initFrontLightColor;
			ChangeFrontColor(frontSavedColor);
		}
		if (PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_regLight")))
		{
			regSavedColor = PlayerPrefsX.GetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_regLight"));
			ChangeRegColor(regSavedColor);
		}
		else
		{
			// When nothing is saved yet, the truck's current marker colour is written as the saved
			// value. It also becomes regSavedColor and the pending marker colour.
			PlayerPrefsX.SetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_regLight"), truckDataMenu.c_LittleLights);
			regSavedColor = truckDataMenu.c_LittleLights;
			ChangeRegColor(regSavedColor);
			PlayerPrefs.Save();
		}
		if (PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_cabLight")))
		{
			cabSavedColor = PlayerPrefsX.GetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_cabLight"));
			ChangeCabColor(cabSavedColor);
		}
		else
		{
			// The cabin colour uses the same default-and-save path as the marker colour above.
			PlayerPrefsX.SetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_cabLight"), truckDataMenu.c_CabinLights);
			cabSavedColor = truckDataMenu.c_CabinLights;
			ChangeCabColor(cabSavedColor);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Example: with frontSavedColor 2, choosing 3 sets front to true and repricing includes it;
	/// choosing 2 again clears it. The preview is applied either way.
	/// </summary>
	public virtual void ChangeFrontColor(int number)
	{
		if (number != frontSavedColor)
		{
			buttonApplyBulbs.front = true;
			buttonApplyBulbs.SetPrice();
		}
		else
		{
			buttonApplyBulbs.front = false;
			buttonApplyBulbs.SetPrice();
		}
		frontChangeColorTo = number;
		// An index outside frontColor throws here, after the button flags have already been
		// updated.
		truckDataMenu.c_FrontLights = frontColor[number];
		truckDataMenu.SetLightsColor();
	}

	public virtual void ChangeRegColor(Color32 r_color)
	{
		// Compared through the Boo runtime equality helper, so only a colour that differs from the
		// stored one is flagged for purchase.
		if (!RuntimeServices.EqualityOperator(r_color, regSavedColor))
		{
			buttonApplyBulbs.reg = true;
			buttonApplyBulbs.SetPrice();
		}
		else
		{
			buttonApplyBulbs.reg = false;
			buttonApplyBulbs.SetPrice();
		}
		regChangeColorTo = r_color;
		truckDataMenu.c_LittleLights = regChangeColorTo;
		truckDataMenu.SetLightsColor();
	}

	public virtual void ChangeCabColor(Color32 c_color)
	{
		if (!RuntimeServices.EqualityOperator(c_color, cabSavedColor))
		{
			buttonApplyBulbs.cab = true;
			buttonApplyBulbs.SetPrice();
		}
		else
		{
			buttonApplyBulbs.cab = false;
			buttonApplyBulbs.SetPrice();
		}
		cabChangeColorTo = c_color;
		truckDataMenu.c_CabinLights = cabChangeColorTo;
		truckDataMenu.SetLightsColor();
	}

	/// <summary>
	/// Writes the pending values, not the saved ones, so GetSavedTex should follow to make them the
	/// new baseline for later comparisons.
	/// </summary>
	public virtual void SavePPrefs()
	{
		PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_frontLight"), frontChangeColorTo);
		PlayerPrefsX.SetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_regLight"), regChangeColorTo);
		PlayerPrefsX.SetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_cabLight"), cabChangeColorTo);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// After this, choosing the just-saved colours again leaves every ButtonApplyBulbs flag false.
	/// </summary>
	public virtual void GetSavedTex()
	{
		frontSavedColor = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_frontLight"));
		regSavedColor = PlayerPrefsX.GetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_regLight"));
		cabSavedColor = PlayerPrefsX.GetColor(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "c_cabLight"));
	}

	/// <summary>
	/// Tab 1 shows all three light meshes, tab 2 only the marker lights and tab 3 only the cabin
	/// lights; the chosen tab button turns white and the others grey (75). Any other number changes
	/// nothing.
	/// </summary>
	public virtual IEnumerator SetLightSet(int number)
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		if (number == 1)
		{
			fondoFront.SetActive(true);
			fondoReg.SetActive(false);
			fondoCab.SetActive(false);
			buttonFrontLights.color = new Color32(255, 255, 255, 255);
			buttonRegLights.color = new Color32(75, 75, 75, 255);
			buttonCabLights.color = new Color32(75, 75, 75, 255);
			((MeshRenderer)truckDataMenu.frontLights.GetComponent(typeof(MeshRenderer))).enabled = true;
			truckDataMenu.fronLight.enabled = true;
			((MeshRenderer)truckDataMenu.littleLights.GetComponent(typeof(MeshRenderer))).enabled = true;
			((MeshRenderer)truckDataMenu.cabinLights.GetComponent(typeof(MeshRenderer))).enabled = true;
		}
		else if (number == 2)
		{
			fondoFront.SetActive(false);
			fondoReg.SetActive(true);
			fondoCab.SetActive(false);
			buttonFrontLights.color = new Color32(75, 75, 75, 255);
			buttonRegLights.color = new Color32(255, 255, 255, 255);
			buttonCabLights.color = new Color32(75, 75, 75, 255);
			((MeshRenderer)truckDataMenu.frontLights.GetComponent(typeof(MeshRenderer))).enabled = false;
			truckDataMenu.fronLight.enabled = false;
			((MeshRenderer)truckDataMenu.littleLights.GetComponent(typeof(MeshRenderer))).enabled = true;
			((MeshRenderer)truckDataMenu.cabinLights.GetComponent(typeof(MeshRenderer))).enabled = false;
		}
		else if (number == 3)
		{
			fondoFront.SetActive(false);
			fondoReg.SetActive(false);
			fondoCab.SetActive(true);
			buttonFrontLights.color = new Color32(75, 75, 75, 255);
			buttonRegLights.color = new Color32(75, 75, 75, 255);
			buttonCabLights.color = new Color32(255, 255, 255, 255);
			((MeshRenderer)truckDataMenu.frontLights.GetComponent(typeof(MeshRenderer))).enabled = false;
			truckDataMenu.fronLight.enabled = false;
			((MeshRenderer)truckDataMenu.littleLights.GetComponent(typeof(MeshRenderer))).enabled = false;
			((MeshRenderer)truckDataMenu.cabinLights.GetComponent(typeof(MeshRenderer))).enabled = true;
		}
	}

	public virtual void SetInitSceneLights()
	{
		pLight1Intensity = pointLight1.intensity;
		pLight2Intensity = pointLight2.intensity;
		sLightIntensity = spotLight.intensity;
	}

	public virtual void DimmLights()
	{
		// Scales the current intensity, not the stored one, so two calls in a row compound: 2
		// becomes 0.2, then 0.02. UnDimmLights still restores the originals.
		pointLight1.intensity = pointLight1.intensity * 0.1f;
		pointLight2.intensity = pointLight2.intensity * 0.1f;
		spotLight.intensity = spotLight.intensity * 0.1f;
	}

	public virtual void UnDimmLights()
	{
		pointLight1.intensity = pLight1Intensity;
		pointLight2.intensity = pLight2Intensity;
		spotLight.intensity = sLightIntensity;
	}

	/// <summary>
	/// Fills the UI and light references by scene object name; Start and SetLightSet depend on
	/// these being set first.
	/// </summary>
	public virtual void Main()
	{
		truckSelection = (TruckSelection)GetComponent(typeof(TruckSelection));
		buttonApplyBulbs = (ButtonApplyBulbs)GameObject.Find("ButtonApplyLights").GetComponent(typeof(ButtonApplyBulbs));
		buttonFrontLights = (UISprite)GameObject.Find("ButtonFrontLights").GetComponentInChildren(typeof(UISprite));
		buttonRegLights = (UISprite)GameObject.Find("ButtonRegLights").GetComponentInChildren(typeof(UISprite));
		buttonCabLights = (UISprite)GameObject.Find("ButtonCabLights").GetComponentInChildren(typeof(UISprite));
		fondoFront = GameObject.Find("FondoFront");
		fondoReg = GameObject.Find("FondoReg");
		fondoCab = GameObject.Find("FondoCab");
		pointLight1 = (Light)GameObject.Find("Point light1").GetComponent(typeof(Light));
		pointLight2 = (Light)GameObject.Find("Point light2").GetComponent(typeof(Light));
		spotLight = (Light)GameObject.Find("Spotlight").GetComponent(typeof(Light));
	}
}
