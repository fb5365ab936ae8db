/*
 * Switches the map lights when a collider carrying CheckSecureProjectors enters or leaves this
 * trigger, but only while the level's lightsOn count is at least 1.
 */
using UnityEngine;

[System.Serializable]
public class MapLightsTrigger : MonoBehaviour 
{
	private LevelManager levelManager;
	private SunManager sunManager;
	public LightsControlMap lightsControlMap;
	
	public bool onTrigger;
	
	void  OnTriggerEnter ( Collider collider  ){
		 CheckSecureProjectors project= null;
		 project=(CheckSecureProjectors)collider.GetComponent(typeof(CheckSecureProjectors));
		// The lights change only when shadowOff is set, while onTrigger records presence whether
		// or not they change.
		if(project && levelManager.lightsOn >= 1 && sunManager.shadowOff)EnableLight();
		if(project && levelManager.lightsOn >= 1)onTrigger=true;
	}

	void  OnTriggerExit ( Collider collider  ){
		 CheckSecureProjectors project= null;
	 		project=(CheckSecureProjectors)collider.GetComponent(typeof(CheckSecureProjectors));
		if(project && levelManager.lightsOn >= 1 && sunManager.shadowOff)DisableLight();
		if(project && levelManager.lightsOn >= 1)onTrigger=false;
	}

	public void  EnableLight (){
		StartCoroutine(lightsControlMap.LightsOn());
	}
	
	public void  DisableLight (){
		lightsControlMap.LightsOff();
	}

	/// <summary>
	/// Resolves the managers by object name; both trigger handlers read them without null checks.
	/// </summary>
	void  Main (){
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		sunManager = (SunManager)GameObject.Find("LevelManager").GetComponent(typeof(SunManager));
		lightsControlMap = (LightsControlMap)GetComponent(typeof(LightsControlMap));
	}
}
