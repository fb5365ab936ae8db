/*
 * Tracks in StatusManager.parkedBig whether a collider carrying checkSecureParking sits inside
 * this large parking trigger, except during chassis-only jobs; entering during a mission also
 * opens a generic text panel.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Parse;

[Serializable]
public class TriggerParkingBIG : MonoBehaviour
{
	private StatusManager statusManager;
	private LevelManager levelManager;
	public PanelsManagerInGame panelsManagerInGame;
	
	public TriggerParkingBIG()
	{
	}
	
	public virtual void OnTriggerEnter(Collider collider)
	{
		checkSecureParking checkSecureParking = default(checkSecureParking);
		checkSecureParking = ((checkSecureParking)collider.GetComponent(typeof(checkSecureParking)));
		// Entry needs an active mission but exit does not, so leaving always clears parkedBig,
		// even outside a mission.
		if (((bool)checkSecureParking && !statusManager.onlyChasisJob) && levelManager.isInMission)
		{
			statusManager.parkedBig = true;
			panelsManagerInGame.OpenPanel("PanelGenericText", 5, (((float)7)));
		}
	}
	
	public virtual void OnTriggerExit(Collider collider)
	{
		checkSecureParking checkSecureParking = default(checkSecureParking);
		checkSecureParking = ((checkSecureParking)collider.GetComponent(typeof(checkSecureParking)));
		if (((bool)checkSecureParking && !statusManager.onlyChasisJob))
		{
			statusManager.parkedBig = false;
		}
	}
	
	/// <summary>
	/// Fills the three references that both trigger callbacks read; they are null until this has
	/// run.
	/// </summary>
	public virtual void Main()
	{
		statusManager = ((StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager)));
		levelManager = ((LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager)));
		panelsManagerInGame = ((PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame)));

	}

}
