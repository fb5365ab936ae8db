/*
 * Manages hired drivers for trucks: it binds the driver data arrays to UI groups, restores from
 * PlayerPrefs which driver drives which truck, and shows and advances the job of the selected
 * truck's driver. Main caches the UI and sibling component references and must run before Start.
 * Start sizes the arrays, shuffles the UI groups, loads saved hires and fills the group widgets a
 * couple of frames later. SetMainPic puts the driver of a truck into drvCurrent and hands over to
 * CheckDriverStatus, which reads that driver's saved status and recomputes the job money figures.
 * Statuses 1 to 3 restart the StartChrono countdown, which may launch Refueling and ends in
 * WorkDone once the saved job time has elapsed.
 */
using System;
using UnityEngine;
//DriversManager.cs v1.1
//COMPONENT Owner: MainButtons

[System.Serializable]
public class DriversManager : MonoBehaviour { //COMPONENT  

    [HideInInspector]
    public TruckSelection truckSelection;
    [HideInInspector]
    public MenuManager menuManager;

    //Núcleo de datos drivers contratados
    public string[] drvsNames ;
    /// <summary>
    /// Filled in FillArrays as "Driver0", "Driver1" and so on by index; Start replaces any
    /// inspector value.
    /// </summary>
    public string[] drvsSpriteName;	
    public int[] drvsHired; //-1 : No contratado | Nro camión: contratado

    /// <summary>
    /// Suffixes of the UI group objects ("DrvSprite"+group, "LabelDrvName"+group and so on); driver
    /// i is shown in group drvsGroups[i]. It must have at least as many entries as drvsNames.
    /// </summary>
    public string[] drvsGroups;
    /// <summary>
    /// Per-driver rating; SetGroups and SetMainPic map it to a license: below 0.25 a, below 0.5 b,
    /// below 0.75 c, otherwise d.
    /// </summary>
    public float[] drvRating ;
    /// <summary>
    /// Per-km wage; the salary in CheckDriverStatus is kms times this value.
    /// </summary>
    public float[] drvWage ;
    public string[] drvsLicenses; //a / b / c / d
    public UISprite[] drvSelection;
    /// <summary>
    /// Indexed by truck number, it holds the index of the driver on that truck or -1; it is the
    /// inverse of drvsHired, reset by FillArrays and refilled by GetPPrefs.
    /// </summary>
    public int[] drvsTrucks;
    [HideInInspector]
    public int drvSelected;
	/// <summary>
	/// Driver index of the truck last shown by SetMainPic, or -1; also the suffix of the per-driver
	/// PlayerPrefs keys used by the job methods.
	/// </summary>
	public int drvCurrent ; //selPN
	public string drvStatus; //->notHired //->noJob //->driving //->refueling //->sleeping //->jobDone
    /// <summary>
    /// Start and end of the running job countdown; the start is persisted as "initJobTime"+driver.
    /// </summary>
    public DateTime drvsInitJobTime;
    public DateTime drvsLimitJobTime;
    /// <summary>
    /// Remaining job time, recomputed every fixed update in StartChrono; it goes negative once the
    /// limit passes.
    /// </summary>
    public TimeSpan drvsLapsoTimeJob;
    /// <summary>
    /// Keeps the StartChrono loop running; StopChrono clears it.
    /// </summary>
    public bool timerOnJob;
    /// <summary>
    /// Job figures recomputed by CheckDriverStatus from saved earnings; drvReward ends up as the
    /// earnings left after the driver's salary.
    /// </summary>
    public int drvReward;
    public int drvPriceXKm;
    public int kms;
    public int jobTotalIncome;
    public int salary;
    public int fuelCost;
    public int finalTotalIncome;
    public int consume;
    /// <summary>
    /// Job duration in minutes per driver, loaded by truncating the saved float "jobTime"+i.
    /// </summary>
    public int[] minutosEsperaJob;

    /// <summary>
    /// Remaining time as "mm:ss", emptied by StopChrono.
    /// </summary>
    public string jobTimeDisplay;

    //CoreMenu/MainMenu/DriversJobs
    [HideInInspector]
    public GameObject buttonHireDrv;

    //CoreMenu/MainMenu/DriversJobs/DriverButton
    [HideInInspector]
    public UISprite driverButton;

    //CoreMenu/FireDriverMenu
    [HideInInspector]
    public UISprite fireDrvSprite;
    [HideInInspector]
    public UILabel labelFireDrvName;
    [HideInInspector]
    public UILabel labelFireDrvRating;
    [HideInInspector]
    public UILabel labelFireDrvWage;
    [HideInInspector]
    public UISprite fireDrvLicenseSprite;

