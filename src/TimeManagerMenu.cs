/*
 * Counts down per-truck refill waits for fuel and health in the menu, resumes them from start
 * times stored in PlayerPrefs, and refills the truck when a wait ends. Start saves the base wait
 * minutes, halves them when an ad speed-up key exists, then launches GetData, which rebuilds the
 * limit times for the current truck. FixedUpdate compares those limits with the clock each physics
 * step, updating labels and, on expiry, writing refilled values back and restoring the base wait
 * from PlayerPrefs. The rewarded-ad callbacks show or hide the speed-up buttons, and the
 * WatchedAdSpeedUp coroutines store an ad flag and rerun Start so the halved wait applies.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class TimeManagerMenu : MonoBehaviour
{
    // TIEMPO
    DateTime initTimeFuel; 
    /// <summary>
    /// Start moments come from PlayerPrefs; each limit moment is its start plus the current wait
    /// minutes, computed in GetData.
    /// </summary>
    DateTime initTimeHealth; 
    DateTime limitTimeFuel;  
    DateTime limitTimeHealth; 

    // LABELS
    UILabel labelHealthTime;
    UILabel labelFuelTime;

    [HideInInspector]
    public AudioSource autoChargeSound;
    TruckSelection truckSelection;
    MenuManager menuManager;
    PanelsManager panelsManager;

    /// <summary>
    /// Remaining time, limit minus now; it reaches zero or goes negative once the limit has passed.
    /// </summary>
    public TimeSpan lapsoDeTiempoFuel;
    public TimeSpan lapsoDeTiempoHealth;

    //BOOLEANOS
    public bool timerOnFuel;
    public bool timerOnHealth;

    /// <summary>
    /// Wait lengths in minutes; Start saves them to PlayerPrefs only while no ad was watched, so
    /// the saved value stays the unhalved wait that the end-of-wait branches read back.
    /// </summary>
    public int minutosEsperaFuel;
    public int minutosEsperaHealth;

    /// <summary>
    /// The watched flags mark a wait that is already halved, which keeps its speed-up button hidden
    /// and stops Start halving it again.
    /// </summary>
    public bool adsReady;
    public bool adsFuelWatched;
    public bool adsHealthWatched;

    UISprite buttonSpeedFuel;
    BoxCollider speedFuelCollider;

    UISprite buttonSpeedHealth;
    BoxCollider speedHealthCollider;

    public virtual void Start()
    {
        // When WatchedAdSpeedUpFuel reruns Start the flag is still false, so the full wait is
        // saved first and only the in-memory copy is halved below; a later rerun with the flag set
        // leaves the saved full value untouched.
        if (!adsFuelWatched)
            PlayerPrefs.SetInt("minutosEsperaFuel", minutosEsperaFuel);
        if (!adsHealthWatched)
            PlayerPrefs.SetInt("minutosEsperaHealth", minutosEsperaHealth);
        PlayerPrefs.Save();

        if (PlayerPrefs.HasKey("WatchedAdSpeedUpFuel") && !adsFuelWatched)
        {
            // An ad halves the wait through integer division, so 15 minutes becomes 7. A wait
            // already halved is not halved again.
            minutosEsperaFuel = minutosEsperaFuel / 2;
            adsFuelWatched = true;
        }
        if (PlayerPrefs.HasKey("WatchedAdSpeedUpHealth") && !adsHealthWatched)
        {
            minutosEsperaHealth = minutosEsperaHealth / 2;
            adsHealthWatched = true;
        }
        // GetData runs as a coroutine, so the timers stay off until its waits finish.
        StartCoroutine_Auto(GetData());
    }

    /// <summary>
    /// Both timers are switched off and the buttons and labels cleared first, so a rerun never
    /// shows stale values; the keys are read only after the end of the frame and a further half
    /// second.
    /// </summary>
    public virtual IEnumerator GetData()
    {
        timerOnFuel = false;
        timerOnHealth = false;

        yield return new WaitForEndOfFrame();

        CloseButtonFuel();
        CloseButtonHealth();
        labelFuelTime.text = string.Empty;
        labelHealthTime.text = string.Empty;

        yield return new WaitForSeconds(0.5f);

        //FUEL
        if (PlayerPrefs.HasKey("initTimeFuel" + truckSelection.currentTruck)) //COMPRUEBO SI ESTA EN CONTADOR
        {
            timerOnFuel = true;

            long tempFuel = Convert.ToInt64(PlayerPrefs.GetString("initTimeFuel" + truckSelection.currentTruck));
            // The key is per truck and holds a DateTime binary form as a decimal string. For
            // example, a start of 10:00 with a 15-minute wait gives a limit of 10:15, or 10:07
            // once the wait is halved to 7.
            initTimeFuel = DateTime.FromBinary(tempFuel);

            //CALCULO HORA EN LA QUE COMPLETA TANQUE	
            limitTimeFuel = initTimeFuel.Add(new TimeSpan(0, minutosEsperaFuel, 0));

            // The speed-up button appears only when an ad is available and this wait has not been
            // halved yet.
            if (adsReady && !adsFuelWatched)
                OpenButtonFuel();
        }

        //HEALTH
        if (PlayerPrefs.HasKey("initTimeHealth" + truckSelection.currentTruck)) //COMPRUEBO SI ESTA EN CONTADOR
        {
            timerOnHealth = true;

            long tempHealth = Convert.ToInt64(PlayerPrefs.GetString("initTimeHealth" + truckSelection.currentTruck));
            initTimeHealth = DateTime.FromBinary(tempHealth);

            limitTimeHealth = initTimeHealth.Add(new TimeSpan(0, minutosEsperaHealth, 0));

            if (adsReady && !adsHealthWatched)
                OpenButtonHealth();
        }
    }

    /// <summary>
    /// Each step shows the remaining Minutes and Seconds components, so 4 minutes 9 seconds left
    /// reads "04:09".
    /// </summary>
    public virtual void FixedUpdate()
    {
        //FUEL ______________________________
        if (timerOnFuel)
        {
            lapsoDeTiempoFuel = limitTimeFuel - DateTime.Now;
            labelFuelTime.text = string.Format("{0:00}:{1:00}", lapsoDeTiempoFuel.Minutes, lapsoDeTiempoFuel.Seconds);

            // On expiry the fuel is refilled to 350, copied to the selected value only when the
            // current truck is the selected one, and saved. The start key and ad flag are deleted,
            // so the next wait starts unhalved.
            if (lapsoDeTiempoFuel.TotalSeconds <= 0)
            {
                timerOnFuel = false;
                CloseButtonFuel();
                labelFuelTime.text = string.Empty;
                menuManager.fuelCurrent = 350;
                if (truckSelection.currentTruck == truckSelection.selectedTruck) menuManager.fuelSelected = menuManager.fuelCurrent;
                autoChargeSound.Play();

                PlayerPrefs.DeleteKey("initTimeFuel" + truckSelection.currentTruck);
                PlayerPrefs.DeleteKey("WatchedAdSpeedUpFuel");

                PlayerPrefs.SetString("SpawnPointTruck" + truckSelection.currentTruck, "fuel");
                PlayerPrefs.SetFloat("fuel" + truckSelection.currentTruck, menuManager.fuelCurrent);
                PlayerPrefs.Save();

                // Restores the unhalved wait that Start saved to PlayerPrefs.
                minutosEsperaFuel = PlayerPrefs.GetInt("minutosEsperaFuel");

                menuManager.RefreshData();
            }
        }

        //HEALTH ___________________________________________
        if (timerOnHealth)
        {
            lapsoDeTiempoHealth = limitTimeHealth - DateTime.Now;
            labelHealthTime.text = string.Format("{0:00}:{1:00}", lapsoDeTiempoHealth.Minutes, lapsoDeTiempoHealth.Seconds);

            // Mirrors the fuel branch, refilling health to 40, without changing the stored spawn
            // point.
            if (lapsoDeTiempoHealth.TotalSeconds <= 0)
            {
                timerOnHealth = false;
                CloseButtonHealth();
                labelHealthTime.text = string.Empty;
                menuManager.healthCurrent = 40;
                if (truckSelection.currentTruck == truckSelection.selectedTruck) menuManager.healthSelected = menuManager.healthCurrent;
                autoChargeSound.Play();

                PlayerPrefs.DeleteKey("initTimeHealth" + truckSelection.currentTruck);
                PlayerPrefs.DeleteKey("WatchedAdSpeedUpHealth");

                PlayerPrefs.SetInt("health" + truckSelection.currentTruck, menuManager.healthCurrent);
                PlayerPrefs.Save();

                minutosEsperaHealth = PlayerPrefs.GetInt("minutosEsperaHealth");
                menuManager.RefreshData();
            }
        }
    }

    /// <summary>
    /// Sprite and collider are toggled together, so the button is visible exactly when it can be
    /// clicked.
    /// </summary>
    public virtual void OpenButtonFuel()
    {
        buttonSpeedFuel.enabled = true;
        speedFuelCollider.enabled = true;
    }

    public virtual void CloseButtonFuel()
    {
        buttonSpeedFuel.enabled = false;
        speedFuelCollider.enabled = false;
    }

    public virtual void OpenButtonHealth()
    {
        buttonSpeedHealth.enabled = true;
        speedHealthCollider.enabled = true;
    }

    public virtual void CloseButtonHealth()
    {
        buttonSpeedHealth.enabled = false;
        speedHealthCollider.enabled = false;
    }

    /// <summary>
    /// Only running timers whose wait has not been halved get a button; RewardedAdsNotReady below
    /// hides both unconditionally.
    /// </summary>
    public virtual void RewardedAdsReady()
    {
        adsReady = true;
        if (timerOnFuel && !adsFuelWatched)
            OpenButtonFuel();

        if (timerOnHealth && !adsHealthWatched)
            OpenButtonHealth();
    }

    public virtual void RewardedAdsNotReady()
    {
        adsReady = false;
        CloseButtonFuel();
        CloseButtonHealth();
    }

    /// <summary>
    /// The flag is saved before Start runs so Start finds the key and halves the wait. GetData then
    /// recomputes the limit from the same stored start, which moves the end closer. The generic
    /// text panel stays up for 4.5 seconds before the menu panels reopen.
    /// </summary>
    public virtual IEnumerator WatchedAdSpeedUpFuel()
    {
        PlayerPrefs.SetInt("WatchedAdSpeedUpFuel", 1);
        PlayerPrefs.Save();
        panelsManager.ClosePanel("All", 0);
        panelsManager.ClosePanel("Trucks", 0);
        panelsManager.OpenPanel("PanelGenericText", 46, 4, 0);
        Start();
        yield return new WaitForSeconds(4.5f);
        panelsManager.OpenPanel("PanelMenu", 0, 0, 0);
        panelsManager.OpenPanel("PanelSelectTruck", 0, 0, 0);
        panelsManager.OpenPanel("Trucks", 0, 0, 0);
    }

    /// <summary>
    /// Same sequence as the fuel version, for the health wait and its own flag key.
    /// </summary>
    public virtual IEnumerator WatchedAdSpeedUpHealth()
    {
        PlayerPrefs.SetInt("WatchedAdSpeedUpHealth", 1);
        PlayerPrefs.Save();
        panelsManager.ClosePanel("All", 0);
        panelsManager.ClosePanel("Trucks", 0);
        panelsManager.OpenPanel("PanelGenericText", 46, 4, 0);
        Start();
        yield return new WaitForSeconds(4.5f);
        panelsManager.OpenPanel("PanelMenu", 0, 0, 0);
        panelsManager.OpenPanel("PanelSelectTruck", 0, 0, 0);
        panelsManager.OpenPanel("Trucks", 0, 0, 0);
    }

    /// <summary>
    /// Main runs after Awake and before Start, so these references are set before Start and GetData
    /// use them.
    /// </summary>
    public virtual void Main()
    {
        //LABELS
        labelHealthTime = (UILabel)GameObject.Find("LabelTimeHealth").GetComponent(typeof(UILabel));
        labelFuelTime = (UILabel)GameObject.Find("LabelTimeFuel").GetComponent(typeof(UILabel));

        //SOUND
        autoChargeSound = (AudioSource)GameObject.Find("AutoCharge").GetComponent(typeof(AudioSource));

        //SCRIPTS
        truckSelection = (TruckSelection)GetComponent(typeof(TruckSelection));
        menuManager = (MenuManager)GetComponent(typeof(MenuManager));
        panelsManager = (PanelsManager)GetComponent(typeof(PanelsManager));

        buttonSpeedFuel = (UISprite)GameObject.Find("ButtonSpeedFuel").GetComponent(typeof(UISprite));
        speedFuelCollider = (BoxCollider)GameObject.Find("ButtonSpeedFuel").GetComponent(typeof(BoxCollider));

        buttonSpeedHealth = (UISprite)GameObject.Find("ButtonSpeedHealth").GetComponent(typeof(UISprite));
        speedHealthCollider = (BoxCollider)GameObject.Find("ButtonSpeedHealth").GetComponent(typeof(BoxCollider));
    }
}
