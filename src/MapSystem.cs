/*
 * Drives a top-down minimap: a repeating coroutine keeps a player marker on the tracked object's
 * position and heading, and points a target marker at the current job goal, such as a trailer,
 * cargo zone or parking zone. Clicked cycles three zoom levels. Each level sets the map camera's
 * orthographic size and a matching scale for every marker. Each click also starts a countdown that
 * hides the map again after about five seconds. References come from Main, and the fuel and repair
 * markers' starting rotations are kept so a zoom change can put them back.
 */
using UnityEngine;

using System.Collections;



public class MapSystem : MonoBehaviour
{
	 BotonEnganche botonEnganche;

	 LevelManager levelManager;

	 StatusManager statusManager;

	 PanelsManagerInGame panelsManagerInGame;

	 public Camera camMap;

	 public GameObject cameraMap;

	 public GameObject camMapTarget;

	 public GameObject playerMap;

	 public GameObject mapTarget;

	 public GameObject mapFuel1;

	 public GameObject mapFuel2;

	 public GameObject mapRepair1;

	 public GameObject mapRepair2;

	 public GameObject mapRepair3;

	 public GameObject acoplado;

	 public UILabel city1Name;

	 public UILabel city2Name;

	 public UILabel city3Name;

	 /// <summary>
	 /// Current zoom level, 1 to 3. Starting at 3 means the first Clicked goes to level 1, the
	 /// closest view.
	 /// </summary>
	 public int mapZoom = 3;

	 /// <summary>
	 /// Cache of objects tagged "MapGiz". It is refilled by every rescale, so it can go stale
	 /// between calls.
	 /// </summary>
	 public GameObject[] mapGizs;

	 public Texture[] textures;

	 public MeshRenderer mapRenderer;

	 public bool freeRide;

	 public bool bigMapOn;

	 /// <summary>
	 /// Rotation each icon had when captured, restored by Clicked and SetZoomAgain after MapManager
	 /// has been turning the icons.
	 /// </summary>
	 public Quaternion fuel1InitRot;

	 public Quaternion fuel2InitRot;

	 public Quaternion repair1InitRot;

	 public Quaternion repair2InitRot;

	 public Quaternion repair3InitRot;

	 /// <summary>
	 /// Seconds left before Timer hides the map. Timer resets it to 5 on every call.
	 /// </summary>
	 public float timer;

	 /// <summary>
	 /// True when no countdown is running. Timer only starts a countdown loop while this is true.
	 /// </summary>
	 public bool timerStoped = true;

	 public virtual void Awake()
	{
		// Destroy on a component takes effect at the end of the frame, so Awake keeps running. The
		// separate check below is what stops the object lookups on the server.
		if (MPServer.isServerMP)
		{
			Destroy(this);
		}
		if (!MPServer.isServerMP)
		{
			// GameObject.Find only returns active objects. A missing or inactive icon leaves null
			// here, and the rotation reads that follow then throw.
			mapFuel1 = GameObject.Find("FuelMap1");
			mapFuel2 = GameObject.Find("FuelMap2");
			mapRepair1 = GameObject.Find("RepairMap1");
			mapRepair2 = GameObject.Find("RepairMap2");
			mapRepair3 = GameObject.Find("RepairMap3");
			fuel1InitRot = mapFuel1.transform.rotation;
			fuel2InitRot = mapFuel2.transform.rotation;
			repair1InitRot = mapRepair1.transform.rotation;
			repair2InitRot = mapRepair2.transform.rotation;
			repair3InitRot = mapRepair3.transform.rotation;
			return;
		}
	}
	
	public virtual void Start()
	{
		((Camera)camMap.GetComponent(typeof(Camera))).enabled = false;
		panelsManagerInGame.mapEnabled = false;
		// The rotations are captured again here, before MapManager starts and begins turning the
		// icons.
		fuel1InitRot = mapFuel1.transform.rotation;
		fuel2InitRot = mapFuel2.transform.rotation;
		repair1InitRot = mapRepair1.transform.rotation;
		repair2InitRot = mapRepair2.transform.rotation;
		repair3InitRot = mapRepair3.transform.rotation;
		// Each label keeps its existing text unless a saved name exists for it.
		if (PlayerPrefs.HasKey("City1Name"))
		{
			city1Name.text = PlayerPrefs.GetString("City1Name");
		}
		if (PlayerPrefs.HasKey("City2Name"))
		{
			city2Name.text = PlayerPrefs.GetString("City2Name");
		}
		if (PlayerPrefs.HasKey("City3Name"))
		{
			city3Name.text = PlayerPrefs.GetString("City3Name");
		}
		// MapManager loops forever, so it runs until this component is destroyed or disabled.
		StartCoroutine(MapManager());
		// GetInt returns 0 for a missing key, so a player with no saved mission flag is also
		// treated as in free ride.
		if (PlayerPrefs.GetInt("IsInMission") == 0)
		{
			freeRide = true;
		}
		// The giz markers are only rescaled when this peer is connected as a client or server.
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
		{
			StartCoroutine(SetZoom());
		}
	}
	
