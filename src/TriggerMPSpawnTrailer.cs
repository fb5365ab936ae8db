/*
 * Moves a trailer object off an occupied multiplayer spawn point on clients. The trigger callbacks
 * use qty to count the other spawn-trigger colliders that overlap this one while multiplayer is on
 * and activated is set. Shortly after Start, the Check loop moves go to the next spawn point of
 * the current log list on each fixed step while qty stays above zero. Once nothing overlaps, the
 * whole object is destroyed a second later. Main must fill the three manager references before the
 * triggers and TryNextSP run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class TriggerMPSpawnTrailer : MonoBehaviour
{
	public GameObject go;
	private StatusManager statusManager;
	private LoadCars loadCars;
	private BotonEnganche botonEnganche;
	[HideInInspector]
	public bool activated;
	[HideInInspector]
	public int counter;
	[HideInInspector]
	public int qty;
	
	
	public TriggerMPSpawnTrailer()
	{
	}
	
	public virtual void Awake()
	{
		// Only on the multiplayer server is this component removed; the coroutines in Start then
		// never run there, but the game object stays.
		if (MPServer.isServerMP)
		UnityEngine.Object.Destroy(this);
		return;
	}

	public virtual IEnumerator Start()
	{
		// Check first reads qty only after 0.1 s; if qty is still zero then, the loop is skipped
		// and the object is destroyed a second later.
		yield return new WaitForSeconds(0.1f);
		this.StartCoroutine_Auto(this.Check());
	}
	
	public virtual IEnumerator Check()
	{
		while (qty > 0)
		{
			this.TryNextSP();
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(((float)1));
		UnityEngine.Object.Destroy(this.transform.gameObject);
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		TriggerMPSpawn triggerMPSpawn = default(TriggerMPSpawn);
		triggerMPSpawn = ((TriggerMPSpawn)collider.GetComponent(typeof(TriggerMPSpawn)));
		TriggerMPSpawnTrailer triggerMPSpawnTrailer = default(TriggerMPSpawnTrailer);
		triggerMPSpawnTrailer = ((TriggerMPSpawnTrailer)collider.GetComponent(typeof(TriggerMPSpawnTrailer)));
		if (((bool)triggerMPSpawn || (bool)triggerMPSpawnTrailer))
		{
			// Overlaps are counted only while multiplayer and activated are both true, so an exit
			// after activated was cleared leaves qty unchanged; enter and exit must see the same
			// flags to keep the count balanced.
			if (statusManager.isMp && activated)
			{
				qty++;
			}
		}
	}
	
	public virtual void OnTriggerExit(Collider collider)
	{
		TriggerMPSpawn triggerMPSpawn = default(TriggerMPSpawn);
		triggerMPSpawn = ((TriggerMPSpawn)collider.GetComponent(typeof(TriggerMPSpawn)));
		TriggerMPSpawnTrailer triggerMPSpawnTrailer = default(TriggerMPSpawnTrailer);
		triggerMPSpawnTrailer = ((TriggerMPSpawnTrailer)collider.GetComponent(typeof(TriggerMPSpawnTrailer)));
		if (((bool)triggerMPSpawn || (bool)triggerMPSpawnTrailer))
		{
			if (statusManager.isMp && activated)
			{
				qty--;
			}
		}
	}
	
	public virtual void TryNextSP()
	{
		print("Trailer TryNextSP");
		// counter is raised before indexing, so the first try uses spawn point 1, not 0; past the
		// end of the spawn point array it wraps back to the first.
		counter++;
		// Values of mpLogSP other than 1 to 3 move nothing, though counter still advances.
		if (loadCars.mpLogSP == 1)
		{
			if (counter >= loadCars.mpLog1SpawnPoints.Length)
				counter = 0;
			// The joint is tied to the player body and the trailer is made kinematic only around
			// the position and rotation change, then both are released right after.
			botonEnganche.configurableJoint.connectedBody = botonEnganche.player;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = true;
			go.transform.position = loadCars.mpLog1SpawnPoints[counter].position;
			go.transform.rotation = loadCars.mpLog1SpawnPoints[counter].rotation;
			botonEnganche.configurableJoint.connectedBody = null;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = false;
		}
		else if (loadCars.mpLogSP == 2)
		{
			if (counter >= loadCars.mpLog2SpawnPoints.Length)
				counter = 0;
			botonEnganche.configurableJoint.connectedBody = botonEnganche.player;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = true;
			go.transform.position = loadCars.mpLog2SpawnPoints[counter].position;
			go.transform.rotation = loadCars.mpLog2SpawnPoints[counter].rotation;
			botonEnganche.configurableJoint.connectedBody = null;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = false;
		}
		else if (loadCars.mpLogSP == 3)
		{
			if (counter >= loadCars.mpLog3SpawnPoints.Length)
				counter = 0;
			botonEnganche.configurableJoint.connectedBody = botonEnganche.player;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = true;
			go.transform.position = loadCars.mpLog3SpawnPoints[counter].position;
			go.transform.rotation = loadCars.mpLog3SpawnPoints[counter].rotation;
			botonEnganche.configurableJoint.connectedBody = null;
			((Rigidbody)botonEnganche.acoplado.GetComponent(typeof(Rigidbody))).isKinematic = false;
		}
	}
	
	public virtual void Main()
	{
		statusManager = ((StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager)));
		loadCars = ((LoadCars)GameObject.Find("LevelManager").GetComponent(typeof(LoadCars)));
		botonEnganche = ((BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche)));

	}

}
