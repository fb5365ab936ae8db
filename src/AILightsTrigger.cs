/*
 * Turns the lights of the parent LightsControlAI on when a collider carrying CheckSecureProjectors
 * enters this trigger while sunManager.shadowOff is set, and off again when it leaves. onTrigger
 * separately records whether such a collider is inside. Main must have run before any trigger
 * fires, because both handlers read sunManager.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AILightsTrigger : MonoBehaviour
{
    private LevelManager levelManager;

    private SunManager sunManager;

    public LightsControlAI lightsControlAI;

    public bool onTrigger;

    public virtual void OnTriggerEnter(Collider collider)
    {
        CheckSecureProjectors checkSecureProjectors = null;
        checkSecureProjectors = (CheckSecureProjectors) collider.GetComponent(typeof(CheckSecureProjectors));
        // The (bool) cast uses Unity's object truth test, so a collider without
        // CheckSecureProjectors gives false and nothing changes.
        if ((bool) checkSecureProjectors && sunManager.shadowOff)
            EnableLight();
        // onTrigger is set whatever shadowOff is, so it tracks presence even when the lights are
        // left alone.
        if ((bool) checkSecureProjectors)
            onTrigger = true;
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        CheckSecureProjectors checkSecureProjectors = null;
        checkSecureProjectors = (CheckSecureProjectors) collider.GetComponent(typeof(CheckSecureProjectors));
        if ((bool) checkSecureProjectors && sunManager.shadowOff)
            DisableLight();
        if ((bool) checkSecureProjectors)
            onTrigger = false;
    }

    public virtual void EnableLight()
    {
        // LightsOn yields over several frames and must be started as a coroutine, whereas
        // LightsOff is a plain call.
        StartCoroutine_Auto(lightsControlAI.LightsOn());
    }

    public virtual void DisableLight()
    {
        lightsControlAI.LightsOff();
    }

    public virtual void Main()
    {
        levelManager = (LevelManager) GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        sunManager = (SunManager) GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
        // Searches this object and then its ancestors, so the controller may sit on a parent.
        lightsControlAI = (LightsControlAI) GetComponentInParent(typeof(LightsControlAI));
    }
}