	/// <summary>
	/// Runs every 0.1 seconds. The player marker takes the tracked object's x and z but keeps its
	/// own height, so it stays in the map camera's plane. A yaw of y+180 with a -90 tilt lays the
	/// flat sprite on the map, facing the opposite way from the tracked object.
	/// </summary>
	public virtual System.Collections.IEnumerator MapManager()
	{
		for (; ; )
		{
			playerMap.transform.position = new Vector3(camMapTarget.transform.position.x, playerMap.transform.position.y, playerMap.transform.position.z);
			playerMap.transform.position = new Vector3(playerMap.transform.position.x, playerMap.transform.position.y, camMapTarget.transform.position.z);
			playerMap.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
			// With the small map showing, the icons turn with the player's heading. Otherwise they
			// keep whatever rotation was last set, for example the one restored by Clicked.
			if (!bigMapOn)
			{
				mapFuel1.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
				mapFuel2.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
				mapRepair1.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
				mapRepair2.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
				mapRepair3.transform.rotation = Quaternion.Euler(-90, (camMapTarget.transform.rotation.eulerAngles.y + 180), 0);
			}
			if (!freeRide)
			{
				// On a chassis-only job, the target is the first active parking zone once the
				// truck is loaded, or the first active cargo zone before that. Index 0 wins over
				// 1, and 1 over 2. If no zone is active, the target stays where it was.
				if (statusManager.onlyChasisJob)
				{
					if (statusManager.truckLoaded)
					{
						if (levelManager.parkingZone[0].activeSelf)
						{
							mapTarget.transform.position = new Vector3(levelManager.parkingZone[0].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[0].transform.position.z);
						}
						else if (levelManager.parkingZone[1].activeSelf)
						{
							mapTarget.transform.position = new Vector3(levelManager.parkingZone[1].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[1].transform.position.z);
						}
						else if (levelManager.parkingZone[2].activeSelf)
						{
							mapTarget.transform.position = new Vector3(levelManager.parkingZone[2].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[2].transform.position.z);
						}
					}
					else if (levelManager.cargoZone[0].activeSelf)
					{
						mapTarget.transform.position = new Vector3(levelManager.cargoZone[0].transform.position.x, mapTarget.transform.position.y, levelManager.cargoZone[0].transform.position.z);
					}
					else if (levelManager.cargoZone[1].activeSelf)
					{
						mapTarget.transform.position = new Vector3(levelManager.cargoZone[1].transform.position.x, mapTarget.transform.position.y, levelManager.cargoZone[1].transform.position.z);
					}
					else if (levelManager.cargoZone[2].activeSelf)
					{
						mapTarget.transform.position = new Vector3(levelManager.cargoZone[2].transform.position.x, mapTarget.transform.position.y, levelManager.cargoZone[2].transform.position.z);
					}
				}
				else if (!botonEnganche.enganchado)
				{
					mapTarget.transform.position = new Vector3(acoplado.transform.position.x, mapTarget.transform.position.y, acoplado.transform.position.z);
				}
				else if (levelManager.parkingZone[0].activeSelf)
				{
					mapTarget.transform.position = new Vector3(levelManager.parkingZone[0].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[0].transform.position.z);
				}
				else if (levelManager.parkingZone[1].activeSelf)
				{
					mapTarget.transform.position = new Vector3(levelManager.parkingZone[1].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[1].transform.position.z);
				}
				else if (levelManager.parkingZone[2].activeSelf)
				{
					mapTarget.transform.position = new Vector3(levelManager.parkingZone[2].transform.position.x, mapTarget.transform.position.y, levelManager.parkingZone[2].transform.position.z);
				}
			}
			else if (mapTarget.transform.position.x != 100000)
			{
				mapTarget.transform.position = new Vector3(100000, mapTarget.transform.position.y, mapTarget.transform.position.z);
			}
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Calling this again while a countdown runs only resets timer to 5, which extends the current
	/// countdown rather than starting a second one. The loop takes about 50 ticks of 0.1 seconds,
	/// then hides the map camera and clears mapEnabled.
	/// </summary>
	public virtual System.Collections.IEnumerator Timer()
	{
		timer = 5;
		if (timerStoped)
		{
			timerStoped = false;
			while (timer > 0)
			{
				timer -= 0.1f;
				yield return new WaitForSeconds(0.1f);
			}
			timerStoped = true;
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = false;
			panelsManagerInGame.mapEnabled = false;
		}
	}
	
	/// <summary>
	/// Each call moves one step through the cycle 3→1→2→3. Because the branches are else-if, only
	/// one runs per call, even though each one changes mapZoom. A mapZoom outside 1–3 matches no
	/// branch: the map is not shown and no timer starts, but the icon rotations are still reset.
	/// </summary>
	public virtual void Clicked()
	{
		int index = default(int);
		GameObject[] gizs = default(GameObject[]);
		int count = default(int);
		float scaleX = default(float);
		float scaleY = default(float);
		Vector3 gizScale = default(Vector3);
		if (mapZoom == 2)
		{
			mapZoom = 3;
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			// Icon scale grows with the view size: 110, 234 and 600 pair with 500, 1000 and 2000.
			// The player marker keeps an x/y ratio of about 0.7236 at every level, for example
			// 1059.1/1463.7.
			camMap.orthographicSize = 234;
			playerMap.transform.localScale = new Vector3(1059.1f, 1463.7f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(1000, 1000, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(1000, 1000, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(1000, 1000, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(1000, 1000, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(1000, 1000, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(1000, 1000, mapRepair3.transform.localScale.z);
			StartCoroutine(Timer());
		}
		else if (mapZoom == 1)
		{
			mapZoom = 2;
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			camMap.orthographicSize = 600;
			playerMap.transform.localScale = new Vector3(2678.9f, 3702.3f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(2000, 2000, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(2000, 2000, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(2000, 2000, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(2000, 2000, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(2000, 2000, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(2000, 2000, mapRepair3.transform.localScale.z);
			StartCoroutine(Timer());
		}
		else if (mapZoom == 3)
		{
			mapZoom = 1;
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			camMap.orthographicSize = 110;
			playerMap.transform.localScale = new Vector3(498.4f, 688.8f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(500, 500, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(500, 500, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(500, 500, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(500, 500, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(500, 500, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(500, 500, mapRepair3.transform.localScale.z);
			StartCoroutine(Timer());
		}
		// Icons go back to their captured rotations, which is the orientation they keep while
		// bigMapOn is set.
		mapFuel1.transform.rotation = fuel1InitRot;
		mapFuel2.transform.rotation = fuel2InitRot;
		mapRepair1.transform.rotation = repair1InitRot;
		mapRepair2.transform.rotation = repair2InitRot;
		mapRepair3.transform.rotation = repair3InitRot;
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
		{
			// Every "MapGiz" object takes the player marker's x and y divided by 1.2, and its own
			// z is kept. At zoom 1 this gives about 415.3 by 574.
			mapGizs = GameObject.FindGameObjectsWithTag("MapGiz");
			index = 0;
			gizs = mapGizs;
			for (count = gizs.Length; index < count; index++)
			{
				scaleX = playerMap.transform.localScale.x / 1.2f;
				gizScale = gizs[index].transform.localScale;
				gizScale.x = scaleX;
				gizs[index].transform.localScale = gizScale;
				scaleY = playerMap.transform.localScale.y / 1.2f;
				gizScale = gizs[index].transform.localScale;
				gizScale.y = scaleY;
				gizs[index].transform.localScale = gizScale;
			}
		}
	}
	
	/// <summary>
	/// Reapplies the scales for the current mapZoom without moving to the next level. Unlike
	/// Clicked, it starts Timer even when mapZoom is outside 1–3.
	/// </summary>
	public virtual void SetZoomAgain()
	{
		int index = default(int);
		GameObject[] gizs = default(GameObject[]);
		int count = default(int);
		float scaleX = default(float);
		float scaleY = default(float);
		Vector3 gizScale = default(Vector3);
		if (mapZoom == 3)
		{
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			camMap.orthographicSize = 234;
			playerMap.transform.localScale = new Vector3(1059.1f, 1463.7f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(1000, 1000, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(1000, 1000, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(1000, 1000, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(1000, 1000, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(1000, 1000, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(1000, 1000, mapRepair3.transform.localScale.z);
		}
		else if (mapZoom == 2)
		{
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			camMap.orthographicSize = 600;
			playerMap.transform.localScale = new Vector3(2678.9f, 3702.3f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(2000, 2000, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(2000, 2000, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(2000, 2000, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(2000, 2000, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(2000, 2000, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(2000, 2000, mapRepair3.transform.localScale.z);
		}
		else if (mapZoom == 1)
		{
			((Camera)camMap.GetComponent(typeof(Camera))).enabled = true;
			panelsManagerInGame.mapEnabled = true;
			camMap.orthographicSize = 110;
			playerMap.transform.localScale = new Vector3(498.4f, 688.8f, playerMap.transform.localScale.z);
			mapTarget.transform.localScale = new Vector3(500, 500, mapTarget.transform.localScale.z);
			mapFuel1.transform.localScale = new Vector3(500, 500, mapFuel1.transform.localScale.z);
			mapFuel2.transform.localScale = new Vector3(500, 500, mapFuel2.transform.localScale.z);
			mapRepair1.transform.localScale = new Vector3(500, 500, mapRepair1.transform.localScale.z);
			mapRepair2.transform.localScale = new Vector3(500, 500, mapRepair2.transform.localScale.z);
			mapRepair3.transform.localScale = new Vector3(500, 500, mapRepair3.transform.localScale.z);
		}
		StartCoroutine(Timer());
		mapFuel1.transform.rotation = fuel1InitRot;
		mapFuel2.transform.rotation = fuel2InitRot;
		mapRepair1.transform.rotation = repair1InitRot;
		mapRepair2.transform.rotation = repair2InitRot;
		mapRepair3.transform.rotation = repair3InitRot;
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
		{
			mapGizs = GameObject.FindGameObjectsWithTag("MapGiz");
			index = 0;
			gizs = mapGizs;
			for (count = gizs.Length; index < count; index++)
			{
				scaleX = playerMap.transform.localScale.x / 1.2f;
				gizScale = gizs[index].transform.localScale;
				gizScale.x = scaleX;
				gizs[index].transform.localScale = gizScale;
				scaleY = playerMap.transform.localScale.y / 1.2f;
				gizScale = gizs[index].transform.localScale;
				gizScale.y = scaleY;
				gizs[index].transform.localScale = gizScale;
			}
		}
	}
	
	/// <summary>
	/// After a one-second wait, swaps the map texture. number must be a valid index into textures,
	/// or the assignment throws IndexOutOfRangeException.
	/// </summary>
	public virtual System.Collections.IEnumerator SetMap(int number)
	{
		yield return new WaitForSeconds(1);
		mapRenderer.material.mainTexture = textures[number];
	}
	
	/// <summary>
	/// After a one-second wait, sizes the "MapGiz" objects from the player marker's current scale
	/// without changing the zoom level. Objects that get the tag during the wait are included.
	/// </summary>
	public virtual System.Collections.IEnumerator SetZoom()
	{
		yield return new WaitForSeconds(1);
		mapGizs = GameObject.FindGameObjectsWithTag("MapGiz");
		int index = 0;
		GameObject[] gizs = mapGizs;
		int count = gizs.Length;
		while (index < count)
		{
			float scaleX = playerMap.transform.localScale.x / 1.2f;
			Vector3 gizScale = gizs[index].transform.localScale;
			gizScale.x = scaleX;
			gizs[index].transform.localScale = gizScale;
			float scaleY = playerMap.transform.localScale.y / 1.2f;
			gizScale = gizs[index].transform.localScale;
			gizScale.y = scaleY;
			gizs[index].transform.localScale = gizScale;
			index++;
		}
	}
	
	/// <summary>
	/// Main runs after Awake and before Start and sets these references. The
	/// methods above need them assigned before they run.
	/// </summary>
	public virtual void Main()
	{
		// A missing object makes GetComponent throw NullReferenceException. The three manager
		// components are all read from the single "LevelManager" object.
		botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		// camMap and cameraMap refer to the same scene object, one as its Camera component and one
		// as the GameObject itself.
		camMap = (Camera)GameObject.Find("CameraMap").GetComponent(typeof(Camera));
		cameraMap = GameObject.Find("CameraMap");
		camMapTarget = GameObject.Find("ShadowGO");
		playerMap = GameObject.Find("PlayerMap");
		mapTarget = GameObject.Find("TargetMap");
		acoplado = GameObject.Find("Acoplado");
		city1Name = (UILabel)GameObject.Find("City1Label").GetComponent(typeof(UILabel));
		city2Name = (UILabel)GameObject.Find("City2Label").GetComponent(typeof(UILabel));
		city3Name = (UILabel)GameObject.Find("City3Label").GetComponent(typeof(UILabel));
		mapRenderer = (MeshRenderer)GameObject.Find("Map").GetComponent(typeof(MeshRenderer));
	}
}
