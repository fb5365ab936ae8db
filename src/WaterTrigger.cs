/*
 * Runs a one-time "truck fell in water" sequence when a collider carrying SecureNafta enters the
 * trigger. It plays a splash sound, starts the camera splash, spawns two particle effects at the
 * truck, raises the trailer joint's break force, applies 100 damage and closes the in-game panels
 * outside multiplayer. Delay then stops the particles, freezes the truck and trailers, and cancels
 * the job or runs the no-job water-fall routine. Start reads statusManager.isBitren, so
 * statusManager must be assigned before Start.
 */
using UnityEngine;
using System.Collections;
    
[System.Serializable]
public class WaterTrigger : MonoBehaviour {

	public AudioSource splashSound;

	public CamaraManager camaraManager;
	public StatusManager statusManager;
	public LevelManager levelManager;
	public BotonEnganche botonEnganche;

	private PanelsManagerInGame panelsManagerInGame;

	public GameObject truckPlayer;
	public GameObject trailer;
	public GameObject trailer2;
	public GameObject splashParticle;
	public GameObject surfaceParticle;

	/// <summary>
	/// Set on the first valid entry so that later contacts from the same fall don't replay the
	/// sequence.
	/// </summary>
	public bool triggerFired;
	
	void Start(){
		if(statusManager.isBitren){
			trailer=GameObject.Find("Bitren0");
			trailer2=GameObject.Find("Bitren1");
		}else{
			trailer=GameObject.Find("Acoplado");
		}
	}

	void Main () {
		splashSound = (AudioSource)GameObject.Find("SoundSplash").GetComponent(typeof(AudioSource));
		camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		botonEnganche  = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		panelsManagerInGame  = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));

		truckPlayer = GameObject.Find("Player");

	}


	void OnTriggerEnter(Collider collider){
		SecureNafta secureNafta = null;
		secureNafta=(SecureNafta)collider.GetComponent(typeof(SecureNafta));
		
		// Colliders without a SecureNafta component are ignored.
		if(secureNafta && !triggerFired){
			triggerFired=true;
			splashSound.Play();

			StartCoroutine(camaraManager.CamaraWaterSplash());


			// Particles spawn at the truck's position but take this trigger's rotation.
			splashParticle = Instantiate(Resources.Load("SplashParticle"), truckPlayer.transform.position,transform.rotation) as GameObject;
			surfaceParticle = Instantiate(Resources.Load("OndasWater"), truckPlayer.transform.position,transform.rotation) as GameObject;
			
			splashParticle.name = "SplashParticle";
			surfaceParticle.name = "OndasWater";

			// The joint is stiffened only when an object named Acoplado exists at this moment.
			if(GameObject.Find("Acoplado")){
				botonEnganche.configurableJoint.breakForce=9999999999;
			}


			statusManager.ApplyDamage(100);

			if(!statusManager.isMp){
				panelsManagerInGame.CloseAll();
			}

			StartCoroutine(Delay());

		}
	}

	IEnumerator Delay(){
		
		// Particles emit for 0.5 s before emission is turned off.
		yield return new WaitForSeconds(0.5f);
		surfaceParticle.particleEmitter.emit=false;
		splashParticle.particleEmitter.emit=false;

		if(!statusManager.isBitren){
			yield return new WaitForSeconds(3);
			// Making the rigidbodies kinematic stops physics from moving the sunken truck any
			// further.
			truckPlayer.rigidbody.isKinematic=true;
			if(GameObject.Find("Acoplado")){
				trailer.rigidbody.isKinematic=true;
			}
		}else{
			yield return new WaitForSeconds(3);
			truckPlayer.rigidbody.isKinematic=true;
			// The trailers are frozen only when an object named Acoplado exists at that point,
			// even in the bitren branch.
			if(GameObject.Find("Acoplado")){
				trailer.rigidbody.isKinematic=true;
				trailer2.rigidbody.isKinematic=true;
			}
		}

		// Either routine runs after the 3.5 s of waiting above.
		if(levelManager.isInMission){
			StartCoroutine(statusManager.CancelJobWaterFall());
		}else{
			StartCoroutine(statusManager.WaterFallNoJob());
		}

	}
}
