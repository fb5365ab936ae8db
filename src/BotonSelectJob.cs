/*
 * Job selection button: on press down it either starts the JobManager's SelectJob coroutine or,
 * when currentJob equals 5, runs CantSelectJob, which hides the job panels, shows a generic text
 * panel, then restores them. Main must run first to fill the two manager fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class BotonSelectJob : MonoBehaviour
{
    JobManager jobManager;
    PanelsManager panelsManager;
    public bool pressed;

    public virtual void OnPress(object isPressed)
    {
        pressed = RuntimeServices.UnboxBoolean(isPressed);
        if (RuntimeServices.ToBool(isPressed))
            if (jobManager.currentJob == 5)
                StartCoroutine_Auto(CantSelectJob());
            else
                SelectJob();

    }

    public virtual void SelectJob()
    {
        StartCoroutine_Auto(jobManager.SelectJob());
    }

    public virtual System.Collections.IEnumerator CantSelectJob()
    {
        panelsManager.ClosePanel(@"All", ((float) (0)));
        panelsManager.ClosePanel(@"Trailers", ((float) (0)));
        // A short pause lets the closes apply before the text panel opens.
        yield return new WaitForSeconds(((float) (0.1)));
        panelsManager.OpenPanel(@"PanelGenericText", 30, ((float) (4)), 0);
        // 4.1 seconds is just past the 4 passed to the text panel, after which the job menus
        // return.
        yield return new WaitForSeconds(((float) (4.1)));
        panelsManager.OpenPanel(@"Trailers", 0, ((float) (0)), 0);
        panelsManager.OpenPanel(@"PanelMenuJobs", 0, ((float) (0)), 0);
        panelsManager.OpenPanel(@"PanelSelectJobs", 0, ((float) (0)), 0);
    }

    public virtual void Main()
    {
        jobManager = ((JobManager) GameObject.Find(@"LevelManager").GetComponent(typeof(JobManager)));
        panelsManager = ((PanelsManager) GameObject.Find(@"LevelManager").GetComponent(typeof(PanelsManager)));
    }

}
