/*
 * Handles a press on the truck button by buying, refusing, selecting or driving the truck
 * currently shown, depending on scene and truck state. OnPress starts the license check on the
 * shared truckSelection component, waits a frame, then branches on purchase state, license, house
 * space, an active mission and an assigned driver. Each refusal shows a timed generic text panel
 * and, in most cases, reopens the "Trucks" panel afterwards. Buying writes money and per-truck
 * keys to PlayerPrefs. Driving saves the truck index and loads "level1". Every manager reference
 * is filled by Main, so Main has to run before any press.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ButtonSelectTruck : MonoBehaviour
{
    [HideInInspector]
    public TruckSelection truckSelection;

    [HideInInspector]
    public PanelsManager panelsManager;

    [HideInInspector]
    public MenuManager menuManager;

    [HideInInspector]
    public JobManager jobManager;

    [HideInInspector]
    public DriversManager driversManager;

    [HideInInspector]
    public AudioSource cashSound;

    [HideInInspector]
    public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;

    /// <summary>
    /// Holds the latest press state: true while held, false after release.
    /// </summary>
    public bool pressed = false;

    public new virtual IEnumerator OnPress(object isPressed)
    {
        pressed = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(isPressed);
        // Only the press-down event acts; a release just records false in pressed.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed))
        {
            // StartCoroutine runs CheckForLicense up to its first yield at once. The end-of-frame
            // wait gives it more time before licenseOk and isBuyed are read below.
            StartCoroutine_Auto(truckSelection.CheckForLicense());
            yield return new WaitForEndOfFrame();
            // Outside the "Menu" scene, every press goes straight to GoDrive with no purchase or
            // selection checks.
            if (Application.loadedLevelName == "Menu" ? true : false)
            {
                if (!truckSelection.isBuyed)
                {
                    if (!truckSelection.licenseOk)
                    {
                        StartCoroutine_Auto(CantBuyLicense());
                    }
                    else
                    {
                        // A truck can be bought only while owned trucks are fewer than houseSpace.
                        // With houseSpace 3, owning 3 shows CantBuySpace, while owning 2 goes on
                        // to BuyTruck.
                        if (truckSelection.houseSpace <= truckSelection.ownedTrucksQty)
                        {
                            StartCoroutine_Auto(CantBuySpace());
                        }
                        else
                        {
                            StartCoroutine_Auto(BuyTruck());
                        }
                    }
                }
                else
                {
                    // During a mission, only the already selected truck passes. Pressing any other
                    // truck calls CantChangeWithJob, which is a plain method, not a coroutine.
                    if (menuManager.isInMission ? truckSelection.selectedTruck != truckSelection.currentTruck : false)
                    {
                        CantChangeWithJob();
                    }
                    else
                    {
                        // drvsTrucks is indexed by truck; -1 means no driver is assigned, and any
                        // other value blocks the truck.
                        if (driversManager.drvsTrucks[truckSelection.currentTruck] != -1)
                        {
                            StartCoroutine_Auto(CantSelectWithDriver());
                        }
                        else
                        {
                            // The first press on an unselected truck selects it, and a second
                            // press on the same truck starts driving.
                            if (truckSelection.selectedTruck != truckSelection.currentTruck)
                            {
                                SelectTruck();
                            }
                            else
                            {
                                StartCoroutine_Auto(GoDrive());
                            }
                        }
                    }
                }
            }
            else
            {
                StartCoroutine_Auto(GoDrive());
            }
        }
    }

    /// <summary>
    /// Reloads money from PlayerPrefs before comparing, so the stored balance decides the purchase.
    /// With price 20000 and a balance of 25000, the new balance is 5000, which is saved at the
    /// "money" key.
    /// </summary>
    public new virtual IEnumerator BuyTruck()
    {
        menuManager.money = PlayerPrefs.GetInt("money");
        menuManager.RefreshData();
        if (menuManager.money >= truckSelection.truckDataMenu.price)
        {
            StartCoroutine_Auto(menuManager.Anticheat());
            menuManager.money -= truckSelection.truckDataMenu.price;
            menuManager.RefreshData();
            if (menuManager.parseOn)
            {
                menuManager.SaveToCloud();
            }
            cashSound.Play();
            panelsManager.ClosePanel("All", (float)0);
            panelsManager.ClosePanel("Trucks", (float)0);
            panelsManager.OpenPanel("PanelGenericText", 4, (float)4, 0);
            PlayerPrefs.SetInt("money", menuManager.money);
            // Keys are built by joining a prefix, the truck index and a suffix. For truck 2 this
            // gives "truck2buyed", "health2", "fuel2", "truck2km" and "SpawnPointTruck2".
            PlayerPrefs.SetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "buyed"), 1);
            PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", truckSelection.currentTruck), 100);
            // The integer overload of Random.Range excludes its maximum, so starting fuel is a
            // whole number from 500 to 599.
            PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", truckSelection.currentTruck), (float)UnityEngine.Random.Range(500, 600));
            PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "km"), (float)0);
            PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", truckSelection.currentTruck), "home");
            // Writes everything to disk before the wait, so the purchase survives even if the
            // scene changes during the delay.
            PlayerPrefs.Save();
            // The 4.5-second wait outlasts the 4-second value given to the text panel before the
            // truck panels reopen.
            yield return new WaitForSeconds(4.5f);
            panelsManager.OpenPanel("Trucks", 0, (float)0, 0);
            panelsManager.OpenPanel("PanelMenu", 0, (float)0, 0);
            panelsManager.OpenPanel("PanelSelectTruck", 0, (float)0, 0);
            yield return new WaitForEndOfFrame();
            StartCoroutine_Auto(truckSelection.SetTruck());
            // Counting the new truck here lets the next house-space check in OnPress include it.
            truckSelection.ownedTrucksQty += 1;
        }
        else
        {
            // Not enough money: shows text 24 with a 3-second value, and ReOpenPanelMoney opens
            // the money panel 3.5 seconds later.
            panelsManager.ClosePanel("All", (float)0);
            panelsManager.ClosePanel("Trucks", (float)0);
            StartCoroutine_Auto(ReOpenPanelMoney());
            panelsManager.OpenPanel("PanelGenericText", 24, (float)3, 0);
        }
    }

    /// <summary>
    /// Uses 3 for the text panel and both closes, and never closes or reopens "Trucks".
    /// </summary>
    public virtual void CantChangeWithJob()
    {
        panelsManager.OpenPanel("PanelGenericText", 0, (float)3, 0);
        panelsManager.ClosePanel("PanelSelectTruck", (float)3);
        panelsManager.ClosePanel("PanelMenu", (float)3);
    }

    /// <summary>
    /// Makes the shown truck the selected one, refreshes it through SetTruck, starts
    /// jobManager.Sorteo and stores the index at the "truck" key.
    /// </summary>
    public virtual void SelectTruck()
    {
        truckSelection.labelTraductorButton.SelectText(0);
        truckSelection.selectedTruck = truckSelection.currentTruck;
        StartCoroutine_Auto(truckSelection.SetTruck());
        StartCoroutine_Auto(jobManager.Sorteo());
        PlayerPrefs.SetInt("truck", truckSelection.currentTruck);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// An ad is requested only when "freeAds" is not 1 and unityAdsEnabled is set. After that,
    /// loading always goes ahead.
    /// </summary>
    public new virtual IEnumerator GoDrive()
    {
        if (PlayerPrefs.GetInt("freeAds") != 1 ? menuManager.unityAdsEnabled : false)
        {
            GameObject.Find("LevelManager").SendMessage("LauchGoDriveAd");
        }
        yield return new WaitForSeconds(0.2f);
        truckSelection.HideTrucks();
        panelsManager.CloseAll();
        panelsManager.OpenPanel("PanelLoading", 0, (float)0, 0);
        // Lights are saved for selectedTruck but the "truck" key uses currentTruck. From the menu
        // these are equal, since GoDrive is reached there only when they match.
        truckSelection.truckDataMenu.SaveLightsColor(truckSelection.selectedTruck);
        PlayerPrefs.SetInt("truck", truckSelection.currentTruck);
        PlayerPrefs.Save();
        yield return new WaitForSeconds((float)2);
        Application.LoadLevel("level1");
    }

    /// <summary>
    /// The missing-license message uses 8 for the text panel and every close, then "Trucks" reopens
    /// after 8 seconds.
    /// </summary>
    public new virtual IEnumerator CantBuyLicense()
    {
        panelsManager.OpenPanel("PanelGenericText", 31, (float)8, 0);
        panelsManager.ClosePanel("Trucks", (float)8);
        panelsManager.ClosePanel("PanelSelectTruck", (float)8);
        panelsManager.ClosePanel("PanelMenu", (float)8);
        yield return new WaitForSeconds((float)8);
        panelsManager.OpenPanel("Trucks", 0, (float)0, 0);
    }

    public new virtual IEnumerator ReOpenPanelMoney()
    {
        yield return new WaitForSeconds(3.5f);
        // returnTo is set before the money panel opens, so its close button already carries the
        // "buyTruck" value.
        buttonClosePanelMoneyMenu.returnTo = "buyTruck";
        panelsManager.OpenPanel("PanelMoney", 0, (float)0, 0);
    }

    /// <summary>
    /// Same timing as CantBuyLicense, but with text 32 and an extra help panel opened with a 0
    /// value.
    /// </summary>
    public new virtual IEnumerator CantBuySpace()
    {
        panelsManager.OpenPanel("PanelGenericText", 32, (float)8, 0);
        panelsManager.OpenPanel("PanelYouTubeHelpGenericText", 0, (float)0, 0);
        panelsManager.ClosePanel("Trucks", (float)8);
        panelsManager.ClosePanel("PanelSelectTruck", (float)8);
        panelsManager.ClosePanel("PanelMenu", (float)8);
        yield return new WaitForSeconds((float)8);
        panelsManager.OpenPanel("Trucks", 0, (float)0, 0);
    }

    /// <summary>
    /// The driver-assigned message follows the same pattern with a 7-second span.
    /// </summary>
    public new virtual IEnumerator CantSelectWithDriver()
    {
        panelsManager.OpenPanel("PanelGenericText", 35, (float)7, 0);
        panelsManager.ClosePanel("Trucks", (float)7);
        panelsManager.ClosePanel("PanelSelectTruck", (float)7);
        panelsManager.ClosePanel("PanelMenu", (float)7);
        yield return new WaitForSeconds((float)7);
        panelsManager.OpenPanel("Trucks", 0, (float)0, 0);
    }

    /// <summary>
    /// All five managers come from the one "LevelManager" object. The sound and the money close
    /// button are looked up by their own object names.
    /// </summary>
    public new virtual void Main()
    {
        truckSelection = (TruckSelection)GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
        panelsManager = (PanelsManager)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
        menuManager = (MenuManager)GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
        jobManager = (JobManager)GameObject.Find("LevelManager").GetComponent(typeof(JobManager));
        driversManager = (DriversManager)GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
        cashSound = (AudioSource)GameObject.Find("Cash").GetComponent(typeof(AudioSource));
        buttonClosePanelMoneyMenu = (ButtonClosePanelMoneyMenu)GameObject.Find("ButtonCerrarBuyMoney").GetComponent(typeof(ButtonClosePanelMoneyMenu));
    }
}