    //CoreMenu/MainMenu/DriversJobs/DriverState
    [HideInInspector]
    public LabelTraductorMenu drvStatusLabelTrad;

    //CoreMenu/MainMenu/DriversJobs/WorkDone
    [HideInInspector]
    public GameObject buttonGetPaid;

    //CoreMenu/Sounds/AutoChargeSFX
    [HideInInspector]
    public AudioSource autoChargeSound;

    //CoreMenu/MainMenu/DriversJobs
    [HideInInspector]
    public UISlider drvStatusSlider;

    //CoreMenu/MainMenu/DriversJobs/WorkDone
    [HideInInspector]
    public UILabel labelWorkDone;
    [HideInInspector]
    public UILabel labelDriverIncome;
    [HideInInspector]
    public UILabel labelFuelPurchased;
    [HideInInspector]
    public UILabel labelCompletedJobTotal;
    [HideInInspector]
    public TweenColor labelTotalColor;

    //---STATUS----
    //status=0 -> noJob
    //status=1 -> driving
    //status=2 -> refueling
    //status=3 -> sleeping
    //status=4 -> jobDone
    //sin status -> notHired

    public virtual void Main() {
        // Every other method uses these cached references; Start reads truckSelection.trucks and
        // calls DisableButtonHire, so this must run before Start. GameObject.Find returns null for
        // a name it cannot find, and the chained GetComponent call then throws.
        truckSelection = (TruckSelection) GetComponent(typeof(TruckSelection));
        menuManager = (MenuManager) GetComponent(typeof(MenuManager));
        buttonHireDrv = GameObject.Find("ButtonHireDrv");
        driverButton = (UISprite) GameObject.Find("DriverButton").GetComponent(typeof(UISprite));
        fireDrvSprite = (UISprite) GameObject.Find("FireDrvSprite").GetComponent(typeof(UISprite));
        labelFireDrvName = (UILabel) GameObject.Find("LabelFireDrvName").GetComponent(typeof(UILabel));
        labelFireDrvRating = (UILabel) GameObject.Find("LabelFireDrvRating").GetComponent(typeof(UILabel));
        labelFireDrvWage = (UILabel) GameObject.Find("LabelFireDrvWage").GetComponent(typeof(UILabel));
        fireDrvLicenseSprite = (UISprite) GameObject.Find("FireDrvLicenseSprite").GetComponent(typeof(UISprite));
        drvStatusLabelTrad = (LabelTraductorMenu) GameObject.Find("DrvStatusLabel").GetComponent(typeof(LabelTraductorMenu));
        buttonGetPaid = GameObject.Find("ButtonGetPaid");
        autoChargeSound = (AudioSource) GameObject.Find("AutoCharge").GetComponent(typeof(AudioSource));
        drvStatusSlider = (UISlider) GameObject.Find("DrvStatus").GetComponent(typeof(UISlider));
        labelWorkDone = (UILabel) GameObject.Find("LabelWorkDoneNumber").GetComponent(typeof(UILabel));
        labelDriverIncome = (UILabel) GameObject.Find("LabelDriverIncomeNumber").GetComponent(typeof(UILabel));
        labelFuelPurchased = (UILabel) GameObject.Find("LabelFuelPurchasedNumber").GetComponent(typeof(UILabel));
        labelCompletedJobTotal = (UILabel) GameObject.Find("LabelCompletedJobTotalNumber").GetComponent(typeof(UILabel));
        // Same object as labelCompletedJobTotal; its color tween plays forward for a negative
        // total and in reverse otherwise.
        labelTotalColor = (TweenColor) GameObject.Find("LabelCompletedJobTotalNumber").GetComponent(typeof(TweenColor));
    }

    public virtual void Start() {

        // These per-driver arrays are reallocated here, discarding inspector values, while
        // drvsGroups, drvRating and drvWage keep theirs and must be at least drvsNames.Length
        // long. drvsTrucks is sized by truck count instead.
        drvsHired = new int[drvsNames.Length];
        drvsSpriteName = new string[drvsNames.Length];
        drvSelection = new UISprite[drvsNames.Length];
        drvsLicenses = new string[drvsNames.Length];
        drvsTrucks = new int[truckSelection.trucks.Length];
        minutosEsperaJob = new int[drvsNames.Length];

        // The groups are shuffled before FillArrays looks up drvSelection by drvsGroups, so
        // drvSelection[i] and the UI group later filled for driver i match.
        RandomizeBuiltinArray(drvsGroups);

        // Order matters: FillArrays resets drvsTrucks to -1 and GetPPrefs then writes the saved
        // assignments over it; swapping the two calls would wipe every saved hire.
        FillArrays();
        GetPPrefs();

        // SetGroups waits two frames before touching the group widgets, while the calls after it
        // act at once.
        StartCoroutine(SetGroups());
        DisableSelections();
        DisableButtonHire();
    }

