/*
 * Saves the game state to PlayerPrefs at regular intervals: the truck's position, rotation, fuel
 * and km, the trailer's transform, the rest time and the sun angle. Start begins the loop when
 * enableSave is set. AutoSave schedules SavePosition after saveTime seconds, and SavePosition
 * schedules AutoSave one second later, so each save comes saveTime + 1 seconds after the previous
 * one. Truck keys carry statusManager.currentTruck, so each truck has its own slot. Main picks the
 * trailer object and must run first.
 */
using UnityEngine;

[System.Serializable]
public class SaveManager : MonoBehaviour
{
    StatusManager statusManager;
    LevelManager levelManager;
    SunManager sunManager;
    BotonEnganche botonEnganche;
    TrailerControl trailerControl;
    public bool isBitren;
    public GameObject player;
    public GameObject trailer;
    public bool enableSave;
    public int saveTime;
    public bool exclusionZone;
    public bool dontChangeSpawn = false;

    public void Awake()
    {
        if (MPServer.isServerMP == true)
            Destroy(this);
    }

    public void Start()
    {
        if(enableSave == true)
            AutoSave();
    }

    public void AutoSave()
    {
        Invoke("SavePosition", saveTime);
    }

    public void SavePosition()
    {
        bool cam = true;
        // In multiplayer only the sun angle is written. In an exclusion zone, position, fuel and
        // km are skipped, but the rest time is still written.
        if (statusManager.isMp == false)
        {
            if (exclusionZone == false)
            {
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "PosX", player.transform.position.x);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "PosY", player.transform.position.y);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "PosZ", player.transform.position.z);
                // The rotation is stored as its four quaternion components, not Euler angles, so
                // all four are needed to rebuild it.
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "RotX", player.transform.rotation.x);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "RotY", player.transform.rotation.y);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "RotZ", player.transform.rotation.z);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "RotW", player.transform.rotation.w);



                // cam is always true, so this test only checks that a mission is active.
                if ((botonEnganche.enganchado == true) && (levelManager.isInMission == cam))
                {
                    PlayerPrefs.SetFloat("TrailerPosX", trailer.transform.position.x);
                    PlayerPrefs.SetFloat("TrailerPosY", trailer.transform.position.y);
                    PlayerPrefs.SetFloat("TrailerPosZ", trailer.transform.position.z);
                    PlayerPrefs.SetFloat("TrailerRotX", trailer.transform.rotation.x);
                    PlayerPrefs.SetFloat("TrailerRotY", trailer.transform.rotation.y);
                    PlayerPrefs.SetFloat("TrailerRotZ", trailer.transform.rotation.z);
                    PlayerPrefs.SetFloat("TrailerRotW", trailer.transform.rotation.w);

                    // While dontChangeSpawn stays false, the spawn key is overwritten with this
                    // fixed value. Setting it keeps the earlier spawn value.
                    if(dontChangeSpawn == false)
                        PlayerPrefs.SetString("SpawnPointTrailer", "coordenadas");
                }

                PlayerPrefs.SetFloat("fuel" + statusManager.currentTruck, statusManager.fuel);
                PlayerPrefs.SetFloat("truck" + statusManager.currentTruck + "km", statusManager.km);

                if(dontChangeSpawn == false)
                    PlayerPrefs.SetString("SpawnPointTruck" + statusManager.currentTruck, "coordenadas");
            }

            // The stored value is timePlayer divided by 60; 300 is stored as 5.
            PlayerPrefs.SetFloat("RestTime", levelManager.timePlayer / 60);
        }

        PlayerPrefs.SetFloat("degrees", sunManager.degrees);
        // Save writes the pending keys to storage now instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();

        if (enableSave == true)
            Invoke("AutoSave", 1);
    }

    public void Main()
    {
        statusManager = GetComponent(typeof(StatusManager)) as StatusManager;
        levelManager = GetComponent(typeof(LevelManager)) as LevelManager;
        sunManager = GetComponent(typeof(SunManager)) as SunManager;
        botonEnganche = GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche)) as BotonEnganche;
        trailerControl = GameObject.Find("Acoplado").GetComponent(typeof(TrailerControl)) as TrailerControl;

        player = GameObject.Find("Player");


        // The Component result converts to bool through Unity's object check. If Acoplado has no
        // ConfigurableJoint, SavePosGO is saved in its place and isBitren is set.
        if (GameObject.Find("Acoplado").GetComponent(typeof(ConfigurableJoint)))
        {
            trailer = GameObject.Find("Acoplado");
        }

        else
        {
            trailer = GameObject.Find("SavePosGO");
            isBitren = true;
        }
    }
}
