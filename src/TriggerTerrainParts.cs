/*
 * When a CheckPart collider enters, switches mesh renderers of the listed terrain parts off and on
 * and shows or hides the water. With traffic on, it sends traffic enable and disable messages to
 * LevelManager. After a delay it records the player's zone and saves the position. Main must run
 * first, because it fills statusManager, levelManager and water.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerTerrainParts : MonoBehaviour
{
	private StatusManager statusManager;
	private LevelManager levelManager;
	
	public int zoneNumber;
	public GameObject[] enableParts;
	public GameObject[] disableParts;
	public int[] enableTraffic;
	public int[] disableTraffic;
	public GameObject water;
	public bool showWater;
	
	public  virtual void Awake ()
	{
		// On the server the water may still be shown, then only this component is removed, not its
		// GameObject.
		if (MPServer.isServerMP)
		{
			if (showWater)
			{
				water = GameObject.Find("WaterSurface"); 
				water.renderer.enabled = true;
			}
			Destroy ( this );  
		}
	}

	public  virtual void OnTriggerEnter ( Collider collider   )
	{
		CheckPart other;
		
		if (!MPServer.isServerMP)
		{
			other = null;
			
			other = ( CheckPart ) collider.GetComponent( typeof( CheckPart ) );
			
			if ( other ) 
			{
				// Parts are disabled before others are enabled, so a part listed in both arrays
				// ends up visible.
				for(int i = 0; i < disableParts.Length ; i++ )
					((MeshRenderer)disableParts[i].GetComponent(typeof(MeshRenderer))).enabled = false;
				for(int o = 0; o < enableParts.Length ; o++ )
					((MeshRenderer)enableParts[o].GetComponent(typeof(MeshRenderer))).enabled = true;
				
				if (levelManager.trafficOn)
				{
					// Each entry is sent as its own message, and the LevelManager object is looked
					// up by name every time.
					for (int i = 0; i < disableTraffic.Length; i ++)
						GameObject.Find("LevelManager").SendMessage("DisableTraffic", disableTraffic[i]);
					for (int i = 0; i < enableTraffic.Length; i ++)
						GameObject.Find("LevelManager").SendMessage("EnableTraffic", enableTraffic[i]);
				}
				
				if (showWater) 
					water.renderer.enabled = true;
				else
					water.renderer.enabled = false;
					
				StartCoroutine (DelayPlayerLocation());
			}
		}
	}
	
	public virtual IEnumerator DelayPlayerLocation()
	{	
		// Example: with zoneNumber 3, after one second the location becomes "parte3", and eight
		// seconds later the position is saved. Every entry starts a new coroutine, so repeated
		// entries schedule several saves.
		yield return new WaitForSeconds(1);
		statusManager.playerLocation = "parte" + zoneNumber.ToString();
		yield return new WaitForSeconds(8);
		GameObject.Find("LevelManager").SendMessage("SavePosition");
	}
	
	public virtual void Main (){
		statusManager = ( StatusManager )  GameObject.Find("LevelManager").GetComponent( typeof( StatusManager ) );
		levelManager = ( LevelManager ) GameObject.Find("LevelManager").GetComponent( typeof( LevelManager ) );
		
		water = GameObject.Find("WaterSurface");
	}
}