    public virtual void FillArrays() {

        //sprites (chofer)
        int i = 0;
        // Iterates drvsSpriteName only for its length, which equals drvsNames.Length after Start;
        // each slot is written by index.
        foreach (string dp in drvsSpriteName) {
            drvsSpriteName[i] = "Driver" + i;
            // Uses the already shuffled suffix, so driver i gets the highlight sprite on
            // "DrvSelection"+drvsGroups[i].
            drvSelection[i] = (UISprite) GameObject.Find("DrvSelection" + drvsGroups[i]).GetComponent(typeof(UISprite));
            i++;
        }

        //no trucks
        for (int t = 0; t < drvsTrucks.Length; t++) {
            // -1 marks a truck with no driver; SetMainPic tests drvsTrucks[truck] > -1.
            drvsTrucks[t] = -1;
        }
    }

    public virtual void GetPPrefs() {

        //Q contrados o no
        int i = 0;
        // Key "driver"+i stores the truck number of a hired driver; a missing key means not hired.
        // For example, "driver2" = 1 sets drvsHired[2] = 1 and drvsTrucks[1] = 2. The saved number
        // must be below the truck count or the drvsTrucks write throws; if two drivers saved the
        // same truck, the higher driver index stays.
        foreach (string dp in drvsNames) {
            if ( PlayerPrefs.HasKey("driver" + i) ) {
                drvsHired[i] = PlayerPrefs.GetInt("driver" + i);//inicializando con lo que tiene posición array pn
                // Hired drivers get the blocked overlay and flag on their UI group, applied at the
                // end of the frame by the coroutine.
                StartCoroutine(EnableBlocked(i));
                drvsTrucks[PlayerPrefs.GetInt("driver" + i)] = i; //asignación del array drvs al array trks según el nro...
                // The cast drops fractional minutes, so 12.9 becomes 12.
                minutosEsperaJob[i] = (int) PlayerPrefs.GetFloat("jobTime" + i);//minutos actualizados
            } else {
                drvsHired[i] = -1;//no contratado
                StartCoroutine(DisableBlocked(i));
            }
            i++;
        }
    }

    //-------------------------------------------------
    // Aleatorización vectores objetos locales grupos
    //-------------------------------------------------

    //A) DRIVERS GROUPS - Aleatorización vector grupos drivers 
    public static void RandomizeBuiltinArray(System.Object[] arr) {
        // Fisher–Yates shuffle in place: the int Random.Range excludes its upper bound, so t + 1
        // lets r equal t and an element can stay put. For 3 elements, t = 2 swaps with one of
        // 0..2, then t = 1 swaps with 0..1. Arrays of length 0 or 1 are left unchanged. A string[]
        // is accepted through array covariance.
        for ( int t = arr.Length - 1; t > 0; t-- ) {
            int r = UnityEngine.Random.Range(0, t + 1);
            var tmp = arr[t];
            arr[t] = arr[r];
            arr[r] = tmp;
        }
    }

