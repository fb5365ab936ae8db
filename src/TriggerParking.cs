/*
 * Shows a parking progress bar while parking-check colliders overlap this trigger, and marks the
 * truck parked when the bar fills. Entering and leaving colliders raise or lower the target
 * qtyTriggers, but only during a mission, or, for chassis-only jobs, with the truck loaded.
 * MoveBar then steps valorSlider toward that target once per physics step. A full bar sets
 * statusManager.parked and opens the job panel. Main looks up the managers and the slider by
 * object name, so it must run before any trigger event.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerParking : MonoBehaviour
{
	/// <summary>
	/// Target level of the bar: each overlapping checkSecureParking adds 0.2, so five overlaps give
	/// 1.0, a full bar.
	/// </summary>
	public float qtyTriggers;
	
	private PanelsManagerInGame panelsManagerInGame;
	private LevelManager levelManager;
	private StatusManager statusManager;
	private ToolbarControl toolbarControl;
	
	public UISlider parkingBar;
	/// <summary>
	/// Current bar value, stepped toward qtyTriggers; it is reset to 0 when the bar completes or
	/// when the last overlap leaves.
	/// </summary>
	public float valorSlider;
	/// <summary>
	/// Loop condition of MoveBar; clearing it ends the coroutine at its next check.
	/// </summary>
	public bool running;
	
	public  virtual void Awake ()
	{
		// On the multiplayer server the whole GameObject is removed, so no parking logic runs
		// there.
		if (MPServer.isServerMP)  Destroy(transform.gameObject);
	}

	public  virtual void OnTriggerEnter ( Collider collider   )
	{
		checkSecureParking other = null;
		
		other = ( checkSecureParking ) collider.GetComponent( typeof(checkSecureParking) );
		
		// Chassis-only jobs also need a loaded truck; other jobs need only an active mission.
		if ( other ) 
			if ( statusManager.onlyChasisJob )
			{
				if ( ( levelManager.isInMission ) && ( statusManager.truckLoaded ) )
				{
					panelsManagerInGame.OpenParkingBar();
					qtyTriggers += 0.2f;
					running = true;
					// Every enter and exit restarts MoveBar, so only one loop steps valorSlider.
					StopCoroutine( "MoveBar" );
					StartCoroutine( "MoveBar" );	
				}
			}
			else
				if ( levelManager.isInMission )
				{
					panelsManagerInGame.OpenParkingBar();
					qtyTriggers += 0.2f;
					running = true;
					StopCoroutine( "MoveBar" );
					StartCoroutine( "MoveBar" );	
				}
	}
	public  virtual void OnTriggerExit ( Collider collider   )
	{
		checkSecureParking other = null;
		
		other = ( checkSecureParking ) collider.GetComponent( typeof(checkSecureParking) );
		
		if ( other ) 
			if ( statusManager.onlyChasisJob )
			{
				// Unlike entering, leaving in the chassis-only case checks truckLoaded but not
				// isInMission.
				if ( statusManager.truckLoaded )
				{
					qtyTriggers -= 0.2f;
					running = true;
					StopCoroutine( "MoveBar" );
					StartCoroutine( "MoveBar" );
					
					// Repeated float additions of 0.2 rarely return to exactly 0, so 0.1 is used
					// as the empty threshold. The restarted MoveBar has already run one step, and
					// clearing running stops it at its next check.
					if ( qtyTriggers < 0.1f  )
					{
						panelsManagerInGame.CloseParkingBar();
						running = false;
						valorSlider = 0;
					}
				}
				
			}
			else
				if ( levelManager.isInMission )
				{
					qtyTriggers -= 0.2f;
					running = true;
					StopCoroutine( "MoveBar" );
					StartCoroutine( "MoveBar" );
					
					if ( qtyTriggers < 0.1f  )
					{
						panelsManagerInGame.CloseParkingBar();
						running = false;
						valorSlider = 0;
					}
				}
	}
	
	public virtual IEnumerator MoveBar (){
		while( running ){
			
			parkingBar.value = valorSlider;
			
			// A full bar completes parking. valorSlider goes back to 0, so any later restart of
			// MoveBar falls into the else branch.
			if ( valorSlider > 0.99f )
			{
				parkingBar.value = 1;
				
				if ( statusManager.onlyChasisJob )
					panelsManagerInGame.OpenFondoStopEngineJob();
				else
					panelsManagerInGame.OpenFondoLiftTrailerJob();
				
				statusManager.parked = true;
				valorSlider = 0;
				running = false;
			}
			else
			{
				// The value moves by 0.05 scaled by Time.deltaTime per step, so it hovers within
				// one step of the target rather than landing on it.
				if ( valorSlider < qtyTriggers )
					valorSlider += 0.05f * Time.deltaTime;
				else
				if ( valorSlider > qtyTriggers )
					valorSlider -= 0.05f * Time.deltaTime;
				
					
				// Example: after parking completes, one collider leaves, qtyTriggers drops from
				// 1.0 to 0.8 and MoveBar restarts at 0. Its first step lands here, clears parked
				// and closes the panel.
				if ( statusManager.parked == true )
				{
					statusManager.parked = false;
					print("Salio del parking");
					if ( statusManager.onlyChasisJob )
						panelsManagerInGame.CloseFondoStopEngineJob();
					else
						panelsManagerInGame.CloseFondoLiftTrailerJob();
				}
			}
			// Resuming after each physics step keeps the bar speed tied to the fixed timestep.
			yield return new WaitForFixedUpdate();
		}
	}
	
	public virtual void Main ()
	{
		panelsManagerInGame = ( PanelsManagerInGame ) GameObject.Find("LevelManager").GetComponent( typeof( PanelsManagerInGame ) );
		levelManager = ( LevelManager ) GameObject.Find("LevelManager").GetComponent( typeof( LevelManager ) );
		statusManager = ( StatusManager ) GameObject.Find("LevelManager").GetComponent( typeof( StatusManager ) );
		toolbarControl = ( ToolbarControl )	GameObject.Find("ButtonToolBar").GetComponent( typeof( ToolbarControl ) );
		parkingBar = ( UISlider ) GameObject.Find("ParkingBar").GetComponent( typeof( UISlider ) );
	}
}
