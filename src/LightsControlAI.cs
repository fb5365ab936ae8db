/*
 * Switches an AI vehicle's light halos and spotlight by polling SunManager, and keeps the object
 * from pitching too far. Start picks a random polling period and launches two endless coroutines:
 * CheckSun reacts to the shadowOn and shadowOff flags, and CheckHorizontality checks the pitch
 * once per second. Main must set sunManager, levelManager and aILightsTrigger before Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LightsControlAI : MonoBehaviour
{
    public GameObject[] lightsHalos;
    public Light spotLight;
    private SunManager sunManager;
    private LevelManager levelManager;
    public AILightsTrigger aILightsTrigger;
    public int minTime;
    public int maxTime;
    public int updateFreq;

    public LightsControlAI()
    {
        minTime = 10;
        maxTime = 120;
    }

    public virtual void Start()
    {
        StartCoroutine(CheckSun());
        // Random.Range with ints excludes the maximum, so the defaults give each instance a period
        // of 10 to 119 seconds.
        updateFreq = UnityEngine.Random.Range(minTime, maxTime);
        StartCoroutine(CheckHorizontality());
    }

    public virtual IEnumerator CheckSun()
    {
        var checkSun = true;
        var shadowOn = default(bool);
        var shadowOff = default(bool);

        while (checkSun)
        {
            // The local flags make each change act once: lights go off on the first poll that sees
            // shadowOn and on once shadowOff is seen, until the other state returns.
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
                StartCoroutine(LightsOn());
                shadowOff = true;
                shadowOn = false;
            }

            yield return new WaitForSeconds((float) updateFreq);
        }
    }

    public virtual IEnumerator LightsOn()
    {
        yield return new WaitForEndOfFrame();
        
        if (aILightsTrigger.onTrigger) {
			foreach (var t in lightsHalos) t.SetActive(true);
        }

        if (levelManager.lightsOn >= 1) spotLight.enabled = true;
    }

    public virtual void LightsOff()
    {
        if (aILightsTrigger.onTrigger) {
			foreach (var t in lightsHalos) t.SetActive(false);
        }

        if (levelManager.lightsOn >= 1) spotLight.enabled = false;
    }

    public virtual IEnumerator CheckHorizontality()
    {
        var check = true;

        while (check)
        {
            // eulerAngles.x reads from 0 to 360, so a tilt of -10 degrees reads 350 and is also
            // reset to zero pitch, keeping yaw and roll.
            if (transform.eulerAngles.x > 45) transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, transform.eulerAngles.z);
            yield return new WaitForSeconds((float) 1);
        }
    }

    public virtual void Main()
    {
        sunManager = (SunManager) GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
        levelManager = (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));

        aILightsTrigger =
            (AILightsTrigger) GetComponentInChildren(typeof(AILightsTrigger));
    }
}