    //B) DRIVERS GROUPS - Seteando la info de cada driver en su grupo de la UI
    public virtual System.Collections.IEnumerator SetGroups() {
        yield return new WaitForEndOfFrame(); //asegura que el Awake haya pasado y que la UI persista
        yield return new WaitForEndOfFrame(); //asegura que el Awake haya pasado y que la UI persista
        int number = 0;
        // For each driver, fills its group's widgets by name suffix and tells the group's
        // ButtonDrvSelection which driver index it shows; rating and wage labels start with the
        // translated text read from the same object.
        foreach (string dp in drvsNames) {
            ( (UISprite) GameObject.Find("DrvSprite" + drvsGroups[number]).GetComponent(typeof(UISprite)) ).spriteName = drvsSpriteName[number];

            ( (UILabel) GameObject.Find("LabelDrvName" + drvsGroups[number]).GetComponent(typeof(UILabel)) ).text = drvsNames[number];

            ((UILabel)GameObject.Find("LabelDrvRating" + drvsGroups[number]).GetComponent(typeof(UILabel) )).text = ( (LabelTraductorMenu) GameObject.Find("LabelDrvRating" + drvsGroups[number]).GetComponent(typeof(LabelTraductorMenu) )).traducedText + " " + drvRating[number];

            ((UILabel)GameObject.Find("LabelDrvWage" + drvsGroups[number]).GetComponent(typeof(UILabel) )).text = ( (LabelTraductorMenu) GameObject.Find("LabelDrvWage" + drvsGroups[number]).GetComponent(typeof(LabelTraductorMenu) )).traducedText + " $" + drvWage[number] + " / km";

            ( (ButtonDrvSelection) GameObject.Find("DrvGroup" + drvsGroups[number]).GetComponent(typeof(ButtonDrvSelection) ) ).drvNro = number;

            // Example: rating 0.6 fails the first two tests and is below 0.75, so license c. Each
            // drvsLicenses entry stays null until this loop reaches it.
            if ( drvRating[number] < 0.25f ) {
                ((UISprite)GameObject.Find("DrvLicenseSprite" + drvsGroups[number]).GetComponent(typeof(UISprite) )).spriteName = "licenseA";
                drvsLicenses[number] = "a";
            } else if ( drvRating[number] < 0.5f ) {
                ((UISprite)GameObject.Find("DrvLicenseSprite" + drvsGroups[number]).GetComponent(typeof(UISprite) )).spriteName = "licenseBB";
                drvsLicenses[number] = "b";
            } else if ( drvRating[number] < 0.75f ) {
                ((UISprite)GameObject.Find("DrvLicenseSprite" + drvsGroups[number]).GetComponent(typeof(UISprite) )).spriteName = "licenseC";
                drvsLicenses[number] = "c";
            } else {
                ((UISprite)GameObject.Find("DrvLicenseSprite" + drvsGroups[number]).GetComponent(typeof(UISprite) )).spriteName = "licenseD";
                drvsLicenses[number] = "d";
            }

            number++;
        }
    }

    public virtual void DisableSelections() {

        // Turns off every driver's highlight sprite found in FillArrays, so no driver starts
        // selected.
        foreach (UISprite drvsselection in drvSelection) {
            drvsselection.enabled = false;
        }
    }

    public virtual System.Collections.IEnumerator EnableBlocked(int number) {
        // Waits until the end of the frame, then marks the driver's group as blocked both on
        // screen and in its ButtonDrvSelection flag.
        yield return new WaitForEndOfFrame();
        ( (UISprite) GameObject.Find("DrvBlocked" + drvsGroups[number]).GetComponent(typeof(UISprite)) ).enabled = true;
        ( (ButtonDrvSelection) GameObject.Find("DrvGroup" + drvsGroups[number]).GetComponent(typeof(ButtonDrvSelection)) ).isBlocked = true;
    }

    public virtual System.Collections.IEnumerator DisableBlocked(int number) {
        // Inverse of EnableBlocked, used for drivers without a saved truck.
        yield return new WaitForEndOfFrame();
        ( (UISprite) GameObject.Find("DrvBlocked" + drvsGroups[number]).GetComponent(typeof(UISprite)) ).enabled = false;
        ( (ButtonDrvSelection) GameObject.Find("DrvGroup" + drvsGroups[number]).GetComponent(typeof(ButtonDrvSelection)) ).isBlocked = false;
    }

    //C) BUTTON HIRE DRIVERS? 
    public virtual void EnableButtonHire() {
        ( (BoxCollider) buttonHireDrv.GetComponent(typeof(BoxCollider)) ).enabled = true;
        ( (UISprite) buttonHireDrv.GetComponentInChildren(typeof(UISprite)) ).enabled = true;
        ( (UILabel) buttonHireDrv.GetComponentInChildren(typeof(UILabel)) ).enabled = true;
    }
    /// <summary>
    /// Disables the collider and the first UISprite and UILabel found on the button or its
    /// children; EnableButtonHire turns the same three back on and leaves the object active.
    /// </summary>
    public virtual void DisableButtonHire() {
        ( (BoxCollider) buttonHireDrv.GetComponent(typeof(BoxCollider)) ).enabled = false;
        ( (UISprite) buttonHireDrv.GetComponentInChildren(typeof(UISprite)) ).enabled = false;
        ( (UILabel) buttonHireDrv.GetComponentInChildren(typeof(UILabel)) ).enabled = false;
    }

