using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NaftaTrigger : MonoBehaviour
{
    //========VARIABLES========

    //This variable is to refresh the fuel status:
        private StatusManager statusManager;

    //This variable is to open the font to full fuel gauge:
        public PanelsManagerInGame panelsManagerInGame;

    //This variable is to check if the engine is on:
        private DashboardManager dashboardManager;

    //This variable is to disable the nafta zone:
        public MeshRenderer naftaZone;

    //This one is to check if the player awaits time to fulfill the fuel:
        public bool waitTime;

    //===FUNCTIONS===
    //This function is to destroy this trigger in multiplayer mode:
        public virtual void Awake()
        {
            // On a multiplayer server only this component is removed; its game object stays.
            if (MPServer.isServerMP) Destroy(this);
        }

        //Start the coroutine:
        public virtual void Start()
        {
            StartCoroutine(Timer());
        }

        //This function is the timer to unlock the trigger:
        public virtual IEnumerator Timer()
        {
            // The trigger ignores the car for its first second, so a car placed inside the zone at
            // load does not open the fuel panels.
            yield return new WaitForSeconds(1);
            waitTime = true;
        }

        //This function check if the player is into the fuelzone:
        public virtual IEnumerator OnTriggerEnter(Collider collider)
        {
            // The short wait lets the entry settle before the engine state is read.
            yield return new WaitForSeconds(0.1f);

            SecureNafta secureNafta = null;
            secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
            // Only colliders carrying SecureNafta count, so other objects passing through the zone
            // are ignored.
            if (secureNafta && waitTime)
            {
                naftaZone.enabled = false;
                statusManager.inFuelArea = true;
                panelsManagerInGame.OpenFondoStopEngine();

                // The refuelling panel opens only if the engine is already off on entry; otherwise
                // the stop-engine prompt stays shown.
                if (dashboardManager.engineOn == false)
                {
                    statusManager.RefreshAguja();
                    panelsManagerInGame.OpenFondoNafta();
                    panelsManagerInGame.CloseControls();
                }
            }
        }

        //This function check if the player is out of the fuelzone:
        public virtual void OnTriggerExit(Collider collider)
        {
            // Compared with panelNaftaStatus so the fuel panel is closed only when it is open.
            bool panelStatus = true;

            SecureNafta secureNafta = null;
            secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
            if (secureNafta)
            {
                naftaZone.enabled = true;
                panelsManagerInGame.CloseFondoStopEngine();

                if (panelsManagerInGame.panelNaftaStatus == panelStatus)
                    panelsManagerInGame.CloseFondoNafta();

                panelsManagerInGame.OpenControls();

                statusManager.inFuelArea = false;
                // Leaving the zone stops any refuelling that is running, as well as clearing the
                // in-area flag.
                statusManager.cargando = false;
            }

        }

    //This funcion excute all of the in the beggining:
        public virtual void Main()
        {
            //These are the trees to find the scripts "StatusManager" and "PanelsManagerInGame":
            statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
            // Main finds these by the scene object names "LevelManager" and "Player"; if either is
            // missing the lookups fail.
            panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));

            //This is the tree to find the script "DashboardManager":
            dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));

            //This is the tree to find the mesh renderer to disable it to show the refreshed fuel tank:
            naftaZone = (MeshRenderer)gameObject.transform.parent.gameObject.GetComponentInChildren(typeof(MeshRenderer));
        }
}
