/*
 * While a collider carrying TriggerRigidBody is inside, this trigger replaces whichever of
 * cam1–cam3 is on with cameraJump and can halve the game speed. On exit it re-enables the
 * remembered camera and restores normal speed.
 */
using UnityEngine;

[System.Serializable]
public class TriggerCameraJump : MonoBehaviour
{

    public Camera cameraJump;
    public bool lowSpeedCam = false;
    public CamaraManager camaraManager;
    public Camera currentCam;

    public void Main()
    {
        camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
    }

    public void OnTriggerEnter(Collider collider)
    {
        bool tempBool = true;
        // The first enabled camera among cam1–cam3 is recorded before the collider is checked, so
        // any entering collider updates currentCam; if none is enabled, the earlier value stays.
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
            cameraJump.enabled = true;
            camaraManager.cam1.enabled = false;
            camaraManager.cam2.enabled = false;
            camaraManager.cam3.enabled = false;

            if(lowSpeedCam)
            {
                // A timeScale of 0.5 runs the game at half speed; exit sets it back to 1, not to
                // whatever value it had before.
                Time.timeScale = 0.5f;
            }
        }
    }

    public void OnTriggerExit(Collider collider)
    {
        TriggerRigidBody triggerRigidBody = null;
        triggerRigidBody = (TriggerRigidBody)collider.GetComponent(typeof(TriggerRigidBody));

        if(triggerRigidBody)
        {
            cameraJump.enabled = false;
            // This re-enables the camera recorded on the most recent entry, so currentCam must
            // have been set by then.
            currentCam.enabled = true;

            if(lowSpeedCam)
            {
                Time.timeScale = 1;
            }
        }
    }
}
