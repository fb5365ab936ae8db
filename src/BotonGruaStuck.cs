/*
 * On press, clears a stuck state in one of two ways, chosen by levelManager.isInMission. Both
 * branches unpause, set dontChangeSpawn, apply full brake, shut the engine, store "home" as the
 * current truck's spawn point and close the stuck panel. Outside a mission, the branch charges 300
 * money, saves and reloads the scene. Inside a mission, it sets the multaGrua flag and leaves the
 * rest to statusManager.CancelJob.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonGruaStuck : MonoBehaviour
{
    public PanelsManagerInGame panelsManagerInGame;

    private StatusManager statusManager;

    private LevelManager levelManager;

    private PauseManager pauseManager;

    private DashboardManager dashboardManager;

    private SaveManager saveManager;

    private AudioSource registerCash;

    public bool pressed;

    public virtual void Awake()
    {
        if (MPServer.isServerMP)
            UnityEngine.Object.Destroy(this);
    }

    public virtual IEnumerator OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed)) {
            // Reloads money from PlayerPrefs before charging, so the deduction applies to the
            // stored value.
            statusManager.money = PlayerPrefs.GetInt("money");
            if (!levelManager.isInMission) {
                StartCoroutine_Auto(pauseManager.UnPauseOnly());
                saveManager.dontChangeSpawn = true;
                ((CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl))).brakeInput = 1;
                StartCoroutine_Auto(dashboardManager.ApagarMotor());
                registerCash.Play();
                // For example, a stored 1000 becomes 700 and is written straight back.
                statusManager.money = statusManager.money - 300;
                PlayerPrefs.SetInt("money", statusManager.money);
                PlayerPrefs.SetInt("ParseSavePendiente", 1);
                // The key is "SpawnPointTruck" joined with currentTruck, so currentTruck 2 gives
                // "SpawnPointTruck2".
                PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", statusManager.currentTruck), "home");
                // Written to disk before the delays and the reload, so the values outlive the
                // scene change.
                PlayerPrefs.Save();
                // The steps are spaced 1 s, 2 s and 2 s apart, so the reload happens about 5 s
                // after the press.
                yield return new WaitForSeconds(1f);
                panelsManagerInGame.ClosePanelStuck();
                yield return new WaitForSeconds(2f);
                panelsManagerInGame.OpenPanelLoading();
                yield return new WaitForSeconds(2f);
                // Reloads the scene that is already open.
                Application.LoadLevel(Application.loadedLevel);
            }
            else {
                StartCoroutine_Auto(pauseManager.UnPauseOnly());
                saveManager.dontChangeSpawn = true;
                ((CarControl) GameObject.Find("Player").GetComponent(typeof(CarControl))).brakeInput = 1;
                StartCoroutine_Auto(dashboardManager.ApagarMotor());
                // No money is taken in a mission. Only this flag is stored before CancelJob runs.
                PlayerPrefs.SetInt("multaGrua", 1);
                PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", statusManager.currentTruck), "home");
                PlayerPrefs.Save();
                yield return new WaitForSeconds(1f);
                panelsManagerInGame.ClosePanelStuck();
                yield return new WaitForSeconds(2f);
                StartCoroutine_Auto(statusManager.CancelJob());
            }
        }
    }

    public virtual void Main()
    {
        panelsManagerInGame = (PanelsManagerInGame) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
        statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        levelManager = (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        pauseManager = (PauseManager) GameObject.Find("LevelManager").GetComponent(typeof(PauseManager));
        dashboardManager = (DashboardManager) GameObject.Find("Player").GetComponent(typeof(DashboardManager));
        saveManager = (SaveManager) GameObject.Find("LevelManager").GetComponent(typeof(SaveManager));
        registerCash = (AudioSource) GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
    }
}
