/*
 * Handles the fire-driver button: on press it reloads money from PlayerPrefs and picks one of
 * three outcomes. A driver whose drvStatus is anything but "noJob" cannot be fired. Otherwise
 * firing costs 2500 and deletes the current driver's saved keys, and with less money a message
 * shows before the money panel reopens. Main assigns the references these methods use, so it has
 * to run before the first press.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class FireButton : MonoBehaviour
{
    [HideInInspector] public MenuManager menuManager;

    [HideInInspector] public TruckSelection truckSelection;

    private PanelsManager panelsManager;

    [HideInInspector] public AudioSource cashSound;

    [HideInInspector] public DriversManager driversManager;

    [HideInInspector] public ButtonClosePanelMoneyMenu buttonClosePanelMoneyMenu;

    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = System.Convert.ToBoolean(isPressed);
        if (System.Convert.ToBoolean(isPressed))
        {
            // Money is reread from storage so the 2500 check uses the saved balance, not a value
            // held in the menu.
            menuManager.money = PlayerPrefs.GetInt("money");
            menuManager.RefreshData();

            if (driversManager.drvStatus != "noJob")
            {
                StartCoroutine(CantFireAtWork());
            }
            else if (menuManager.money >= 2500)
            {
                // Exactly 2500 is enough, leaving a balance of 0.
                StartCoroutine(Fire());
            }
            else
            {
                CantFireMoney();
            }
        }
    }

    public virtual IEnumerator Fire()
    {
        cashSound.Play();

        StartCoroutine(menuManager.Anticheat());
        // For example, 3000 becomes 500; the new balance is written before the driver keys are
        // deleted, and Save flushes both together.
        menuManager.money = menuManager.money - 2500;
        PlayerPrefs.SetInt("money", menuManager.money);
        PlayerPrefs.DeleteKey("driver" + driversManager.drvCurrent);
        PlayerPrefs.DeleteKey("drv" + driversManager.drvCurrent + "status");
        PlayerPrefs.Save();
        menuManager.RefreshData();
        driversManager.Start();
        driversManager.SetMainPic(truckSelection.currentTruck);
        panelsManager.CloseAll();
        panelsManager.OpenPanel("PanelGenericText", 37, 5.0f, 0);
        // The 5.5 second wait outlasts the 5.0 passed to the text panel before the menu panels
        // reopen.
        yield return new WaitForSeconds(5.5f);
        panelsManager.OpenPanel("Trucks", 0, 0f, 0);
        panelsManager.OpenPanel("PanelMenu", 0, 0f, 0);
        panelsManager.OpenPanel("PanelSelectTruck", 0, 0f, 0);
    }

    public virtual void CantFireMoney()
    {
        panelsManager.ClosePanel("All", 0);
        // The reopen coroutine starts first but waits 5.5 seconds, so the money panel comes only
        // after the text panel opened on the next line.
        StartCoroutine(ReOpenPanelMoney());
        panelsManager.OpenPanel("PanelGenericText", 38, 5.0f, 0);
    }

    public virtual IEnumerator CantFireAtWork()
    {
        panelsManager.ClosePanel("All", 0);
        panelsManager.OpenPanel("PanelGenericText", 40, 5.0f, 0);
        yield return new WaitForSeconds(5.5f);
        panelsManager.OpenPanel("PanelFireDriver", 0, 0f, 0);
    }

    public virtual IEnumerator ReOpenPanelMoney()
    {
        yield return new WaitForSeconds(5.5f);
        buttonClosePanelMoneyMenu.returnTo = "fire";
        panelsManager.OpenPanel("PanelMoney", 0, 0f, 0);
    }

    public virtual void Main()
    {
        menuManager = (MenuManager) GameObject.Find("LevelManager").GetComponent(typeof(MenuManager));
        truckSelection = (TruckSelection) GameObject.Find("LevelManager").GetComponent(typeof(TruckSelection));
        panelsManager = (PanelsManager) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManager));
        cashSound = (AudioSource) GameObject.Find("Cash").GetComponent(typeof(AudioSource));
        driversManager = (DriversManager) GameObject.Find("LevelManager").GetComponent(typeof(DriversManager));
        buttonClosePanelMoneyMenu =
            (ButtonClosePanelMoneyMenu) GameObject.Find("ButtonCerrarBuyMoney")
                .GetComponent(typeof(ButtonClosePanelMoneyMenu));
    }
}