    //-------------------------------------------------
    // Driver view & status
    //-------------------------------------------------
    //A)
    //0) Método que recibe truckNro (truckSelection.currentTruck)
    //1) drvCurrent = drvsTrucks (index = truckNro)
    //2) Llamado al método CheckDriverStatus (por si cambia el estado del chofer) 
    public virtual void SetMainPic(int truckNro) {

        // Example: drvsTrucks[2] = 5 shows driver 5's sprite, name, rating, wage and license on
        // the main button and the fire-driver panel.
        if ( drvsTrucks[truckNro] > -1 ) { //con éste nro decido si el camión tiene chofer

            drvCurrent = drvsTrucks[truckNro];      

            driverButton.spriteName = drvsSpriteName[drvsTrucks[truckNro]];
            //carga de la info del chofer (en sidebar contrataciones choferes)
            fireDrvSprite.spriteName = drvsSpriteName[drvsTrucks[truckNro]];
            labelFireDrvName.text = drvsNames[drvsTrucks[truckNro]];
            labelFireDrvRating.text = ( (LabelTraductorMenu) GameObject.Find("LabelFireDrvRating").GetComponent(typeof(LabelTraductorMenu) )).traducedText + " " + drvRating[drvsTrucks[truckNro]];
            labelFireDrvWage.text = ( (LabelTraductorMenu) GameObject.Find("LabelFireDrvWage").GetComponent(typeof(LabelTraductorMenu) )).traducedText + " $" + drvWage[drvsTrucks[truckNro]] + " / km";

            // Same thresholds as SetGroups, but the result goes to menuManager.license for the
            // truck being driven.
            if ( drvRating[drvsTrucks[truckNro]] < 0.25f ) {
                fireDrvLicenseSprite.spriteName = "licenseA";
                menuManager.license = "a";
            } else if ( drvRating[drvsTrucks[truckNro]] < 0.5f ) {
                fireDrvLicenseSprite.spriteName = "licenseBB";
                menuManager.license = "b";
            } else if ( drvRating[drvsTrucks[truckNro]] < 0.75f ) {
                fireDrvLicenseSprite.spriteName = "licenseC";
                menuManager.license = "c";
            } else {
                fireDrvLicenseSprite.spriteName = "licenseD";
                menuManager.license = "d";
            }

        } else {//no hay chofer
            // With no driver, drvCurrent becomes -1, both portraits show the generic sprite and
            // the license falls back to the player's own.
            drvCurrent = -1;
            driverButton.spriteName = "driver";
            fireDrvSprite.spriteName = "driver";
            menuManager.license = menuManager.playerLicense;
        }

        // Runs in both branches so the status panel always follows the truck just shown.
        CheckDriverStatus(truckNro);
    }

