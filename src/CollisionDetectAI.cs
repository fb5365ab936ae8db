/*
 * Reacts when a trigger touches a collider that carries DamageAISecure. While the player is alive
 * and detection isn't paused, it opens the damage panel, reports the hit to ResultsManager and
 * pauses detection for 30 seconds. Main links the managers from "LevelManager".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CollisionDetectAI : MonoBehaviour
{
	public StatusManager statusManager;

	public ResultsManager resultsManager;

	public PanelsManagerInGame panelsManagerInGame;

	public bool stopDetect;

	public virtual void OnTriggerEnter(Collider collider)
	{
		DamageAISecure damageAISecure = null;
		damageAISecure = (DamageAISecure)collider.GetComponent(typeof(DamageAISecure));
		if (statusManager.isAlive && !stopDetect && damageAISecure)
		{
			StartCoroutine(panelsManagerInGame.OpenPanelDamageThird());
			resultsManager.ChoqueATercero();
			StartCoroutine(Timer());
		}
	}

	public virtual IEnumerator Timer()
	{
		// stopDetect is set before the wait, so every further contact during the next 30 seconds
		// is ignored.
		stopDetect = true;
		yield return new WaitForSeconds(30);
		stopDetect = false;
	}

	public virtual void Main()
	{
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		resultsManager = (ResultsManager)GameObject.Find("LevelManager").GetComponent(typeof(ResultsManager));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
	}
}
