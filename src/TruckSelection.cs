/*
 * Runs a truck showroom menu: it gathers every object tagged "Truck", shows one at a time, and
 * keeps the select button, price, spec labels and saved per-truck data in step with the truck on
 * show. Start reads the saved choice, builds the list and runs SetTruck. SetTruck is the main
 * routine: it activates only the shown truck, loads its saved health, fuel and distance, sets the
 * button state from ownership, and passes control to sibling manager components. NextTruck and
 * LastTruck wrap the index and run SetTruck again. Main fills the component and label fields that
 * SetTruck and the label methods read.
 */
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

[Serializable]
public class TruckSelection : MonoBehaviour
{
	/// <summary>
	/// Filled in Start, sorted by name. Each truck's position in this array is the number used in
	/// its PlayerPrefs keys, such as "truck3buyed".
	/// </summary>
	public GameObject[] trucks;

	/// <summary>
	/// Runs parallel to trucks: entry i holds the fileName of the TruckDataMenu on trucks[i].
	/// </summary>
	public string[] trucksFileNames;

	/// <summary>
	/// Its length is sent as the house count. An entry's size is added to houseSpace when "house"
	/// plus its index is saved as 1.
	/// </summary>
	public int[] housesSizes;

	/// <summary>
	/// The truck saved as the player's choice, or -1 when the saved value is -1.
	/// </summary>
	public int selectedTruck;

	/// <summary>
	/// Index of the truck on show. NextTruck and LastTruck keep it within the trucks array.
	/// </summary>
	public int currentTruck;

	/// <summary>
	/// Set by SetTruck from the "truck" + index + "buyed" key of the truck on show.
	/// </summary>
	public bool isBuyed;

	/// <summary>
	/// Set by CheckForLicense one frame after SetTruck starts.
	/// </summary>
	public bool licenseOk;

	[HideInInspector]
	public TruckDataMenu truckDataMenu;

	[HideInInspector]
	public MenuManager menuManager;

	[HideInInspector]
	public JobManager jobManager;

	[HideInInspector]
	public BulbsManager bulbsManager;

	[HideInInspector]
	public ModsManagerMenu modsManagerMenu;

	[HideInInspector]
	public SuspManagerMenu suspManagerMenu;

	[HideInInspector]
	public TimeManagerMenu timeManagerMenu;

	[HideInInspector]
	public DriversManager driversManager;

	[HideInInspector]
	public UILabel truckNameLabel;

	[HideInInspector]
	public UILabel truckPrice;

	[HideInInspector]
	public LabelTraductorMenu truckPriceTraductor;

	[HideInInspector]
	public GameObject spotLight;

	[HideInInspector]
	public LabelTraductorMenu labelTraductorButton;

	[HideInInspector]
	public UILabel labelSelectTruck;

	[HideInInspector]
	public UILabel labelEngine;

	[HideInInspector]
	public UILabel labelHp;

	[HideInInspector]
	public UILabel labelTorque;

	[HideInInspector]
	public UILabel labelGearbox;

	[HideInInspector]
	public UILabel labelSpeed;

	[HideInInspector]
	public UILabel labelTanks;

	[HideInInspector]
	public UILabel labelTraction;

	[HideInInspector]
	public LabelTraductorMenu labelEngineTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelHpTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelTorqueTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelGearboxTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelSpeedTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelTanksTraductor;

	[HideInInspector]
	public LabelTraductorMenu labelTractionTraductor;

	[HideInInspector]
	public GameObject infoBars;

	[HideInInspector]
	public GameObject cameraCockpit;

	[HideInInspector]
	public GameObject brakeAssistButton;

	/// <summary>
	/// Adds to its current value, one for each owned truck found by GetBuyedTrucks.
	/// </summary>
	public int ownedTrucksQty;

	/// <summary>
	/// Sum of the sizes of all houses saved as owned, added by GetHouses on top of its current
	/// value.
	/// </summary>
	public int houseSpace;

	[HideInInspector]
	public GameObject cockpitCamSP;

	public virtual void Start()
	{
		// A saved value of -1 shows truck 4 and leaves selectedTruck at -1, so no shown truck
		// counts as the selected one. A missing key reads as 0 and selects truck 0.
		if (PlayerPrefs.GetInt("truck") == -1)
		{
			currentTruck = 4;
			selectedTruck = -1;
		}
		else
		{
			selectedTruck = PlayerPrefs.GetInt("truck");
			currentTruck = selectedTruck;
		}
		// Sorting by name gives a fixed order across runs, so a saved index always points to the
		// same truck.
		trucks = (from go in GameObject.FindGameObjectsWithTag("Truck")
			orderby go.name
			select go).ToArray();
		// Needs trucks to be filled first, because it sizes its array from it.
		FillTruckFileNames();
		SendMessage("TruckQtyListener", trucks.Length);
		SendMessage("HouseQtyListener", housesSizes.Length);
		// SetTruck runs synchronously up to its first yield. That sets cockpitCamSP before
		// FixedUpdate needs it.
		StartCoroutine_Auto(SetTruck());
		GetBuyedTrucks();
		GetHouses();
	}