    //B)
    //chequear estado del chofer (status)
    //en función de estado de job-chofer (mostrar lo que corresponde en real-time)
    public virtual void CheckDriverStatus(int truckNro) {

        // Status is saved per driver under "drv"+driverIndex+"status", reached through the truck;
        // a missing key counts as not hired. Each branch sets drvStatus, recomputes the money
        // fields and, only when truckSelection.isBuyed, picks the label text whose index equals
        // the status, with 5 for not hired.
        if ( PlayerPrefs.HasKey("drv" + drvsTrucks[truckNro] + "status") ) {

            if ( PlayerPrefs.GetInt("drv" + drvsTrucks[truckNro] + "status") == 0 ) {
                drvStatus = "noJob";
                drvReward = 0;
                drvPriceXKm = 0;
                kms = 0;
                consume = 0;
                salary = 0;
                jobTotalIncome = 0;
                labelWorkDone.text = "$ " + jobTotalIncome;
                labelDriverIncome.text = "$ -" + salary;
                // Fuel paid by Refueling is kept even with no job, so the total can go negative:
                // fuelCost 120 gives finalTotalIncome -120 and the red tween plays forward.
                if ( PlayerPrefs.HasKey("fuelCost" + drvCurrent) ) {
                    fuelCost = PlayerPrefs.GetInt("fuelCost" + drvCurrent);
                    labelFuelPurchased.text = "$ -" + fuelCost;
                } else {
                    fuelCost = 0;
                    labelFuelPurchased.text = "$ -0";
                }
                finalTotalIncome = jobTotalIncome - salary - fuelCost;
                if ( finalTotalIncome < 0 ) {
                    labelTotalColor.PlayForward();
                } else {
                    labelTotalColor.PlayReverse();
                }
                labelCompletedJobTotal.text = "$ " + finalTotalIncome;
                buttonGetPaid.SetActive(false);
                // Ends any running countdown loop at its next iteration.
                StopChrono();

                if ( truckSelection.isBuyed )
                    drvStatusLabelTrad.SelectText(0);

            } else if ( PlayerPrefs.GetInt("drv" + drvsTrucks[truckNro] + "status") == 1 ) {
                drvStatus = "driving";

                // Saved earnings divided by the price per km gives the job distance through
                // integer division; a saved price of 0 throws DivideByZeroException. Example:
                // earnings 1000 at price 4 gives kms 250.
                drvReward = PlayerPrefs.GetInt("earnings" + drvCurrent);
                drvPriceXKm = PlayerPrefs.GetInt("priceXKm" + drvCurrent);
                kms = drvReward / drvPriceXKm;
                // Fuel the job needs is liters per km times kms, truncated: 0.3 × 250 = 75.
                // StartChrono compares this with the fuel in the tank.
                consume = (int) ( PlayerPrefs.GetFloat ("ltsXKm" + drvCurrent ) * kms );

                // The salary is split off the earnings: with wage 0.5, drvReward = 1000 - 125 =
                // 875 and salary = 125, so jobTotalIncome is back to 1000. When kms × wage has a
                // fraction, both casts truncate: 75.6 gives 924 + 75 = 999.
                drvReward = (int) ( drvReward - kms * drvWage[drvCurrent] );
                salary = (int) ( kms * drvWage[drvCurrent] );
                jobTotalIncome = salary + drvReward;
                labelWorkDone.text = "$ " + jobTotalIncome;
                labelDriverIncome.text = "$ -" + salary;
                if ( PlayerPrefs.HasKey("fuelCost" + drvCurrent) ) {
                    fuelCost = PlayerPrefs.GetInt("fuelCost" + drvCurrent);
                    labelFuelPurchased.text = "$ -" + fuelCost;
                } else {
                    fuelCost = 0;
                    labelFuelPurchased.text = "$ -0";
                }
                // Net result after salary and fuel: 1000 - 125 - 300 = 575 with fuelCost 300.
                finalTotalIncome = jobTotalIncome - salary - fuelCost;
                if ( finalTotalIncome < 0 ) {
                    labelTotalColor.PlayForward();
                } else {
                    labelTotalColor.PlayReverse();
                }
                labelCompletedJobTotal.text = "$ " + finalTotalIncome;
                buttonGetPaid.SetActive(false);
                // Restarting rather than starting keeps a single countdown loop through repeated
                // refreshes.
                RestartChrono();
                if ( truckSelection.isBuyed )
                    drvStatusLabelTrad.SelectText(1);

            } else if ( PlayerPrefs.GetInt("drv" + drvsTrucks[truckNro] + "status") == 2 ) {
                drvStatus = "refueling";

                drvReward = PlayerPrefs.GetInt("earnings" + drvCurrent);
                drvPriceXKm = PlayerPrefs.GetInt("priceXKm" + drvCurrent);
                kms = drvReward / drvPriceXKm;
                consume = (int) ( PlayerPrefs.GetFloat ( "ltsXKm" + drvCurrent ) * kms );

                drvReward = (int) ( drvReward - kms * drvWage[drvCurrent] );
                salary = (int) ( kms * drvWage[drvCurrent] );
                jobTotalIncome = salary + drvReward;
                labelWorkDone.text = "$ " + jobTotalIncome;
                labelDriverIncome.text = "$ -" + salary;
                if ( PlayerPrefs.HasKey("fuelCost" + drvCurrent) ) {
                    fuelCost = PlayerPrefs.GetInt("fuelCost" + drvCurrent);
                    labelFuelPurchased.text = "$ -" + fuelCost;
                } else {
                    fuelCost = 0;
                    labelFuelPurchased.text = "$ -0";
                }
                finalTotalIncome = jobTotalIncome - salary - fuelCost;
                if ( finalTotalIncome < 0 ) {
                    labelTotalColor.PlayForward();
                } else {
                    labelTotalColor.PlayReverse();
                }
                labelCompletedJobTotal.text = "$ " + finalTotalIncome;
                buttonGetPaid.SetActive(false);
                // Refueling calls SetMainPic while status is 2, which lands here and restarts the
                // countdown.
                RestartChrono();
                if ( truckSelection.isBuyed )
                    drvStatusLabelTrad.SelectText(2);

            } else if ( PlayerPrefs.GetInt("drv" + drvsTrucks[truckNro] + "status") == 3 ) {
                drvStatus = "sleeping";

                drvReward = PlayerPrefs.GetInt("earnings" + drvCurrent);
                drvPriceXKm = PlayerPrefs.GetInt("priceXKm" + drvCurrent);
                kms = drvReward / drvPriceXKm;
                consume = (int) ( PlayerPrefs.GetFloat ( "ltsXKm" + drvCurrent ) * kms );

                drvReward = (int) ( drvReward - kms * drvWage[drvCurrent] );
                salary = (int) ( kms * drvWage[drvCurrent] );
                jobTotalIncome = salary + drvReward;
                labelWorkDone.text = "$ " + jobTotalIncome;
                labelDriverIncome.text = "$ -" + salary;
                if ( PlayerPrefs.HasKey("fuelCost" + drvCurrent) ) {
                    fuelCost = PlayerPrefs.GetInt("fuelCost" + drvCurrent);
                    labelFuelPurchased.text = "$ -" + fuelCost;
                } else {
                    fuelCost = 0;
                    labelFuelPurchased.text = "$ -0";
                }
                finalTotalIncome = jobTotalIncome - salary - fuelCost;
                if ( finalTotalIncome < 0 ) {
                    labelTotalColor.PlayForward();
                } else {
                    labelTotalColor.PlayReverse();
                }
                labelCompletedJobTotal.text = "$ " + finalTotalIncome;
                buttonGetPaid.SetActive(false);
                RestartChrono();
                if ( truckSelection.isBuyed )
                    drvStatusLabelTrad.SelectText(3);

            } else if ( PlayerPrefs.GetInt("drv" + drvsTrucks[truckNro] + "status") == 4 ) {
                drvStatus = "jobDone";

                drvReward = PlayerPrefs.GetInt("earnings" + drvCurrent);
                drvPriceXKm = PlayerPrefs.GetInt("priceXKm" + drvCurrent);
                kms = drvReward / drvPriceXKm;
                consume = (int) ( PlayerPrefs.GetFloat("ltsXKm" + drvCurrent) * kms );

                drvReward = (int) ( drvReward - kms * drvWage[drvCurrent] );
                salary = (int) ( kms * drvWage[drvCurrent] );
                jobTotalIncome = salary + drvReward;
                labelWorkDone.text = "$ " + jobTotalIncome;
                labelDriverIncome.text = "$ -" + salary;
                if ( PlayerPrefs.HasKey("fuelCost" + drvCurrent) ) {
                    fuelCost = PlayerPrefs.GetInt("fuelCost" + drvCurrent);
                    labelFuelPurchased.text = "$ -" + fuelCost;
                } else {
                    fuelCost = 0;
                    labelFuelPurchased.text = "$ -0";
                }
                finalTotalIncome = jobTotalIncome - salary - fuelCost;
                if ( finalTotalIncome < 0 ) {
                    labelTotalColor.PlayForward();
                } else {
                    labelTotalColor.PlayReverse();
                }
                labelCompletedJobTotal.text = "$ " + finalTotalIncome;
                // WorkDone saves status 4 again, stops the countdown and shows the get-paid
                // button.
                StartCoroutine(WorkDone());
                if ( truckSelection.isBuyed )
                    drvStatusLabelTrad.SelectText(4);

            }
        } else { //nojob - notHired
            // No saved status for this driver: all job figures are zeroed, and the countdown and
            // the get-paid button are turned off.
            drvStatus = "notHired";
            drvReward = 0;
            drvPriceXKm = 0;
            kms = 0;
            consume = 0;
            salary = 0;
            fuelCost = 0;
            jobTotalIncome = 0;
            finalTotalIncome = 0;
            labelTotalColor.PlayReverse();
            buttonGetPaid.SetActive(false);
            StopChrono();
            if ( truckSelection.isBuyed )
                drvStatusLabelTrad.SelectText(5);
        }
    }

