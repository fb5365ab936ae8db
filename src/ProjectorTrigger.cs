/*
 * Sets up, toggles and fades up to two Projector components as shadows, driven by a sun-state
 * manager and by trigger contacts. Main caches the level, camera and sun managers from the
 * "LevelManager" object, and Start, the trigger handlers and CheckSun all read them. After a short
 * delay, Start records each projector's starting far clip plane and launches CheckSun. CheckSun
 * polls the sun and starts ShadowFadeIn or ShadowFadeOut, which animate the far clip plane between
 * the near clip plane and that recorded value. A multiplayer server skips the client-only
 * conditions.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ProjectorTrigger : MonoBehaviour
{
    /// <summary>
    /// Filled by Main. Start and the trigger handlers dereference it, so Main must have run first.
    /// </summary>
    private LevelManager levelManager;

    private CamaraManager camaraManager;

    private SunManager sunManager;

    public Projector projector;

    public Projector projector2;

    /// <summary>
    /// Far clip plane captured in Start. It is the fully-visible end of both fades.
    /// </summary>
    public float projInitFarClip;

    public float proj2InitFarClip;

    /// <summary>
    /// Lerp progress added per fixed step is fadeSpeed × sun rotSpeed × deltaTime. With 0.05, 1 and
    /// 0.02 that is 0.001 per step, so a fade takes about 1000 steps.
    /// </summary>
    public float fadeSpeed;

    public ProjectorTrigger()
    {
        fadeSpeed = 0.05f;
    }

    public virtual IEnumerator Start()
    {
        if (!MPServer.isServerMP)
        {
            // The same 0.2 s wait appears on both branches, so the managers and projectors are
            // read only after the delay.
            yield return new WaitForSeconds(0.2f);
            if (levelManager.projectorsOn)
            {
                projInitFarClip = projector.farClipPlane;
                if ((bool)projector2) proj2InitFarClip = projector2.farClipPlane;
                StartCoroutine_Auto(CheckSun());
            }
            else
            {
                // On a client with projectors disabled, this component and both projector objects
                // are removed, so no later fade ever touches them.
                UnityEngine.Object.Destroy(this);
                UnityEngine.Object.Destroy(projector.gameObject);
                if (projector2 != null) UnityEngine.Object.Destroy(projector2.gameObject);
            }
        }
        else
        {
            yield return new WaitForSeconds(0.2f);
            projInitFarClip = projector.farClipPlane;
            if ((bool)projector2) proj2InitFarClip = projector2.farClipPlane;
            StartCoroutine_Auto(CheckSun());
        }
        yield break;
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        CheckSecureProjectors checkSecureProjectors = null;
        checkSecureProjectors = (CheckSecureProjectors)collider.GetComponent(typeof(CheckSecureProjectors));
        if (!MPServer.isServerMP)
        {
            // Client toggling happens only for colliders carrying CheckSecureProjectors, only
            // without dynamic shadows, and not while camera "cam2" is active. The server checks
            // only the component.
            if ((bool)checkSecureProjectors && !levelManager.dynamicShadows && camaraManager.currentCam != "cam2")
            {
                projector.enabled = true;
                if (projector2 != null) projector2.enabled = true;
            }
        }
        else if ((bool)checkSecureProjectors)
        {
            projector.enabled = true;
            if (projector2 != null) projector2.enabled = true;
        }
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        CheckSecureProjectors checkSecureProjectors = null;
        checkSecureProjectors = (CheckSecureProjectors)collider.GetComponent(typeof(CheckSecureProjectors));
        if (!MPServer.isServerMP)
        {
            if ((bool)checkSecureProjectors && !levelManager.dynamicShadows && camaraManager.currentCam != "cam2")
            {
                projector.enabled = false;
                if (projector2 != null) projector2.enabled = false;
            }
        }
        else if ((bool)checkSecureProjectors)
        {
            projector.enabled = false;
            if (projector2 != null) projector2.enabled = false;
        }
    }

    public virtual void NoShadow()
    {
        projector.enabled = false;
    }

    public virtual void Shadow()
    {
        projector.enabled = true;
    }

    public virtual IEnumerator CheckSun()
    {
        // checkSun is never cleared here, so polling repeats every 5 seconds for the life of the
        // coroutine.
        bool checkSun = true;
        bool shadowOn;
        bool shadowOff;
        shadowOn = default(bool);
        shadowOff = default(bool);
        while (checkSun)
        {
            if (sunManager.shadowOn)
            {
                // The local flags make each fade start once per sun transition, instead of once
                // per 5-second poll.
                if (!shadowOn)
                {
                    StartCoroutine_Auto(ShadowFadeIn());
                    shadowOff = false;
                    shadowOn = true;
                }
            }
            else if (sunManager.shadowOff && !shadowOff)
            {
                StartCoroutine_Auto(ShadowFadeOut());
                shadowOff = true;
                shadowOn = false;
            }
            yield return new WaitForSeconds((float)5);
        }
        yield break;
    }

    public virtual IEnumerator ShadowFadeOut()
    {
        bool start = true;
        float lerpValue = 0;
        // If the sun is already more than 2 degrees past the fade-out point, the projectors are
        // hidden at once with no animation.
        if (!(sunManager.degrees <= sunManager.degreesShadowFadeOut + 2))
        {
            start = false;
            projector.gameObject.SetActive(false);
            if ((bool)projector2) projector2.gameObject.SetActive(false);
        }
        while (start)
        {
            if (lerpValue < 1)
            {
                lerpValue = lerpValue + fadeSpeed * sunManager.rotSpeed * Time.deltaTime;
                // Mathf.Lerp clamps its factor, so once lerpValue reaches 1 the plane sits at
                // nearClipPlane. The following step then deactivates the objects.
                projector.farClipPlane = Mathf.Lerp(projInitFarClip, projector.nearClipPlane, lerpValue);
                if ((bool)projector2) projector2.farClipPlane = Mathf.Lerp(proj2InitFarClip, projector2.nearClipPlane, lerpValue);
            }
            else
            {
                start = false;
                projector.gameObject.SetActive(false);
                if ((bool)projector2) projector2.gameObject.SetActive(false);
            }
            yield return new WaitForFixedUpdate();
        }
        yield break;
    }

    public virtual IEnumerator ShadowFadeIn()
    {
        bool start = true;
        float lerpValue = 0;
        // The fade-in runs only while the sun is below degreesShadowFadeIn + 2. Otherwise nothing
        // changes, including object activation.
        if (!(sunManager.degrees >= sunManager.degreesShadowFadeIn + 2))
        {
            // The objects are activated before growing, because a fade-out may have deactivated
            // them.
            projector.gameObject.SetActive(true);
            if ((bool)projector2) projector2.gameObject.SetActive(true);
            while (start)
            {
                if (lerpValue < 1)
                {
                    lerpValue = lerpValue + fadeSpeed * sunManager.rotSpeed * Time.deltaTime;
                    projector.farClipPlane = Mathf.Lerp(projector.nearClipPlane, projInitFarClip, lerpValue);
                    if ((bool)projector2) projector2.farClipPlane = Mathf.Lerp(projector2.nearClipPlane, proj2InitFarClip, lerpValue);
                }
                else start = false;
                yield return new WaitForFixedUpdate();
            }
        }
        yield break;
    }

    public virtual void OnNetworkInstantiate(NetworkMessageInfo info)
    {
        // On a client, a networked instance owned by another peer loses only this component. Its
        // projectors remain.
        if ((bool)networkView && !networkView.isMine && !MPServer.isServerMP)
        {
            MonoBehaviour.print("DestroyProjectorTrigger");
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
        levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
        sunManager = (SunManager)GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
    }
}
