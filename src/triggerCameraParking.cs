/*
 * While a collider carrying TriggerRigidBody is inside, this trigger swaps the active camera among
 * cam1–cam3 for the overhead "CameraTop" camera, then switches back on exit. Main caches both
 * cameras' owners.
 */
using UnityEngine;

[System.Serializable]
public class TriggerCameraParking : MonoBehaviour
{

    public Camera cameraTop;
    public CamaraManager camaraManager;
    public Camera currentCam;

    public void Main()
    {
        cameraTop = (Camera)GameObject.Find("CameraTop").GetComponent(typeof(Camera));
        camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
    }

    public void OnTriggerEnter(Collider collider)
    {
        bool tempBool = true;
        // Any collider entering updates currentCam, even one without TriggerRigidBody; if none of
        // the three is on, the previous value is kept.
        if(camaraManager.cam1.enabled == tempBool)
        {
            currentCam = camaraManager.cam1;
        }
        else if(camaraManager.cam2.enabled == tempBool)
        {
            currentCam = camaraManager.cam2;
        }
        else if(camaraManager.cam3.enabled == tempBool)
        {
            currentCam = camaraManager.cam3;
        }

        TriggerRigidBody triggerRigidBody = null;
        triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));

        if(triggerRigidBody)
        {
            camaraManager.cam1.enabled = false;
            camaraManager.cam2.enabled = false;
            camaraManager.cam3.enabled = false;
            cameraTop.enabled = true;
        }
    }

    public void OnTriggerExit(Collider collider)
    {
        TriggerRigidBody triggerRigidBody = null;
        triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));

        if(triggerRigidBody)
        {
            cameraTop.enabled = false;
            // The camera remembered on the latest entry is restored, which requires that some
            // entry recorded one.
            currentCam.enabled = true;
        }
    }
}
