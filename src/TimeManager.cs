/*
 * Runs per-truck countdowns for a fuel refill and a health repair, showing the time left on two
 * UILabels and storing each start time in PlayerPrefs so a countdown survives a scene reload.
 * Start reads the wait lengths, halved when an ad speed-up flag is present, then GetData resumes
 * any stored countdown; ArrancaCronometroFuel and ArrancaCronometroHealth start new ones. Each
 * Chrono coroutine polls the clock every physics step and, when time runs out, restores the stat,
 * saves and reloads the level. Main must have filled the label and manager references first.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TimeManager : MonoBehaviour
{
    private UILabel labelGruaTimeFuel;
    private UILabel labelGruaTimeHealth;
    private DateTime initTimeFuel;
    private DateTime initTimeHealth;
    private DateTime limitTimeFuel;
    private DateTime limitTimeHealth;
    private StatusManager statusManager;
    private SaveManager saveManager;
    public TimeSpan lapsoDeTiempoFuel;
    public TimeSpan lapsoDeTiempoHealth;
    public bool timerOnFuel;
    public bool timerOnHealth;
    public int minutosEsperaFuel;
    public int minutosEsperaHealth;

    public virtual void Start()
    {
        minutosEsperaFuel = PlayerPrefs.GetInt("minutosEsperaFuel");
        minutosEsperaHealth = PlayerPrefs.GetInt("minutosEsperaHealth");
        // Integer division, so an odd wait rounds down, e.g. 15 minutes becomes 7.
        if (PlayerPrefs.HasKey("WatchedAdSpeedUpFuel")) minutosEsperaFuel /= 2;
        if (PlayerPrefs.HasKey("WatchedAdSpeedUpHealth")) minutosEsperaHealth /= 2;
        StartCoroutine_Auto(GetData());
    }

    public virtual IEnumerator GetData()
    {
        // statusManager.currentTruck is read only after this delay.
        yield return new WaitForSeconds((float)1);
        // Keys join the name with currentTruck, so each truck keeps its own countdown.
        if (PlayerPrefs.HasKey(RuntimeServices.op_Addition("initTimeFuel", statusManager.currentTruck)))
        {
            timerOnFuel = true;
            long tempFuel = default(long);
            // The value is DateTime.ToBinary written as text; a non-numeric string makes
            // Convert.ToInt64 throw.
            tempFuel = Convert.ToInt64(PlayerPrefs.GetString(RuntimeServices.op_Addition("initTimeFuel", statusManager.currentTruck)));
            initTimeFuel = DateTime.FromBinary(tempFuel);
            // The limit uses the wait read in Start, so a resumed countdown follows the current
            // halving, not the one in force when it began.
            limitTimeFuel = initTimeFuel.Add(new TimeSpan(0, minutosEsperaFuel, 0));
            StartCoroutine_Auto(ChronoFuel());
        }
        if (PlayerPrefs.HasKey(RuntimeServices.op_Addition("initTimeHealth", statusManager.currentTruck)))
        {
            timerOnHealth = true;
            long tempHealth = default(long);
            tempHealth = Convert.ToInt64(PlayerPrefs.GetString(RuntimeServices.op_Addition("initTimeHealth", statusManager.currentTruck)));
            initTimeHealth = DateTime.FromBinary(tempHealth);
            limitTimeHealth = initTimeHealth.Add(new TimeSpan(0, minutosEsperaHealth, 0));
            StartCoroutine_Auto(ChronoHealth());
        }
    }

    public virtual void ArrancaCronometroFuel()
    {
        // Prevents a second coroutine and keeps a running countdown's start time from being
        // overwritten.
        if (!timerOnFuel)
        {
            timerOnFuel = true;
            initTimeFuel = DateTime.Now;
            limitTimeFuel = initTimeFuel.Add(new TimeSpan(0, minutosEsperaFuel, 0));
            // Saving the start time lets GetData resume this countdown after a reload.
            PlayerPrefs.SetString(RuntimeServices.op_Addition("initTimeFuel", statusManager.currentTruck), initTimeFuel.ToBinary().ToString());
            PlayerPrefs.Save();
            StartCoroutine_Auto(ChronoFuel());
        }
    }

    public virtual IEnumerator ChronoFuel()
    {
        while (timerOnFuel)
        {
            if (timerOnFuel)
            {
                lapsoDeTiempoFuel = limitTimeFuel - DateTime.Now;
                // Only the Minutes and Seconds parts are shown, so 75 minutes left displays as
                // 15:00.
                labelGruaTimeFuel.text = string.Format("{0:00}:{1:00}", lapsoDeTiempoFuel.Minutes, lapsoDeTiempoFuel.Seconds);
                // Clearing the key and ad flag before reloading stops GetData from resuming this
                // countdown and restores the full wait next time.
                if (!(lapsoDeTiempoFuel.TotalSeconds > 0))
                {
                    timerOnFuel = false;
                    saveManager.SavePosition();
                    PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("initTimeFuel", statusManager.currentTruck));
                    PlayerPrefs.DeleteKey("WatchedAdSpeedUpFuel");
                    PlayerPrefs.SetString(RuntimeServices.op_Addition("SpawnPointTruck", statusManager.currentTruck), "fuel");
                    // Fuel is refilled to 350 in storage, and the spawn point is set to "fuel" for
                    // the reloaded scene.
                    PlayerPrefs.SetFloat(RuntimeServices.op_Addition("fuel", statusManager.currentTruck), (float)350);
                    PlayerPrefs.Save();
                    minutosEsperaFuel = PlayerPrefs.GetInt("minutosEsperaFuel");
                    StartCoroutine_Auto(Load());
                }
            }
            // Clearing timerOnFuel elsewhere ends the loop at its next check.
            yield return new WaitForFixedUpdate();
        }
    }

    public virtual void ArrancaCronometroHealth()
    {
        if (!timerOnHealth)
        {
            timerOnHealth = true;
            initTimeHealth = DateTime.Now;
            limitTimeHealth = initTimeHealth.Add(new TimeSpan(0, minutosEsperaHealth, 0));
            PlayerPrefs.SetString(RuntimeServices.op_Addition("initTimeHealth", statusManager.currentTruck), initTimeHealth.ToBinary().ToString());
            PlayerPrefs.Save();
            StartCoroutine_Auto(ChronoHealth());
        }
    }

    public virtual IEnumerator ChronoHealth()
    {
        while (timerOnHealth)
        {
            if (timerOnHealth)
            {
                lapsoDeTiempoHealth = limitTimeHealth - DateTime.Now;
                labelGruaTimeHealth.text = string.Format("{0:00}:{1:00}", lapsoDeTiempoHealth.Minutes, lapsoDeTiempoHealth.Seconds);
                if (!(lapsoDeTiempoHealth.TotalSeconds > 0))
                {
                    timerOnHealth = false;
                    saveManager.SavePosition();
                    PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("initTimeHealth", statusManager.currentTruck));
                    PlayerPrefs.DeleteKey("WatchedAdSpeedUpHealth");
                    // Health is restored to 40 in storage before the reload.
                    PlayerPrefs.SetInt(RuntimeServices.op_Addition("health", statusManager.currentTruck), 40);
                    PlayerPrefs.Save();
                    minutosEsperaHealth = PlayerPrefs.GetInt("minutosEsperaHealth");
                    StartCoroutine_Auto(Load());
                }
            }
            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Stops the running coroutine at its next step and removes the stored start, so no refill
    /// happens and nothing resumes.
    /// </summary>
    public virtual void DeleteCronometroFuel()
    {
        timerOnFuel = false;
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("initTimeFuel", statusManager.currentTruck));
        PlayerPrefs.Save();
    }

    public virtual void DeleteCronometroHealth()
    {
        timerOnHealth = false;
        PlayerPrefs.DeleteKey(RuntimeServices.op_Addition("initTimeHealth", statusManager.currentTruck));
        PlayerPrefs.Save();
    }

    public virtual IEnumerator Load()
    {
        yield return new WaitForSeconds((float)1);
        // Reloads the current level after one second, after the stat has been written and saved.
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// Labels are found by object name; StatusManager and SaveManager must sit on the same
    /// GameObject.
    /// </summary>
    public virtual void Main()
    {
        labelGruaTimeFuel = (UILabel)GameObject.Find("LabelGruaTimeFuel").GetComponent(typeof(UILabel));
        labelGruaTimeHealth = (UILabel)GameObject.Find("LabelGruaTimeHealth").GetComponent(typeof(UILabel));
        statusManager = (StatusManager)GetComponent(typeof(StatusManager));
        saveManager = (SaveManager)GetComponent(typeof(SaveManager));
    }
}
