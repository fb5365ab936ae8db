/*
 * Resume button that, on press down, starts the PauseManager's UnPause coroutine on this
 * component; Main fetches that manager from the LevelManager object.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class BotonResume : MonoBehaviour
{
    PauseManager pauseManager;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
            StartCoroutine_Auto(pauseManager.UnPause());

    }

    public virtual void Main()
    {
        pauseManager = ((PauseManager) GameObject.Find(@"LevelManager").GetComponent(typeof(PauseManager)));
    }

}
