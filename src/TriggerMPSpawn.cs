/*
 * Moves go from one multiplayer spawn point to the next while this trigger overlaps other spawn
 * triggers. The trigger callbacks keep qty as the count of those overlaps, only in multiplayer
 * once activated; Check, started 0.1 seconds after Start, calls TryNextSP every physics step until
 * qty reaches zero, then destroys this object a second later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerMPSpawn : MonoBehaviour {
	
	public GameObject go;
	
	private StatusManager statusManager;
	private LoadCars loadCars;
	
	[HideInInspector] public bool activated;
	[HideInInspector] public int counter;
	[HideInInspector] public int qty;
	
	public IEnumerator Start () {
		yield return new WaitForSeconds(0.1f);
		StartCoroutine(Check());
	}
	
	public IEnumerator Check () {
		// If qty is already zero when the check begins, go stays put and the object is removed
		// after one second.
		while(qty>0)
		{
			TryNextSP();
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(1);
		Destroy(transform.gameObject);
		
	}
	
	public void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		loadCars = (LoadCars)GameObject.Find("LevelManager").GetComponent(typeof(LoadCars));
	}
	
	public void OnTriggerEnter (Collider collider) {
		TriggerMPSpawn trigger;
		TriggerMPSpawnTrailer triggerTrailer;

        trigger = (TriggerMPSpawn)collider.GetComponent(typeof(TriggerMPSpawn));
        triggerTrailer = (TriggerMPSpawnTrailer)collider.GetComponent(typeof(TriggerMPSpawnTrailer));
        if(trigger || triggerTrailer)
        	if(statusManager.isMp && activated)
        	    qty++;
	}
	
	public void OnTriggerExit (Collider collider) {
		TriggerMPSpawn trigger;
		TriggerMPSpawnTrailer triggerTrailer;

        trigger = (TriggerMPSpawn)collider.GetComponent(typeof(TriggerMPSpawn));
        triggerTrailer = (TriggerMPSpawnTrailer)collider.GetComponent(typeof(TriggerMPSpawnTrailer));
        if(trigger || triggerTrailer)
        	if(statusManager.isMp && activated)
        	    qty--;
	}
	
	public void TryNextSP () {
		// counter starts at 0, so the first try uses spawn point 1; running past the end of
		// mpSpawnPoints wraps back to the first spawn point.
		counter++;
		if(counter >= loadCars.mpSpawnPoints.Length)
			counter = 0;
		print("Truck TryNext");
		go.transform.position = loadCars.mpSpawnPoints[counter].position;
        go.transform.rotation = loadCars.mpSpawnPoints[counter].rotation;
	}
	
}
