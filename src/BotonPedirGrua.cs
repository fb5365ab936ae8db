/*
 * Handles the in-game button that buys a tow when the current truck is out of fuel or health,
 * paying with money saved in PlayerPrefs. Awake removes the button on the multiplayer server, Main
 * looks up the level's managers by object name, and OnPress runs as a coroutine that checks fuel
 * first and then health. Each paid branch charges money, resets the truck's stored stat, flags a
 * pending save, closes any open tow panel and reloads the current level. Without enough money it
 * shows the buy-money panel instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BotonPedirGrua : MonoBehaviour
{
    public PanelsManagerInGame panelsManagerInGame;
    StatusManager statusManager;
    ToolbarControl toolbarControl;
    TimeManager timeManager;
    AudioSource registerCash;
    public bool pressed;

    public virtual void Awake()
    {
        // Only the server instance loses this button; clients keep it.
        if (MPServer.isServerMP == true)
            UnityEngine.Object.Destroy(transform.gameObject);
    }

    public virtual System.Collections.IEnumerator OnPress(object isPressed)
    {
        // Compared against the panel status flags below, so a tow panel is closed only when its
        // flag reads true.
        var panelOpen = true;
        // pressed mirrors the latest state, but the purchase runs only on press down, not on
        // release.
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
        {
            // Money is reloaded from PlayerPrefs before any check, so the saved value replaces
            // whatever the StatusManager held.
            statusManager.money = PlayerPrefs.GetInt(@"money");
            if (!(statusManager.fuel > 0))
                if (statusManager.money >= 2500)
                {
                    registerCash.Play();
                    statusManager.money = statusManager.money - 2500;
                    toolbarControl.Refresh();
                    timeManager.DeleteCronometroFuel();
                    PlayerPrefs.SetInt(@"money", statusManager.money);
                    // The key is built per truck, so for truck 2 this writes fuel2 = 300; starting
                    // with money 3000, the step above leaves 500 saved.
                    PlayerPrefs.SetFloat(RuntimeServices.op_Addition(@"fuel", statusManager.currentTruck), ((float) (300)));
                    PlayerPrefs.SetInt(@"ParseSavePendiente", 1);
                    PlayerPrefs.Save();
                    // The waits let the cash sound play and the panels close before the level
                    // reloads, about 3 seconds in all.
                    yield return new WaitForSeconds(((float) (1)));
                    if (panelsManagerInGame.panelPedirGruaFuelStatus == panelOpen)
                        panelsManagerInGame.ClosePanelPedirGruaFuel();

                    if (panelsManagerInGame.panelPedirGruaHealthStatus == panelOpen)
                        panelsManagerInGame.ClosePanelPedirGruaHealth();

                    yield return new WaitForSeconds(((float) (2)));
                    panelsManagerInGame.OpenPanelLoading();
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    panelsManagerInGame.ClosePanelPedirGruaFuel();
                    panelsManagerInGame.OpenPanelBuyMoney();
                }

            // Checked on its own after the fuel branch, using money as that branch left it.
            if (statusManager.health <= 0)
                if (statusManager.money >= 1500)
                {
                    registerCash.Play();
                    statusManager.money = statusManager.money - 1500;
                    toolbarControl.Refresh();
                    timeManager.DeleteCronometroHealth();
                    PlayerPrefs.SetInt(@"money", statusManager.money);
                    PlayerPrefs.SetInt(RuntimeServices.op_Addition(@"health", statusManager.currentTruck), 40);
                    PlayerPrefs.SetInt(@"ParseSavePendiente", 1);
                    PlayerPrefs.Save();
                    yield return new WaitForSeconds(((float) (1)));
                    if (panelsManagerInGame.panelPedirGruaFuelStatus == panelOpen)
                        panelsManagerInGame.ClosePanelPedirGruaFuel();

                    if (panelsManagerInGame.panelPedirGruaHealthStatus == panelOpen)
                        panelsManagerInGame.ClosePanelPedirGruaHealth();

                    yield return new WaitForSeconds(((float) (2)));
                    panelsManagerInGame.OpenPanelLoading();
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    panelsManagerInGame.ClosePanelPedirGruaHealth();
                    yield return new WaitForSeconds(0.5f);
                    panelsManagerInGame.OpenPanelBuyMoney();
                }

        }

    }

    public virtual void Main()
    {
        panelsManagerInGame = ((PanelsManagerInGame) GameObject.Find(@"LevelManager").GetComponent(typeof(PanelsManagerInGame)));
        statusManager = ((StatusManager) GameObject.Find(@"LevelManager").GetComponent(typeof(StatusManager)));
        toolbarControl = ((ToolbarControl) GameObject.Find(@"ButtonToolBar").GetComponent(typeof(ToolbarControl)));
        timeManager = ((TimeManager) GameObject.Find(@"LevelManager").GetComponent(typeof(TimeManager)));
        registerCash = ((AudioSource) GameObject.Find(@"RegisterCash").GetComponent(typeof(AudioSource)));
    }

}
