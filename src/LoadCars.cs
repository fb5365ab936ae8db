/*
 * Spawns the player's truck and trailer when a level loads, using positions and choices saved in
 * PlayerPrefs, then watches for the truck getting stuck. Awake picks the spawn points and creates
 * both objects, locally or over the network. Start begins the automatic hitch attempt and, outside
 * multiplayer, the stuck check. Start and its coroutines use references that Main looks up, so
 * Main must run before Start.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadCars : MonoBehaviour {
	
	//Hide Toolbar Script
	private ToolbarControl toolbarControl;
	private DetectJoint detectJoint;
	private BotonEnganche botonEnganche;
	
	private StatusManager statusManager;
	private LevelManager levelManager;
	private PanelsManagerInGame panelsManagerInGame;
	private PauseManager pauseManager;
	private BotonAcelerador botonAcelerador;
	
	//Multiplayer spawn points!
	public Transform[] mpSpawnPoints;
	
	public Transform[] mpLog1SpawnPoints;
	public Transform[] mpLog2SpawnPoints;
	public Transform[] mpLog3SpawnPoints;
	/// <summary>
	/// Set to 1, 2 or 3 to match whichever logistics trailer spawn point was chosen from travel.
	/// </summary>
	public int mpLogSP;
	
	//Multiplayer pieces!
	public int travel;
	
	
	//Necesarios para instanciación
	public Transform spawnPoint;
	public Transform spawnPointTrailer;
	public GameObject player;
	public GameObject trailer;
	
	//Para las coordenadas
	public bool coordenadasCargadas = false;
	public float autoRespawnTimer = 0;
	
	public Vector3 lastPositionTrailer;
	public Quaternion lastRotationTrailer;
	
	public Transform sPLastPositionTrailer;
	
	public Vector3 lastPosition;
	public Quaternion lastRotation;
	
	public Transform sPLastPosition;
	
	//Camion Actual
	public int currentTruck;
	
	public virtual void Awake(){
		if(MPServer.isServerMP) Destroy(this);
		
		// Destroy above takes effect only later, so this guard is what keeps the rest of Awake
		// from running on the server.
		if(!MPServer.isServerMP){
		
			Time.timeScale = 1;
			// The selected truck number is part of every saved key below, so each truck keeps its
			// own position, for example truck 2 reads truck2PosX.
			currentTruck = PlayerPrefs.GetInt("truck");	//Obtiene el número del camion que fue seleccionado
			
			travel  = PlayerPrefs.GetInt("travel");
			
			//Instancia las plataformas invisibles
			sPLastPosition = GameObject.Find("SPLastPosition").transform;
			sPLastPositionTrailer = GameObject.Find("SPLastPositionTrailer").transform;
			
			//Caga las coordenadas del Camion
			lastPosition.x = PlayerPrefs.GetFloat("truck" + currentTruck + "PosX");
			lastPosition.y = PlayerPrefs.GetFloat("truck" + currentTruck + "PosY");
			lastPosition.z = PlayerPrefs.GetFloat("truck" + currentTruck + "PosZ");
			lastRotation.x = PlayerPrefs.GetFloat("truck" + currentTruck + "RotX");
			lastRotation.y = PlayerPrefs.GetFloat("truck" + currentTruck + "RotY");
			lastRotation.z = PlayerPrefs.GetFloat("truck" + currentTruck + "RotZ");
			lastRotation.w = PlayerPrefs.GetFloat("truck" + currentTruck + "RotW");
			
			// The saved pose is copied onto the SPLastPosition and SPLastPositionTrailer markers
			// so they can be used as spawn points below.
			sPLastPosition.position = lastPosition;
			sPLastPosition.rotation = lastRotation;
	
			//Carga las coordenadas del Trailer
			lastPositionTrailer.x = PlayerPrefs.GetFloat("TrailerPosX");
			lastPositionTrailer.y = PlayerPrefs.GetFloat("TrailerPosY");
			lastPositionTrailer.z = PlayerPrefs.GetFloat("TrailerPosZ");
			lastRotationTrailer.x = PlayerPrefs.GetFloat("TrailerRotX");
			lastRotationTrailer.y = PlayerPrefs.GetFloat("TrailerRotY");
			lastRotationTrailer.z = PlayerPrefs.GetFloat("TrailerRotZ");
			lastRotationTrailer.w = PlayerPrefs.GetFloat("TrailerRotW");
			
			sPLastPosition.position = lastPosition;
			sPLastPosition.rotation = lastRotation;
	
			sPLastPositionTrailer.position = lastPositionTrailer;
			sPLastPositionTrailer.rotation = lastRotationTrailer;
	
			//Carga el Camion
			if(PlayerPrefs.GetString("SpawnPointTruck" + currentTruck) == "coordenadas") spawnPoint = GameObject.Find("SPLastPosition").transform; //SpawnPoint del camión actual
			else if(PlayerPrefs.GetString("SpawnPointTruck" + currentTruck) == "fuel") spawnPoint = GameObject.Find("SPFuel").transform;
			else if(PlayerPrefs.GetString("SpawnPointTruck" + currentTruck) == "home") spawnPoint = GameObject.Find("SPHome0").transform;
			else spawnPoint = GameObject.Find("SPHome0").transform;
			
			//Carga el Trailer
			if(PlayerPrefs.GetInt("IsInMission") == 0) spawnPointTrailer = GameObject.Find("SPPlataformaTrailer").transform; //Trailer en plataforma
			else if(PlayerPrefs.GetString("SpawnPointTrailer") == "coordenadas") spawnPointTrailer = GameObject.Find("SPLastPositionTrailer").transform;
			else if(travel == 1 || travel == 3){
				spawnPointTrailer = GameObject.Find("SPLogistica1Trailer0").transform;
				mpLogSP = 1;
			}else if(travel == 2 || travel == 5){
				spawnPointTrailer = GameObject.Find("SPLogistica2Trailer0").transform;
				mpLogSP = 2;
			}else if(travel == 4 || travel == 6){
				spawnPointTrailer = GameObject.Find("SPLogistica3Trailer0").transform;
				mpLogSP = 3;
			}
			
			// A peer that is still connecting is treated as single player, so both objects are
			// created only locally.
			if(Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting){ //No está en Multiplayer
			
				player = Instantiate(Resources.Load("Truck" + PlayerPrefs.GetInt("truck")), spawnPoint.position, spawnPoint.rotation) as GameObject;
				player.name = "Player";
				
				trailer = Instantiate(Resources.Load("Acoplado" + PlayerPrefs.GetInt("trailer")), spawnPointTrailer.position, spawnPointTrailer.rotation) as GameObject;
				trailer.name = "Acoplado";
				
			}else{ //Está en Multiplayer 
			
				// In multiplayer the saved truck position is ignored: the truck always starts at
				// home and the trailer at the logistics point for travel.
				spawnPoint = GameObject.Find("SPHome0").transform;
			
				if(travel == 1 || travel == 3){
					spawnPointTrailer = GameObject.Find("SPLogistica1Trailer0").transform;
					mpLogSP = 1;
				}else if(travel == 2 || travel == 5){
					spawnPointTrailer = GameObject.Find("SPLogistica2Trailer0").transform;
					mpLogSP = 2;
				}else if(travel == 4 || travel == 6){
					spawnPointTrailer = GameObject.Find("SPLogistica3Trailer0").transform;
					mpLogSP = 3;
				}
				
				player = Network.Instantiate(Resources.Load("Truck" + PlayerPrefs.GetInt("truck")), spawnPoint.position, spawnPoint.rotation, 0) as GameObject;
				player.name = "Player";
				
				// Only a trailer that is part of a mission is shared over the network, otherwise
				// each client creates its own copy.
				if(PlayerPrefs.GetInt("IsInMission") == 1){
					trailer = Network.Instantiate(Resources.Load("Acoplado" + PlayerPrefs.GetInt("trailer")), spawnPointTrailer.position, spawnPointTrailer.rotation, 0) as GameObject;
					trailer.name = "Acoplado";
				}
					
				else{
					trailer = Instantiate(Resources.Load("Acoplado" + PlayerPrefs.GetInt("trailer")), spawnPointTrailer.position, spawnPointTrailer.rotation) as GameObject;
					trailer.name = "Acoplado";
				}
				
				print("Arranco el LoadCARS");
			}
		}//Fin chequeo de Multiplayer
	}

	public virtual void Start () {
		
		StartCoroutine(DelayEnganchar());
		
		if(!statusManager.isMp) StartCoroutine(CheckAtascado());
	}
	
	/// <summary>
	/// Runs every 0.3 seconds for as long as the object lives. It adds only one frame's deltaTime
	/// per check, so at 60 fps (about 0.0167 s) it takes about 25 checks in a row, roughly 7.5
	/// seconds, of near-zero speed with throttle applied to pass 0.4. Any check with the truck
	/// moving or no throttle resets the count.
	/// </summary>
	public virtual IEnumerator CheckAtascado() {
		bool checking = true;
		
		while(checking){
		
			if(player.rigidbody.velocity.magnitude < 0.2f && player.GetComponent<CarControl>().motorInput != 0){
			
				autoRespawnTimer += Time.deltaTime;
			
			}else autoRespawnTimer = 0;
			
			if(autoRespawnTimer > 0.4f){
				
				autoRespawnTimer = 0;
				
				// The throttle button and the car input are both cleared so the truck does not
				// keep pushing while the panel is shown.
				botonAcelerador.pressed = false;
				botonAcelerador.estadoAcelerador = 0;
				player.GetComponent<CarControl>().motorInput = 0;
				StartCoroutine(Respawn());
			}
				
		yield return new WaitForSeconds(0.3f);
		}
	}
	
	/// <summary>
	/// Each panel check stops a second stuck report from reopening the panel. The pause comes only
	/// after the frame ends, so the panel is opened before the game pauses.
	/// </summary>
	public virtual IEnumerator Respawn() {
		
		
		if(levelManager.isInMission){
			if(!panelsManagerInGame.panelStuckInJobStatus){
				panelsManagerInGame.CloseAll();
				panelsManagerInGame.OpenPanelStuckInJob();    
				yield return new WaitForEndOfFrame();
				pauseManager.PauseOnly();
			}
		}else{
			if(!panelsManagerInGame.panelStuckStatus){
				panelsManagerInGame.CloseAll();
				panelsManagerInGame.OpenPanelStuck();    
				yield return new WaitForEndOfFrame();
				pauseManager.PauseOnly();
			}
		}
	}
	
	//Intenta enganchar automáticamente
	public virtual IEnumerator DelayEnganchar() {
		
		bool go = true;
		
		yield return new WaitForSeconds(0.1f);
	    
		// Waits 0.1 seconds after Start so the hitch trigger has had time to detect the trailer
		// before the hitch button is pressed.
		if(detectJoint.aptoEnganchar == go) botonEnganche.OnPress(true);
		
		yield return new WaitForSeconds(0.1f);
		
		// transform.position returns a Vector3 copy, so the raised height is set on a local value
		// and then assigned back, lifting the trailer 0.2 units.
		float posTemp = trailer.transform.position.y + 0.2f;
		Vector3 posTrailer = trailer.transform.position;
		posTrailer.y = posTemp;
		trailer.transform.position = posTrailer;
	}
	
	public virtual void Main() {
		//Inicialización de Dependencias
		toolbarControl = GameObject.Find("ButtonToolBar").GetComponent<ToolbarControl>();
		detectJoint = GameObject.Find("EngancheTrigger").GetComponent<DetectJoint>(); 
		botonEnganche = GameObject.Find("EngancheButton").GetComponent<BotonEnganche>(); 
		
		// These come from the same object as this script, the others are found by name in the
		// scene.
		statusManager = GetComponent<StatusManager>(); 
		levelManager = GetComponent<LevelManager>();
		panelsManagerInGame = GetComponent<PanelsManagerInGame>();
		pauseManager = GetComponent<PauseManager>();
		botonAcelerador = GameObject.Find("acelerador").GetComponent<BotonAcelerador>();
	}
}