    //method chrono ON
    public virtual System.Collections.IEnumerator StartChrono() {

        print("StartCHorono");

        //inicializa la hora de inicio de tiempo estimado del viaje en el job, sólo una vez
        if ( !PlayerPrefs.HasKey("initJobTime" + drvCurrent) ) {
            // The start time is saved only on the first run for this driver, as DateTime.ToBinary
            // text, so a restarted countdown keeps counting from the original start.
            drvsInitJobTime = DateTime.Now;
            drvsLimitJobTime = drvsInitJobTime.Add(new TimeSpan(0, minutosEsperaJob[drvCurrent], 0));
            PlayerPrefs.SetString("initJobTime" + drvCurrent, drvsInitJobTime.ToBinary().ToString());
            PlayerPrefs.Save();
        }

        //se recupera la hora de inicio guardada
        long tempTime = new long();
        // Every run reads the saved start back, so the limit is always start plus minutosEsperaJob
        // minutes; a start of 10:00 with 15 minutes gives a 10:15 limit.
        tempTime = Convert.ToInt64(PlayerPrefs.GetString("initJobTime" + drvCurrent));

        drvsInitJobTime = DateTime.FromBinary(tempTime);
        drvsLimitJobTime = drvsInitJobTime.Add(new TimeSpan(0, minutosEsperaJob[drvCurrent], 0));

        timerOnJob = true;

        // Refueling runs as its own coroutine, so it keeps going even if this loop is stopped or
        // restarted.
        if (consume + 50 > menuManager.fuelCurrent) {    //si el combustible no alcanza para el consumo más 50, carga combustible
            StartCoroutine(Refueling());
        }

        while ( timerOnJob ) {

            // Measured against the clock on each pass, so time elapsed while the loop was not
            // running still counts; if the limit has already passed, the first pass ends the job.
            drvsLapsoTimeJob = drvsLimitJobTime - DateTime.Now;
            // Minutes is only the minutes component, so 1 h 5 min left shows as 05:xx.
            jobTimeDisplay = string.Format("{0:00}:{1:00}", drvsLapsoTimeJob.Minutes, drvsLapsoTimeJob.Seconds);
            // InverseLerp from the full duration down to 0: with a 10-minute job and 150 s left,
            // (150 - 600) / (0 - 600) = 0.75. It clamps to 0 at the start and 1 once time is up.
            drvStatusSlider.value = Mathf.InverseLerp( minutosEsperaJob[drvCurrent] * 60, 0,(float)drvsLapsoTimeJob.TotalSeconds); 
            
            if ( drvsLapsoTimeJob.TotalSeconds <= 0 ) { //si el tiempo es menor o igual a 0
                // WorkDone runs right away up to its first yield and calls StopChrono, so
                // timerOnJob is already false when this loop next checks.
                StartCoroutine(WorkDone());
            }

            // One iteration per FixedUpdate step.
            yield return new WaitForFixedUpdate();

        }

        // Reached once StopChrono or WorkDone has cleared timerOnJob.
        drvStatusSlider.value = 0;
    }

