/*
 * Builds a set of random delivery job offers for the menu, shows one offer at a time with its
 * trailer, map and labels, and saves the chosen one either as the player's own mission or as a
 * hired driver's job in PlayerPrefs. Main caches sibling components and the scene labels. Start
 * collects the tagged trailers, reads each trailer's per-km reward range and sizes the offer
 * arrays, then either runs Sorteo to draw offers or, in a mission, restores the saved trailer.
 * SetJob copies one drawn offer into the current-job fields, and SelectJob saves those fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class JobManager : MonoBehaviour
{
    //Managers
    private MenuManager menuManager;
    private PanelsManager panelsManager;
    private MapManagerMenu mapManagerMenu;
    private ModsManagerTrailerMenu modsManagerTrailerMenu;
    public TruckDataMenu truckDataMenu;
    [HideInInspector]
    public TrailerDataMenu trailerDataMenu;
    [HideInInspector]
    public DriversManager driversManager;
    [HideInInspector]
    public TruckSelection truckSelection;

    //Labels-
    [HideInInspector]
    public UILabel loadNameLabel;
    [HideInInspector]
    public UILabel jobEarningsLabel;
    [HideInInspector]
    public UILabel labelPriceXKm;
    [HideInInspector]
    public LabelTraductorMenu jobEarningsLabelTrad;
    [HideInInspector]
    public UILabel labelJobFrom;
    [HideInInspector]
    public UILabel labelJobTo;
    [HideInInspector]
    public UILabel labelKms;
    [HideInInspector]
    public UILabel labelJobTime;

    //Opciones de cuanto viaje se oferta
    public int jobsQty;
    /// <summary>
    /// One-based number of the offer on screen. SetJob subtracts 1 to index the a_ arrays.
    /// </summary>
    public int currentJob;

    //Remolques en disponibilidad para usar
    public GameObject[] trailers;

    //Lugares para usar
    public string[] place;

    //Cantidad de km por destino
    public int[] travelKm;

    //Tiempo por 100km para cada viaje, 0 para minimo y 1 para maximo
    public int[] times;

    //Rewards minimo y maximo por transporte en el juego
    public TrailerDataMenu[] trailerDataMenus;
    /// <summary>
    /// Filled in Start from each trailer's TrailerDataMenu.rewards[0] and [1], at the same index as
    /// the trailers array. Sorteo draws the base price per km from this range.
    /// </summary>
    public int[] rewardsMin;
    public int[] rewardsMax;

    //SpotLight
    [HideInInspector]
    public GameObject spotLightTrailer;

    //Destinos
    public int travel;

    //Carga del travel 
    public int trailerNumber;

    //Limite de tiempo del travel
    public float timeLimit;

    //Salario de pago por km
    public int priceXKm;

    //Tiempo por cada 100 km
    public int timeX100Km;

    //Coeficiente de tiempo para impactar en el ganancia por Km, cambiado para que sea automatico
    public float coefTime;

    //Precio del trabajo sin contar diferencial de tiempo
    public int reward;

    //Multa por incumplimiento del viaje
    public int multaIncumplimiento;

    //Destinos del trabajo en formato String, modificable por editor
    public string from;
    public string to;

    //Puntos de aporte al subirse a este transporte
    public int winPoints;

    //Valores del sorteo
    [HideInInspector]
    public int[] a_trailerNumber;
    [HideInInspector]
    public int[] a_timeX100Km;
    [HideInInspector]
    public float[] a_coefTime;
    [HideInInspector]
    public float[] a_kmPriceBase;
    [HideInInspector]
    public int[] a_travel;
    [HideInInspector]
    public float[] a_timeLimit;
    [HideInInspector]
    public int[] a_reward;
    [HideInInspector]
    public int[] a_multaIncumplimiento;
    [HideInInspector]
    public int[] a_winPoints;

    /// <summary>
    /// Resolves the managers on this GameObject and the labels by scene object name. Start reads
    /// menuManager and spotLightTrailer, so these must be set first. The JobEarnings object
    /// supplies both a UILabel and its LabelTraductorMenu.
    /// </summary>
    public virtual void  Main (){
	menuManager = ((MenuManager)gameObject.GetComponent(typeof(MenuManager)));
	panelsManager = ((PanelsManager)gameObject.GetComponent(typeof(PanelsManager)));
	mapManagerMenu = ((MapManagerMenu)gameObject.GetComponent(typeof(MapManagerMenu)));
	modsManagerTrailerMenu = ((ModsManagerTrailerMenu)gameObject.GetComponent(typeof(ModsManagerTrailerMenu)));
	driversManager = ((DriversManager)gameObject.GetComponent(typeof(DriversManager)));
	truckSelection = ((TruckSelection)gameObject.GetComponent(typeof(TruckSelection)));
	loadNameLabel = ((UILabel)GameObject.Find("LoadName").GetComponent(typeof(UILabel)));
	jobEarningsLabel = ((UILabel)GameObject.Find("JobEarnings").GetComponent(typeof(UILabel)));
	labelPriceXKm = ((UILabel)GameObject.Find("LabelPriceXKm").GetComponent(typeof(UILabel)));
	jobEarningsLabelTrad = ((LabelTraductorMenu)GameObject.Find("JobEarnings").GetComponent(typeof(LabelTraductorMenu)));
	labelJobFrom = ((UILabel)GameObject.Find("LabelJobFrom").GetComponent(typeof(UILabel)));
	labelJobTo = ((UILabel)GameObject.Find("LabelJobTo").GetComponent(typeof(UILabel)));
	labelKms = ((UILabel)GameObject.Find("LabelKms").GetComponent(typeof(UILabel)));
	labelJobTime = ((UILabel)GameObject.Find("LabelJobTime").GetComponent(typeof(UILabel)));
	spotLightTrailer = GameObject.Find("SpotlightTrailers");
}

public virtual IEnumerator  Start (){
	// Sorting by name fixes what each trailer index means. Trailer numbers from
	// truckDataMenu.jobs, the "trailer" PlayerPrefs key and rewardsMin all rely on this order.
	// FindGameObjectsWithTag only returns active objects, so the trailers are gathered here before
	// the loop below deactivates them.
	trailers = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(GameObject.FindGameObjectsWithTag("Trailer"),gameObject=>gameObject.name));
	trailerDataMenus = new TrailerDataMenu[trailers.Length];
	rewardsMin = new int[trailers.Length];
	rewardsMax = new int[trailers.Length];
	a_trailerNumber = new int[jobsQty];
	a_timeX100Km = new int[jobsQty];
	a_coefTime = new float[jobsQty];
	a_kmPriceBase = new float[jobsQty];
	a_travel = new int[jobsQty];
	a_timeLimit = new float[jobsQty];
	a_reward = new int[jobsQty];
	a_multaIncumplimiento = new int[jobsQty];
	a_winPoints = new int[jobsQty];
	for (int i = 0; i < trailers.Length; i++) {
		// Every tagged trailer needs a TrailerDataMenu whose rewards has at least two entries: min
		// at [0], max at [1].
		trailerDataMenus[i] = ((TrailerDataMenu)trailers[i].GetComponent(typeof(TrailerDataMenu)));
		rewardsMin[i] = trailerDataMenus[i].rewards[0];
		rewardsMax[i] = trailerDataMenus[i].rewards[1];
	}
	spotLightTrailer.SetActive(false);
	foreach (GameObject t in trailers) {
		t.SetActive(false);
	}
	// Outside a mission, new offers are drawn, but only if any trailer exists, because Sorteo
	// indexes rewardsMin and trailerDataMenus by trailer number.
	if (!menuManager.isInMission) {
		currentJob = 1;
		if (trailers.Length > 0) {
			StartCoroutine_Auto(Sorteo());
		}
		yield return null;
	}
	else {
		currentJob = 1;
		// In a mission, the trailer saved by SelectJob is restored. Waiting for the end of the
		// frame comes before the trailer mods are loaded.
		trailerNumber = PlayerPrefs.GetInt("trailer");
		yield return new WaitForEndOfFrame();
		StartCoroutine_Auto(modsManagerTrailerMenu.GetPlPrefs());
	}
}

/// <summary>
/// Shows the saved mission trailer and fills the labels from saved PlayerPrefs values instead of
/// drawn offers.
/// </summary>
public virtual void  OpenInMission (){
	ShowTrailers(PlayerPrefs.GetInt("trailer"));
	StartCoroutine_Auto(SetDataInMission());
}

/// <summary>
/// Draws offers only in the "Menu" scene. After one frame it finds the TruckDataMenu under "Trucks"
/// and runs CheckLicenses. After a second frame it reads the jobs and noJobs lists, whose values
/// are trailer indices.
/// </summary>
public virtual IEnumerator  Sorteo (){
	if (Application.loadedLevelName == "Menu") {
		
		yield return new WaitForEndOfFrame();
		
		truckDataMenu = ((TruckDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TruckDataMenu)));
		truckDataMenu.CheckLicenses();
		
		yield return new WaitForEndOfFrame();
		
		// Each offer takes a random trailer index from the truck's jobs list. Random.Range with
		// ints excludes its max, so any list entry can be drawn.
		a_trailerNumber[0] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[0] = truckDataMenu.jobs[a_trailerNumber[0]];
		// The +1 makes times[1] reachable. InverseLerp from max to min maps a faster time toward
		// 1, so quicker jobs pay more. Example: with times 10..18, drawing 13 gives
		// (13-18)/(10-18) = 0.625, then Lerp to 25 and /100 gives a 0.25 bonus.
		a_timeX100Km[0] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[0] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[0]);
		
		a_coefTime[0] = Mathf.Lerp(0f, 40f, a_coefTime[0]) / 100;
		// Base price per km is an int drawn from min up to, but not including, max, raised by the
		// time bonus. Example: base 8 with 0.25 gives 10.
		a_kmPriceBase[0] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[0]], rewardsMax[a_trailerNumber[0]]);
		a_kmPriceBase[0] = a_kmPriceBase[0] + a_kmPriceBase[0] * a_coefTime[0];
		// Picks one of the six routes, 1..6, which SetJob maps to a from/to pair.
		a_travel[0] = UnityEngine.Random.Range(1, 7);
		// Computed in int arithmetic before being stored as float. Example: 13 min per 100 km over
		// 300 km gives 3900 / 100 = 39 minutes. Reward is 10 × 300 = 3000, and the penalty is
		// about 70% of that, truncated.
		a_timeLimit[0] = a_timeX100Km[0] * travelKm[a_travel[0] - 1] / 100;
		a_reward[0] = (int)(a_kmPriceBase[0] * travelKm[a_travel[0] - 1]);
		a_multaIncumplimiento[0] = (int)(a_reward[0] * 0.7f);
		a_winPoints[0] = trailerDataMenus[a_trailerNumber[0]].winPoints;
		a_trailerNumber[1] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[1] = truckDataMenu.jobs[a_trailerNumber[1]];
		a_timeX100Km[1] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[1] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[1]);
		
		a_coefTime[1] = Mathf.Lerp(0f, 40f, a_coefTime[1]) / 100;
		a_kmPriceBase[1] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[1]], rewardsMax[a_trailerNumber[1]]);
		a_kmPriceBase[1] = a_kmPriceBase[1] + a_kmPriceBase[1] * a_coefTime[1];
		a_travel[1] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[1] = a_timeX100Km[1] * travelKm[a_travel[1] - 1] / 100;
		a_reward[1] = (int)(a_kmPriceBase[1] * travelKm[a_travel[1] - 1]);
		a_multaIncumplimiento[1] = (int)(a_reward[1] * 0.7f);
		a_winPoints[1] = trailerDataMenus[a_trailerNumber[1]].winPoints;
		a_trailerNumber[2] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[2] = truckDataMenu.jobs[a_trailerNumber[2]];
		a_timeX100Km[2] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[2] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[2]);
		
		a_coefTime[2] = Mathf.Lerp(0f, 40f, a_coefTime[2]) / 100;
		a_kmPriceBase[2] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[2]], rewardsMax[a_trailerNumber[2]]);
		a_kmPriceBase[2] = a_kmPriceBase[2] + a_kmPriceBase[2] * a_coefTime[2];
		a_travel[2] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[2] = a_timeX100Km[2] * travelKm[a_travel[2] - 1] / 100;
		a_reward[2] = (int)(a_kmPriceBase[2] * travelKm[a_travel[2] - 1]);
		a_multaIncumplimiento[2] = (int)(a_reward[2] * 0.7f);
		a_winPoints[2] = trailerDataMenus[a_trailerNumber[2]].winPoints;
		a_trailerNumber[3] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[3] = truckDataMenu.jobs[a_trailerNumber[3]];
		a_timeX100Km[3] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[3] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[3]);
		
		a_coefTime[3] = Mathf.Lerp(0f, 40f, a_coefTime[3]) / 100;
		a_kmPriceBase[3] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[3]], rewardsMax[a_trailerNumber[3]]);
		a_kmPriceBase[3] = a_kmPriceBase[3] + a_kmPriceBase[3] * a_coefTime[3];
		a_travel[3] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[3] = a_timeX100Km[3] * travelKm[a_travel[3] - 1] / 100;
		a_reward[3] = (int)(a_kmPriceBase[3] * travelKm[a_travel[3] - 1]);
		a_multaIncumplimiento[3] = (int)(a_reward[3] * 0.7f);
		a_winPoints[3] = trailerDataMenus[a_trailerNumber[3]].winPoints;
		// This slot is the only one that draws from the truck's noJobs list instead of jobs, and
		// no a_winPoints value is assigned for it.
		a_trailerNumber[4] = UnityEngine.Random.Range(0, truckDataMenu.noJobs.Length);
		a_trailerNumber[4] = truckDataMenu.noJobs[a_trailerNumber[4]];
		a_timeX100Km[4] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[4] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[4]);
		
		a_coefTime[4] = Mathf.Lerp(0f, 40f, a_coefTime[4]) / 100;
		a_kmPriceBase[4] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[4]], rewardsMax[a_trailerNumber[4]]);
		a_kmPriceBase[4] = a_kmPriceBase[4] + a_kmPriceBase[4] * a_coefTime[4];
		a_travel[4] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[4] = a_timeX100Km[4] * travelKm[a_travel[4] - 1] / 100;
		a_reward[4] = (int)(a_kmPriceBase[4] * travelKm[a_travel[4] - 1]);
		a_multaIncumplimiento[4] = (int)(a_reward[4] * 0.7f);
		a_trailerNumber[5] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[5] = truckDataMenu.jobs[a_trailerNumber[5]];
		a_timeX100Km[5] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[5] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[5]);
		
		a_coefTime[5] = Mathf.Lerp(0f, 40f, a_coefTime[5]) / 100;
		a_kmPriceBase[5] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[5]], rewardsMax[a_trailerNumber[5]]);
		a_kmPriceBase[5] = a_kmPriceBase[5] + a_kmPriceBase[5] * a_coefTime[5];
		a_travel[5] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[5] = a_timeX100Km[5] * travelKm[a_travel[5] - 1] / 100;
		a_reward[5] = (int)(a_kmPriceBase[5] * travelKm[a_travel[5] - 1]);
		a_multaIncumplimiento[5] = (int)(a_reward[5] * 0.7f);
		a_winPoints[5] = trailerDataMenus[a_trailerNumber[5]].winPoints;
		a_trailerNumber[6] = UnityEngine.Random.Range(0, truckDataMenu.jobs.Length);
		a_trailerNumber[6] = truckDataMenu.jobs[a_trailerNumber[6]];
		a_timeX100Km[6] = UnityEngine.Random.Range(times[0], times[1] + 1);
		a_coefTime[6] = Mathf.InverseLerp(times[1], times[0], a_timeX100Km[6]);
		
		a_coefTime[6] = Mathf.Lerp(0f, 40f, a_coefTime[6]) / 100;
		a_kmPriceBase[6] = UnityEngine.Random.Range(rewardsMin[a_trailerNumber[6]], rewardsMax[a_trailerNumber[6]]);
		a_kmPriceBase[6] = a_kmPriceBase[6] + a_kmPriceBase[6] * a_coefTime[6];
		a_travel[6] = UnityEngine.Random.Range(1, 7);
		a_timeLimit[6] = a_timeX100Km[6] * travelKm[a_travel[6] - 1] / 100;
		a_reward[6] = (int)(a_kmPriceBase[6] * travelKm[a_travel[6] - 1]);
		a_multaIncumplimiento[6] = (int)(a_reward[6] * 0.7f);
		a_winPoints[6] = trailerDataMenus[a_trailerNumber[6]].winPoints;
		
		print("Se ha realizado el sorteo loco");
	}
}

/// <summary>
/// number is one-based. With no driver selected (drvCurrent == -1), the job is applied only outside
/// a mission. With a driver selected, it is applied regardless of mission state. Both paths do the
/// same steps.
/// </summary>
public virtual void  SetJob ( int number  ){
	if (driversManager.drvCurrent == -1) {
		if (!menuManager.isInMission) {
			travel = a_travel[number - 1];
			trailerNumber = a_trailerNumber[number - 1];
			timeLimit = a_timeLimit[number - 1];
			reward = a_reward[number - 1];
			// The float per-km price is turned into an int, which is the value shown and saved.
			// Example: 10.0 becomes 10.
			priceXKm = UnityBuiltins.parseInt(a_kmPriceBase[number - 1]);
			timeX100Km = a_timeX100Km[number - 1];
			coefTime = a_coefTime[number - 1];
			multaIncumplimiento = a_multaIncumplimiento[number - 1];
			winPoints = a_winPoints[number - 1];
			// Odd routes go outward and even routes reverse them: 1 and 2 link place[0] and
			// place[1], 3 and 4 link place[0] and place[2], 5 and 6 link place[1] and place[2].
			// Any other value leaves from and to unchanged.
			switch (travel) {
				case 1:
					from = place[0];
					to = place[1];
					break;
				case 2:
					from = place[1];
					to = place[0];
					break;
				case 3:
					from = place[0];
					to = place[2];
					break;
				case 4:
					from = place[2];
					to = place[0];
					break;
				case 5:
					from = place[1];
					to = place[2];
					break;
				case 6:
					from = place[2];
					to = place[1];
					break;
			}
			// Hiding every trailer before showing one keeps a single trailer active.
			// GetComponentInChildren below skips inactive objects by default, so this order
			// decides which TrailerDataMenu is found.
			HideTrailers();
			ShowTrailers(trailerNumber);
			StartCoroutine_Auto(modsManagerTrailerMenu.GetPlPrefs());
			mapManagerMenu.SetMapJobs(travel);
			StartCoroutine_Auto(mapManagerMenu.SetMap());
			trailerDataMenu = ((TrailerDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TrailerDataMenu)));
			truckDataMenu = ((TruckDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TruckDataMenu)));
			StartCoroutine_Auto(SetData());
		}
	}
	else {
		travel = a_travel[number - 1];
		trailerNumber = a_trailerNumber[number - 1];
		timeLimit = a_timeLimit[number - 1];
		reward = a_reward[number - 1];
		priceXKm = UnityBuiltins.parseInt(a_kmPriceBase[number - 1]);
		timeX100Km = a_timeX100Km[number - 1];
		coefTime = a_coefTime[number - 1];
		multaIncumplimiento = a_multaIncumplimiento[number - 1];
		winPoints = a_winPoints[number - 1];
		switch (travel) {
			case 1:
				from = place[0];
				to = place[1];
				break;
			case 2:
				from = place[1];
				to = place[0];
				break;
			case 3:
				from = place[0];
				to = place[2];
				break;
			case 4:
				from = place[2];
				to = place[0];
				break;
			case 5:
				from = place[1];
				to = place[2];
				break;
			case 6:
				from = place[2];
				to = place[1];
				break;
		}
		HideTrailers();
		ShowTrailers(trailerNumber);
		StartCoroutine_Auto(modsManagerTrailerMenu.GetPlPrefs());
		mapManagerMenu.SetMapJobs(travel);
		StartCoroutine_Auto(mapManagerMenu.SetMap());
		trailerDataMenu = ((TrailerDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TrailerDataMenu)));
		truckDataMenu = ((TruckDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TruckDataMenu)));
		StartCoroutine_Auto(SetData());
	}
}

/// <summary>
/// After a 0.1 s wait, re-runs trailerDataMenu.Start and writes the current-job fields into the
/// labels. Example: travel 3 shows travelKm[2] followed by " Km".
/// </summary>
public virtual IEnumerator  SetData (){
	yield return new WaitForSeconds(0.1f);
	trailerDataMenu.Start();
	loadNameLabel.text = trailerDataMenu.loadName;
	jobEarningsLabel.text = jobEarningsLabelTrad.traducedText + " $" + reward;
	labelJobFrom.text = from;
	labelJobTo.text = to;
	labelKms.text = travelKm[travel - 1] + " Km";
	labelJobTime.text = timeLimit + " min";
	labelPriceXKm.text = "$ " + priceXKm;
}

/// <summary>
/// Sets from and to and the map for a saved route, without touching the offer arrays. It uses the
/// same route mapping as SetJob.
/// </summary>
public virtual void  SetJobInMission ( int travel  ){
	switch (travel) {
		case 1:
			from = place[0];
			to = place[1];
			break;
		case 2:
			from = place[1];
			to = place[0];
			break;
		case 3:
			from = place[0];
			to = place[2];
			break;
		case 4:
			from = place[2];
			to = place[0];
			break;
		case 5:
			from = place[1];
			to = place[2];
			break;
		case 6:
			from = place[2];
			to = place[1];
			break;
	}
	mapManagerMenu.SetMapJobs(travel);
	StartCoroutine_Auto(mapManagerMenu.SetMap());
}

/// <summary>
/// Rebuilds the job labels from the keys saved by SelectJob's own-mission branch: travel, earnings,
/// RestTime and priceXKm. The TrailerDataMenu is looked up before the wait.
/// </summary>
public virtual IEnumerator  SetDataInMission (){
	trailerDataMenu = ((TrailerDataMenu)GameObject.Find("Trucks").GetComponentInChildren(typeof(TrailerDataMenu)));
	SetJobInMission(PlayerPrefs.GetInt("travel"));
	travel = PlayerPrefs.GetInt("travel");
	yield return new WaitForSeconds(0.1f);
	trailerDataMenu.Start();
	loadNameLabel.text = trailerDataMenu.loadName;
	jobEarningsLabel.text = jobEarningsLabelTrad.traducedText + " $" + PlayerPrefs.GetInt("earnings");
	labelJobFrom.text = from;
	labelJobTo.text = to;
	labelKms.text = travelKm[travel - 1] + " Km";
	// F0 rounds the remaining minutes for display. Example: 38.6 shows as "39 min".
	labelJobTime.text = PlayerPrefs.GetFloat("RestTime").ToString("F0") + " min";
	labelPriceXKm.text = "$ " + PlayerPrefs.GetInt("priceXKm");
}

public virtual void  HideTrailers (){
	foreach (GameObject go in trailers) {
		go.SetActive(false);
	}
}

/// <summary>
/// Activates only the given trailer and does not hide others, so callers rely on HideTrailers or
/// Start having deactivated the rest. number must be a valid index into trailers.
/// </summary>
public virtual void  ShowTrailers ( int number  ){
	trailers[number].SetActive(true);
	Projector shadow;
	// On the PC build, disables the Projector on an object named "Shadow" if one exists.
	if (menuManager.pcVersion) {
		shadow = null;
		if (GameObject.Find("Shadow")) {
			shadow = ((Projector)GameObject.Find("Shadow").GetComponent(typeof(Projector)));
		}
		if (shadow != null) {
			shadow.enabled = false;
		}
	}
}

/// <summary>
/// Wraps around. Example: with jobsQty 7, NextJob from 7 goes to 1.
/// </summary>
public virtual void  NextJob (){
	if (currentJob < jobsQty) {
		currentJob += 1;
	}
	else {
		currentJob = 1;
	}
	SetJob(currentJob);
}

/// <summary>
/// Wraps the other way. Example: LastJob from 1 goes to jobsQty.
/// </summary>
public virtual void  LastJob (){
	if (currentJob > 1) {
		currentJob -= 1;
	}
	else {
		currentJob = jobsQty;
	}
	SetJob(currentJob);
}

public virtual IEnumerator  SelectJob (){
	int randomDamage = default(int);
	// The int overload excludes its max, so this is 0 or 1, a coin flip used only in the driver
	// branch.
	randomDamage = UnityEngine.Random.Range(0, 2);
	// With no driver selected, the player takes the job: mission state goes into MenuManager and
	// PlayerPrefs, which Start, OpenInMission and SetDataInMission read back later.
	if (driversManager.drvCurrent == -1) {
		menuManager.isInMission = true;
		menuManager.truckInMission = truckSelection.selectedTruck;
		menuManager.travel = travel;
		PlayerPrefs.SetFloat("RestTime", timeLimit);
		PlayerPrefs.SetInt("trailer", trailerNumber);
		PlayerPrefs.SetInt("earnings", reward);
		PlayerPrefs.SetInt("priceXKm", priceXKm);
		PlayerPrefs.SetInt("travel", travel);
		PlayerPrefs.SetInt("IsInMission", 1);
		PlayerPrefs.SetInt("truckInMission", truckSelection.selectedTruck);
		PlayerPrefs.SetInt("winPoints", winPoints);
		PlayerPrefs.Save();
		StartCoroutine_Auto(menuManager.SetTravel());
		StartCoroutine_Auto(mapManagerMenu.SetMap());
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trailers", 0f);
		panelsManager.OpenPanel("PanelGenericText", 6, 3f, 0);
		// The text panel is shown for 4 seconds before the truck, menu and truck-selection panels
		// reopen.
		yield return new WaitForSeconds(4f);
		panelsManager.OpenPanel("Trucks", 0, 0f, 0);
		panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
		panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
	}
	else {
		// Driver keys carry the driver index as a suffix. Example: drvCurrent 2 writes
		// "drv2status", "jobTime2", "earnings2" and so on.
		PlayerPrefs.SetInt("drv" + driversManager.drvCurrent + "status", 1);
		PlayerPrefs.SetFloat("jobTime" + driversManager.drvCurrent, timeLimit);
		PlayerPrefs.SetInt("earnings" + driversManager.drvCurrent, reward);
		PlayerPrefs.SetInt("travel" + driversManager.drvCurrent, travel);
		PlayerPrefs.SetInt("priceXKm" + driversManager.drvCurrent, priceXKm);
		// Fuel use per km is a random float, and the float overload includes both ends of
		// 0.33..0.42.
		PlayerPrefs.SetFloat("ltsXKm" + driversManager.drvCurrent, UnityEngine.Random.Range(0.33f, 0.42f));
		// Damage 10 is saved only when healthCurrent is at least 20 and the coin flip gives 1, so
		// a 50% chance. Otherwise it is 0.
		if (menuManager.healthCurrent >= 20 && randomDamage == 1) {
			PlayerPrefs.SetInt("randomDamage" + driversManager.drvCurrent, 10);
		}
		else {
			PlayerPrefs.SetInt("randomDamage" + driversManager.drvCurrent, 0);
		}
		PlayerPrefs.Save();
		panelsManager.CloseAll();
		panelsManager.ClosePanel("Trailers", 0f);
		panelsManager.OpenPanel("PanelGenericText", 39, 3f, 0);
		driversManager.GetPPrefs();
		driversManager.SetMainPic(truckSelection.currentTruck);
		yield return new WaitForSeconds(4f);
		panelsManager.OpenPanel("Trucks", 0, 0f, 0);
		panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
		panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
	}
}

}