	public virtual void FixedUpdate()
	{
		// Each physics step, the cockpit camera copies the position and rotation of the
		// "CockpitCameraSP" object last found by SetTruck.
		ChaseCamSP();
	}

	public virtual void FillTruckFileNames()
	{
		int index = 0;
		trucksFileNames = new string[trucks.Length];
		foreach (GameObject truck in trucks)
		{
			// Every tagged truck must carry a TruckDataMenu, or this cast fails.
			trucksFileNames[index] = ((TruckDataMenu)truck.GetComponent(typeof(TruckDataMenu))).fileName;
			index++;
		}
	}

	public virtual IEnumerator SetTruck()
	{
		int i = 0;
		GameObject[] allTrucks = trucks;
		for (int count = allTrucks.Length; i < count; i++)
		{
			// Only the current truck stays active. GetComponentInChildren skips inactive children,
			// so the lookup below picks up the TruckDataMenu of the shown truck.
			allTrucks[i].SetActive(value: false);
		}
		trucks[currentTruck].SetActive(value: true);
		truckDataMenu = (TruckDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TruckDataMenu));
		StartCoroutine_Auto(StartEngineSound());
		truckNameLabel.text = truckDataMenu.truckName;
		StartCoroutine_Auto(CheckForLicense());
		if (truckDataMenu.brakeAssist)
		{
			brakeAssistButton.SetActive(value: true);
		}
		else
		{
			brakeAssistButton.SetActive(value: false);
		}
		cockpitCamSP = GameObject.Find("CockpitCameraSP");
		StartCoroutine_Auto(timeManagerMenu.GetData());
		// The keys use the truck index: with currentTruck 3 it reads "health3", "fuel3" and
		// "truck3km".
		menuManager.healthCurrent = PlayerPrefs.GetInt("health" + currentTruck);
		menuManager.fuelCurrent = PlayerPrefs.GetFloat("fuel" + currentTruck);
		menuManager.kmCurrent = (int)PlayerPrefs.GetFloat("truck" + currentTruck + "km");
		menuManager.fuelTankCurrent = truckDataMenu.tanks;
		StartCoroutine_Auto(RefreshTruckData());
		StartCoroutine_Auto(DelayDisableShadow());
		if (PlayerPrefs.GetInt("truck" + currentTruck + "buyed") == 1)
		{
			isBuyed = true;
		}
		else
		{
			isBuyed = false;
		}
		// Three button states. Not owned: text 2, red, price shown, info bars hidden. Owned and
		// selected: text 0, green. Owned but not selected: text 1, white.
		if (!isBuyed)
		{
			labelTraductorButton.SelectText(2);
			labelSelectTruck.color = new Color32(byte.MaxValue, 49, 49, byte.MaxValue);
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			// Reads the translated price prefix only after two frame ends have passed.
			truckPrice.text = truckPriceTraductor.traducedText + " $ " + truckDataMenu.price;
			infoBars.SetActive(value: false);
		}
		else if (currentTruck == selectedTruck)
		{
			labelTraductorButton.SelectText(0);
			labelSelectTruck.color = new Color32(148, byte.MaxValue, 21, byte.MaxValue);
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			infoBars.SetActive(value: true);
			truckPrice.text = string.Empty;
		}
		else
		{
			labelTraductorButton.SelectText(1);
			labelSelectTruck.color = new Color32(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue);
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			infoBars.SetActive(value: true);
			truckPrice.text = string.Empty;
		}
		// The "selected" fuel and health values are copied only while the player's chosen truck is
		// on show.
		if (currentTruck == selectedTruck)
		{
			menuManager.fuelSelected = menuManager.fuelCurrent;
			menuManager.healthSelected = menuManager.healthCurrent;
		}
		StartCoroutine_Auto(modsManagerMenu.GetPlPrefs());
		suspManagerMenu.GetPlayerPrefs();
		truckDataMenu.SetLightsColor();
		StartCoroutine_Auto(bulbsManager.SetTruck());
		yield return new WaitForEndOfFrame();
		// GetComponent in Main gives null when this object has no DriversManager, so the picture
		// is set only when one exists.
		if (driversManager != null)
		{
			driversManager.SetMainPic(currentTruck);
		}
		// jobManager.Sorteo runs only for a truck that is both owned and the chosen one.
		if (isBuyed && currentTruck == selectedTruck)
		{
			StartCoroutine_Auto(jobManager.Sorteo());
		}
	}

	public virtual void NextTruck()
	{
		// The index wraps: with 5 trucks, stepping forward from 4 goes to 0. LastTruck steps back
		// from 0 to 4.
		if (currentTruck < trucks.Length - 1)
		{
			currentTruck++;
		}
		else
		{
			currentTruck = 0;
		}
		StartCoroutine_Auto(SetTruck());
	}

	public virtual void LastTruck()
	{
		if (currentTruck > 0)
		{
			currentTruck--;
		}
		else
		{
			currentTruck = trucks.Length - 1;
		}
		StartCoroutine_Auto(SetTruck());
	}

	/// <summary>
	/// Turns off every truck and the spotlight. ShowTrucks undoes this for the current truck only.
	/// </summary>
	public virtual void HideTrucks()
	{
		GameObject[] allTrucks = trucks;
		foreach (GameObject truck in allTrucks)
		{
			truck.SetActive(value: false);
		}
		spotLight.SetActive(value: false);
	}

	public virtual void ShowTrucks()
	{
		trucks[currentTruck].SetActive(value: true);
		// Uses the truckDataMenu kept from the last SetTruck run and does not look it up again.
		truckNameLabel.text = truckDataMenu.truckName;
		spotLight.SetActive(value: true);
		StartCoroutine_Auto(StartEngineSound());
	}

	public virtual IEnumerator RefreshTruckData()
	{
		// The labels are written once after the frame ends and again one second later, so they
		// pick up traducedText as it stands at both times.
		yield return new WaitForEndOfFrame();
		labelEngine.text = labelEngineTraductor.traducedText + " " + truckDataMenu.engine;
		labelHp.text = labelHpTraductor.traducedText + " " + truckDataMenu.power;
		labelTorque.text = labelTorqueTraductor.traducedText + " " + truckDataMenu.torque;
		labelGearbox.text = labelGearboxTraductor.traducedText + " " + truckDataMenu.gears;
		labelSpeed.text = labelSpeedTraductor.traducedText + " " + truckDataMenu.speed;
		// The tank capacity is shown with a " L" suffix. The same tanks value sets
		// menuManager.fuelTankCurrent in SetTruck.
		labelTanks.text = labelTanksTraductor.traducedText + " " + truckDataMenu.tanks + " L";
		labelTraction.text = labelTractionTraductor.traducedText + " " + truckDataMenu.traction;
		menuManager.RefreshData();
		yield return new WaitForSeconds(1f);
		labelEngine.text = labelEngineTraductor.traducedText + " " + truckDataMenu.engine;
		labelHp.text = labelHpTraductor.traducedText + " " + truckDataMenu.power;
		labelTorque.text = labelTorqueTraductor.traducedText + " " + truckDataMenu.torque;
		labelGearbox.text = labelGearboxTraductor.traducedText + " " + truckDataMenu.gears;
		labelSpeed.text = labelSpeedTraductor.traducedText + " " + truckDataMenu.speed;
		labelTanks.text = labelTanksTraductor.traducedText + " " + truckDataMenu.tanks + " L";
		labelTraction.text = labelTractionTraductor.traducedText + " " + truckDataMenu.traction;
		menuManager.RefreshData();
	}

	public virtual void ChaseCamSP()
	{
		cameraCockpit.transform.position = cockpitCamSP.transform.position;
		cameraCockpit.transform.rotation = cockpitCamSP.transform.rotation;
	}

	public virtual IEnumerator DelayDisableShadow()
	{
		yield return new WaitForEndOfFrame();
		// The "Shadow" projector is disabled only when menuManager.pcVersion is true. Otherwise it
		// is left as it is.
		if (menuManager.pcVersion)
		{
			Projector projector = null;
			projector = (Projector)GameObject.Find("Shadow").GetComponent(typeof(Projector));
			projector.enabled = false;
		}
	}

	public virtual IEnumerator CheckForLicense()
	{
		yield return new WaitForEndOfFrame();
		// licensesNeed is cast to IList so Contains can test the array. licenseOk is true only if
		// the player's license is in the list.
		if (((IList)truckDataMenu.licensesNeed).Contains(menuManager.license))
		{
			licenseOk = true;
		}
		else
		{
			licenseOk = false;
		}
	}

	public virtual void GetBuyedTrucks()
	{
		int index = 0;
		GameObject[] allTrucks = trucks;
		foreach (GameObject truck in allTrucks)
		{
			// The loop index, not the truck itself, makes the key. The count therefore depends on
			// how many trucks there are, not on which ones.
			if (PlayerPrefs.GetInt("truck" + index + "buyed") == 1)
			{
				ownedTrucksQty++;
			}
			index++;
		}
	}

	public virtual void GetHouses()
	{
		int index = 0;
		int[] sizes = housesSizes;
		foreach (int houseSize in sizes)
		{
			if (PlayerPrefs.GetInt("house" + index) == 1)
			{
				houseSpace += houseSize;
			}
			index++;
		}
	}

	public virtual IEnumerator StartEngineSound()
	{
		AudioSource audioSource = null;
		// Plays the clip, waits for the frame to end, then stops it and plays it again, which
		// restarts it from the beginning.
		audioSource = (AudioSource)GameObject.Find("EngineSound").GetComponent(typeof(AudioSource));
		audioSource.Play();
		yield return new WaitForEndOfFrame();
		audioSource.Stop();
		audioSource.Play();
	}

	public virtual void Main()
	{
		// The manager fields come from components on this same object. GetComponent gives null for
		// any that are missing.
		menuManager = (MenuManager)GetComponent(typeof(MenuManager));
		jobManager = (JobManager)GetComponent(typeof(JobManager));
		bulbsManager = (BulbsManager)GetComponent(typeof(BulbsManager));
		modsManagerMenu = (ModsManagerMenu)GetComponent(typeof(ModsManagerMenu));
		suspManagerMenu = (SuspManagerMenu)GetComponent(typeof(SuspManagerMenu));
		timeManagerMenu = (TimeManagerMenu)GetComponent(typeof(TimeManagerMenu));
		driversManager = (DriversManager)GetComponent(typeof(DriversManager));
		// GameObject.Find only finds active objects, so each named UI object must be active when
		// these lookups run.
		truckNameLabel = (UILabel)GameObject.Find("TruckName").GetComponent(typeof(UILabel));
		truckPrice = (UILabel)GameObject.Find("TruckPrice").GetComponent(typeof(UILabel));
		truckPriceTraductor = (LabelTraductorMenu)GameObject.Find("TruckPrice").GetComponent(typeof(LabelTraductorMenu));
		spotLight = GameObject.Find("Spotlight");
		labelTraductorButton = (LabelTraductorMenu)GameObject.Find("ButtonSelectTruck").GetComponentInChildren(typeof(LabelTraductorMenu));
		labelSelectTruck = (UILabel)GameObject.Find("ButtonSelectTruck").GetComponentInChildren(typeof(UILabel));
		labelEngine = (UILabel)GameObject.Find("LabelEngine").GetComponent(typeof(UILabel));
		labelHp = (UILabel)GameObject.Find("LabelHP").GetComponent(typeof(UILabel));
		labelTorque = (UILabel)GameObject.Find("LabelTorque").GetComponent(typeof(UILabel));
		labelGearbox = (UILabel)GameObject.Find("LabelGearbox").GetComponent(typeof(UILabel));
		labelSpeed = (UILabel)GameObject.Find("LabelSpeed").GetComponent(typeof(UILabel));
		labelTanks = (UILabel)GameObject.Find("LabelTanks").GetComponent(typeof(UILabel));
		labelTraction = (UILabel)GameObject.Find("LabelTraction").GetComponent(typeof(UILabel));
		labelEngineTraductor = (LabelTraductorMenu)GameObject.Find("LabelEngine").GetComponent(typeof(LabelTraductorMenu));
		labelHpTraductor = (LabelTraductorMenu)GameObject.Find("LabelHP").GetComponent(typeof(LabelTraductorMenu));
		labelTorqueTraductor = (LabelTraductorMenu)GameObject.Find("LabelTorque").GetComponent(typeof(LabelTraductorMenu));
		labelGearboxTraductor = (LabelTraductorMenu)GameObject.Find("LabelGearbox").GetComponent(typeof(LabelTraductorMenu));
		labelSpeedTraductor = (LabelTraductorMenu)GameObject.Find("LabelSpeed").GetComponent(typeof(LabelTraductorMenu));
		labelTanksTraductor = (LabelTraductorMenu)GameObject.Find("LabelTanks").GetComponent(typeof(LabelTraductorMenu));
		labelTractionTraductor = (LabelTraductorMenu)GameObject.Find("LabelTraction").GetComponent(typeof(LabelTraductorMenu));
		infoBars = GameObject.Find("InfoBars");
		cameraCockpit = GameObject.Find("CockpitCamera");
		brakeAssistButton = GameObject.Find("BrakeAssistButton");
	}
}
