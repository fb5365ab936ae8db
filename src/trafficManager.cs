/*
 * Spawns numbered traffic prefabs from Resources, trims the AI cars they bring and removes them
 * again. Awake decides from the saved preference and the network state whether traffic stays on;
 * when it is off, DestroyTraffic removes the "TrafficSP" object and then this component itself.
 * EnableTraffic instantiates "Traffic<n>" at the "SPTraffic<n>" point and waits a frame. It then
 * starts GetTrafficLane, which hides or destroys the lane objects, and SetCars, which counts the
 * "AICar" objects, reports the count to AutomaticLOD and destroys the surplus above limitCars.
 * DisableTraffic destroys the AI cars and the "Traffic<n>" object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TrafficManager : MonoBehaviour
{

    private AutomaticLOD automaticLOD;

    public bool trafficOn;
    public GameObject traffic;
    public GameObject[] trafficLane;
    public GameObject[] trafficCars;

    public int limitCars;

    public void Awake() 
    {
        // Traffic is only kept when there is no live network session; once connected as any peer
        // type it is turned off whatever the saved preference says.
        if(Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
        {
            if(PlayerPrefs.GetInt("trafficOn") == 1)
            {
                trafficOn = true;
            }
            else
            {
                trafficOn = false;
                DestroyTraffic();
            }
        }
        else
        {
            trafficOn = false;
            DestroyTraffic();
        }
    }

    public void Main()
    {
        // SetCars writes to this cached AutomaticLOD, so this must have run before traffic is
        // enabled.
        automaticLOD = (AutomaticLOD)GetComponent(typeof(AutomaticLOD));
    }

    public IEnumerator EnableTraffic(int number)

    {
        // The name check allows one instance per number: calling this twice with 3 spawns
        // "Traffic3" only once, because the clone is renamed to exactly the name looked up here.
        if(!GameObject.Find("Traffic" + number.ToString()))
        {
            Transform spawnPoint = (Transform)GameObject.Find("SPTraffic" + number.ToString()).GetComponent(typeof(Transform));
            traffic = Instantiate(Resources.Load("Traffic" + number.ToString()), spawnPoint.position, spawnPoint.rotation) as GameObject;
            traffic.name = "Traffic" + number.ToString();
            // Waiting to the end of the frame lets the new prefab's lanes and cars be found by tag
            // before the two coroutines search for them.
            yield return new WaitForEndOfFrame();
            StartCoroutine(GetTrafficLane());
            StartCoroutine(SetCars());
        }
    }

    public void DisableTraffic(int number)
    {
        if(GameObject.Find("Traffic" + number.ToString()))
        {
            // The tag search is scene-wide, so every AI car is destroyed, not only those that came
            // with this number.
            trafficCars = GameObject.FindGameObjectsWithTag("AICar");
            for (int i = 0; i < trafficCars.Length; i++)
            {
                Destroy(trafficCars[i]);
            }

            trafficCars = null;

            Destroy(GameObject.Find("Traffic" + number.ToString()));
        }

        Resources.UnloadUnusedAssets();
    }

    public IEnumerator GetTrafficLane()
    {
        yield return new WaitForEndOfFrame();
        trafficLane = GameObject.FindGameObjectsWithTag("TrafficLane");
        // With traffic on, the lanes are only deactivated; with it off, they are destroyed and
        // unused assets are released.
        if(trafficOn)
        {
            for (int i = 0; i < trafficLane.Length; i++)
            {
                trafficLane[i].SetActive(false);
            }
        }
        else
        {
            for(int i = 0; i < trafficLane.Length; i++)
            {
                Destroy(trafficLane[i]);
            }
            Resources.UnloadUnusedAssets();
        }
        yield return new WaitForEndOfFrame();
        trafficLane = null;
    }

    public IEnumerator SetCars()
    {
        yield return new WaitForEndOfFrame();
        trafficCars = GameObject.FindGameObjectsWithTag("AICar");
        automaticLOD.labelFPS.text = trafficCars.Length.ToString();
        automaticLOD.trafficQty = trafficCars.Length;
        yield return new WaitForEndOfFrame();

        // Example: with 25 cars and limitCars 20, trafficDiff is 5, so the first five array
        // entries are destroyed and the rest of the loop does nothing.
        if(trafficCars.Length > limitCars)
        {
            int trafficDiff = (trafficCars.Length - limitCars);
            for (int i = 0; i < trafficCars.Length; i++)
            {
                if(trafficDiff > 0)
                {
                    Destroy(trafficCars[i]);
                    trafficDiff = trafficDiff - 1;
                }
            }
            Resources.UnloadUnusedAssets();
        }
        trafficCars=null;
    }

    public void DestroyTraffic()
    {
        GameObject trafficToDestroy = null;
        trafficToDestroy = GameObject.Find("TrafficSP");
        Destroy(trafficToDestroy);
        Resources.UnloadUnusedAssets();
        Destroy(this);
    }
}
