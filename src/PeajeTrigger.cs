/*
 * Runs a toll barrier with a red and a green light when something enters this trigger. A collider
 * carrying SecureNafta starts the longer sequence: a wait, green light, barrier raised and exit
 * trigger enabled. A collider with CollisionDetectAI starts a shorter sequence that also lowers
 * the barrier. The barrier moves through the subirBarrera and bajarBarrera flags set on
 * BarreraControl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PeajeTrigger : MonoBehaviour
{
	private StatusManager statusManager;

	private PanelsManagerInGame panelsManagerInGame;

	private DashboardManager dashboardManager;

	private CamaraManager camaraManager;

	public GameObject semaforoRed;

	public GameObject semaforoGreen;

	public BarreraControl barreraControl;

	public BoxCollider triggerOut;

	public virtual void OnTriggerEnter(Collider collider)
	{
		SecureNafta secureNafta = null;
		secureNafta = (SecureNafta)collider.GetComponent(typeof(SecureNafta));
		CollisionDetectAI collisionDetectAI = default(CollisionDetectAI);
		collisionDetectAI = (CollisionDetectAI)collider.GetComponent(typeof(CollisionDetectAI));
		// The two checks are independent, so a collider carrying both components starts both
		// sequences.
		if (secureNafta)
		{
			this.StartCoroutine(this.AbrirBarrera());
		}
		if (collisionDetectAI)
		{
			this.StartCoroutine(this.AbrirBarreraAI());
		}
	}

	public virtual IEnumerator AbrirBarrera()
	{
		yield return new WaitForSeconds(2f);
		this.semaforoRed.renderer.enabled = false;
		this.semaforoGreen.renderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		this.barreraControl.subirBarrera = true;
		this.triggerOut.enabled = true;
		// This sequence leaves the barrier raised and only switches the lights back to red five
		// seconds later.
		yield return new WaitForSeconds(5f);
		this.semaforoRed.renderer.enabled = true;
		this.semaforoGreen.renderer.enabled = false;
	}

	public virtual IEnumerator AbrirBarreraAI()
	{
		this.semaforoRed.renderer.enabled = false;
		this.semaforoGreen.renderer.enabled = true;
		yield return new WaitForSeconds(0.2f);
		this.barreraControl.subirBarrera = true;
		// In this sequence the lights return to red and the barrier is lowered about 4.2 seconds
		// after entry.
		yield return new WaitForSeconds(4f);
		this.semaforoRed.renderer.enabled = true;
		this.semaforoGreen.renderer.enabled = false;
		this.barreraControl.bajarBarrera = true;
	}

	public virtual void Main()
	{
		this.statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		this.panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		this.dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
		this.camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
	}
}
