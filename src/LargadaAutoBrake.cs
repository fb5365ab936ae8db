/*
 * When a collider carrying checkSecurePlayer enters this trigger, it fully applies the player
 * car's brake for two seconds and destroys the StopCollider box. Main resolves the car components
 * through the LoadCars component on LevelManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LargadaAutoBrake : MonoBehaviour
{
	public BoxCollider stopCollider;
	
	public LoadCars loadCars; 
	public CarControl carControl;
	public LightsControl lightsControl;
	
	/// <summary>
	/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the brake be released
	/// after the wait.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter (Collider collider)
	{
		checkSecurePlayer player = null;
		player = (checkSecurePlayer)collider.GetComponent(typeof(checkSecurePlayer));

		if (player)
		{
			// brakeInput goes to 1 (full brake) and is reset to 0 two seconds later.
			carControl.brakeInput = 1;
			Destroy(stopCollider);
			yield return new WaitForSeconds(2f);
			carControl.brakeInput = 0;
		}
	}
	
	public virtual void Main ()
	{
		stopCollider = (BoxCollider)GameObject.Find("StopCollider").GetComponent(typeof(BoxCollider));
		loadCars = (LoadCars)GameObject.Find("LevelManager").GetComponent(typeof(LoadCars));
		carControl = (CarControl)loadCars.player.GetComponent(typeof(CarControl));
		lightsControl = (LightsControl)loadCars.player.GetComponent(typeof(LightsControl));
	}
}