    //method chrono OFF
    public virtual void StopChrono() {
        // Only clears the flag; the StartChrono loop exits at its next check after yielding.
        timerOnJob = false;
        jobTimeDisplay = string.Empty;
    }

    private void RestartChrono() {
        // StopCoroutine by name stops only coroutines started by that name, so StartChrono has to
        // be started with the string overload, as here, for this call to stop it.
        StopCoroutine("StartChrono");
        StartCoroutine("StartChrono");
    }

    //Done: termina el job y habilita el cobro del viaje
    public virtual System.Collections.IEnumerator WorkDone() {

        // Status 4 is saved for drvCurrent, so the driver last shown by SetMainPic is the one
        // marked done.
        StopChrono();

        autoChargeSound.Play();

        drvStatus = "jobDone";
        PlayerPrefs.SetInt("drv" + drvCurrent + "status", 4);
        PlayerPrefs.Save();
        buttonGetPaid.SetActive(true);

        yield return new WaitForEndOfFrame();
        // The label update waits for the end of the frame, after the get-paid button is active.
        drvStatusLabelTrad.SelectText(4);
    }

    //7) Controles de refueling
    public virtual System.Collections.IEnumerator Refueling() {
        int cost = new int();
        //el chofer paga la compra de combustible
        cost = (int) ( ( menuManager.fuelTankCurrent - menuManager.fuelCurrent ) * menuManager.fuelCost );
        fuelCost = cost;

        //refueling = tanque lleno
        menuManager.fuelCurrent = PlayerPrefs.GetFloat("fuel" + truckSelection.currentTruck);
        // The tank is set full and saved per truck, the status is saved as 2, and the cost is
        // stored under "fuelCost"+drvCurrent so CheckDriverStatus deducts it.
        menuManager.fuelCurrent = menuManager.fuelTankCurrent;
        PlayerPrefs.SetInt ( "drv" + drvCurrent + "status", 2 ); //...status = 2 "refueling"...
        PlayerPrefs.SetInt ( "fuelCost" + drvCurrent, cost ); //paga el driver
        PlayerPrefs.SetFloat ( "fuel" + truckSelection.currentTruck, menuManager.fuelCurrent ); //tank position full

        PlayerPrefs.Save();

        yield return new WaitForEndOfFrame();
        // After one frame, SetMainPic shows the refueling status; the status is then saved back to
        // 1 and shown as driving after 20 seconds, followed by a menu data refresh.
        SetMainPic(truckSelection.currentTruck);//carga de estado del camión y el chofer
        PlayerPrefs.SetInt ( "drv" + drvCurrent + "status", 1 ); //...status = 1 "driving"...
        PlayerPrefs.Save();
        yield return new WaitForSeconds(20);
        print ( "20 segundos" );
        SetMainPic(truckSelection.currentTruck);//vuelve a refrescar la actualización del chofer
        menuManager.RefreshData();
    }
}
