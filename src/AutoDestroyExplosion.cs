/*
 * Removes its own explosion GameObject 0.8 seconds after Start by means of a timed coroutine. Main
 * separately looks up the StatusManager on LevelManager.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AutoDestroyExplosion : MonoBehaviour
{
    public StatusManager statusManager;

    public virtual void Start()
    {
        StartCoroutine_Auto(AutoDestroy());
    }

    public virtual IEnumerator AutoDestroy()
    {
        // WaitForSeconds follows scaled game time.
        yield return new WaitForSeconds(0.8f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
        statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
    }
}
