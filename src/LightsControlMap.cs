/*
 * Switches this object's child light and mesh on and off to follow the sun's shadow state, using a
 * polling loop. Main resolves the sun and level managers and the two trigger components. Start
 * then either launches CheckSun or removes the component when the level's lightsOn is below 1.
 * CheckSun reads SunManager's shadowOn and shadowOff flags every updateFreq seconds and calls
 * LightsOff or LightsOn only when the state changes. Both switch methods act on the first Light
 * and MeshRenderer that GetComponentInChildren finds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LightsControlMap : MonoBehaviour
{
    /// <summary>
    /// Set only by Main. Start and CheckSun use them without null checks, so Main has to run before
    /// Start.
    /// </summary>
    private SunManager sunManager;
    private LevelManager levelManager;
    public MapLightsTrigger mapLightsTrigger;
    public RepairLightsTrigger repairLightsTrigger;
    /// <summary>
    /// Bounds for updateFreq. Integer Random.Range excludes the upper bound, so the defaults give a
    /// polling period of 10 to 119 seconds.
    /// </summary>
    public int minTime = 10;
    public int maxTime = 120;
    public int updateFreq;

    public virtual void Start()
    {
        if (levelManager.lightsOn >= 1)
        {
            StartCoroutine_Auto(CheckSun());
            updateFreq = UnityEngine.Random.Range(minTime, maxTime);
        }
        else
        {
            // Removes only this component, leaving the GameObject and its lights as they are.
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual IEnumerator CheckSun()
    {
        // checkSun is never cleared, so polling lasts until the component is destroyed or its
        // coroutines are stopped.
        bool checkSun = true;
        // These remember the last state applied, so each switch happens once per transition rather
        // than on every poll. The sun's shadowOn wins over shadowOff, and when neither is set
        // nothing changes.
        bool shadowOn = default(bool);
        bool shadowOff = default(bool);
        while (checkSun)
        {
            if (sunManager.shadowOn)
            {
                if (!shadowOn)
                {
                    LightsOff();
                    shadowOff = false;
                    shadowOn = true;
                }
            }
            else if (sunManager.shadowOff && !shadowOff)
            {
                StartCoroutine_Auto(LightsOn());
                shadowOff = true;
                shadowOn = false;
            }
            yield return new UnityEngine.WaitForSeconds(updateFreq);
        }
    }

    public virtual IEnumerator LightsOn()
    {
        // On a client, a trigger counts only when its onTrigger is set, and only after waiting for
        // the end of the frame. On the multiplayer server, a trigger that is present is enough. A
        // missing child Light or MeshRenderer makes the cast yield null and the enable call throw.
        if (!MPServer.isServerMP)
        {
            yield return new UnityEngine.WaitForEndOfFrame();
            if (mapLightsTrigger != null && mapLightsTrigger.onTrigger)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = true;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = true;
            }
            if (repairLightsTrigger != null && repairLightsTrigger.onTrigger)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = true;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = true;
            }
        }
        else
        {
            if (mapLightsTrigger != null)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = true;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = true;
            }
            if (repairLightsTrigger != null)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = true;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = true;
            }
        }
    }

    public virtual void LightsOff()
    {
        if (!MPServer.isServerMP)
        {
            if (mapLightsTrigger != null && mapLightsTrigger.onTrigger)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = false;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = false;
            }
            if (repairLightsTrigger != null && repairLightsTrigger.onTrigger)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = false;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = false;
            }
        }
        else
        {
            if (mapLightsTrigger != null)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = false;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = false;
            }
            if (repairLightsTrigger != null)
            {
                ((UnityEngine.Light)GetComponentInChildren(typeof(UnityEngine.Light))).enabled = false;
                ((UnityEngine.MeshRenderer)GetComponentInChildren(typeof(UnityEngine.MeshRenderer))).enabled = false;
            }
        }
    }

    public virtual void Main()
    {
        sunManager = (SunManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
        levelManager = (LevelManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        // A trigger field is overwritten only when that component exists on this GameObject, so a
        // value set in the Inspector survives otherwise.
        if ((MapLightsTrigger)GetComponent(typeof(MapLightsTrigger)) != null)
            mapLightsTrigger = (MapLightsTrigger)GetComponent(typeof(MapLightsTrigger));
        if ((RepairLightsTrigger)GetComponent(typeof(RepairLightsTrigger)) != null)
            repairLightsTrigger = (RepairLightsTrigger)GetComponent(typeof(RepairLightsTrigger));
    }
}
