/*
 * Drives a parking progress bar for chassis-only jobs. Each checkSecureParking collider entering
 * or leaving moves the target qtyTriggers up or down by 0.2, and MoveBar eases valorSlider toward
 * it each physics step. Past 0.99 the vehicle is marked parked and the stop-engine panel opens;
 * falling back closes it. A multiplayer server destroys the object in Awake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TriggerCargo : MonoBehaviour {
	
	/// <summary>
	/// Target value: five overlapping checkpoints give about 1.0, four only 0.8, which never lets
	/// the bar pass 0.99.
	/// </summary>
	public float qtyTriggers;
	private PanelsManagerInGame panelsManagerInGame;
	private LevelManager levelManager;
	private StatusManager statusManager;
	private ToolbarControl toolbarControl;
	
	public UISlider parkingBar;
	
	public float valorSlider;
	public bool running;
	
	public void Awake () {
		if(MPServer.isServerMP)
			Destroy(this.transform.gameObject);
		
		
	}
	
	public void OnTriggerEnter (Collider collider) {
		checkSecureParking checkSP;

        checkSP = (checkSecureParking)collider.GetComponent(typeof(checkSecureParking));
        if(checkSP && statusManager.onlyChasisJob)
        {
        	panelsManagerInGame.OpenParkingBar();
        	qtyTriggers = qtyTriggers + 0.2f;
        	running = true;
        	// Every enter and exit restarts MoveBar, so only one loop moves valorSlider.
        	StopCoroutine("MoveBar");
        	StartCoroutine("MoveBar");
        }
	}
	
	public void OnTriggerExit (Collider collider) {
		checkSecureParking checkSP;

        checkSP = (checkSecureParking)collider.GetComponent(typeof(checkSecureParking));
        if(checkSP && statusManager.onlyChasisJob)
        {
        	qtyTriggers = qtyTriggers -0.2f;
        	running = true;
        	StopCoroutine("MoveBar");
        	StartCoroutine("MoveBar");
        	
        	// Compared with 0.1 rather than zero because adding and subtracting 0.2 in floats need
        	// not return exactly to 0.
        	if(qtyTriggers < 0.1f)
        	{
        		panelsManagerInGame.CloseParkingBar();
        		running = false;
        		valorSlider = 0;
        	}
        	
        }
	}
	
	public IEnumerator MoveBar () {
		while(running)
		{
			parkingBar.value = valorSlider;
        	if(valorSlider > 0.99f)
        	{
        		parkingBar.value = 1;
        		panelsManagerInGame.OpenFondoStopEngineCargo();
        		statusManager.parked = true;
        		valorSlider = 0;  
        		running = false;
        	}
        	else
        	{
        		// Moves 0.05 per second toward the target, so filling from 0 to 0.99 with all five
        		// checkpoints inside takes about 20 seconds.
        		if(valorSlider < qtyTriggers)
        			valorSlider += 0.05f*Time.deltaTime;
        		else if(valorSlider > qtyTriggers)
        			valorSlider -= 0.05f*Time.deltaTime;
        			
        			
        		// Any step below the threshold clears an earlier parked state, such as when a
        		// restarted loop begins from a bar reset to 0.
        		if(statusManager.parked)
        		{
        			statusManager.parked = false;
        			print("Salio del parking");
        			panelsManagerInGame.CloseFondoStopEngineCargo();
        		}
        	}
        	
        	yield return new WaitForFixedUpdate();
		}
	}
	
	/// <summary>
	/// Finds the managers and the bar by object name; statusManager must be set before any trigger
	/// fires.
	/// </summary>
	public void Main () {
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		
		parkingBar = (UISlider)GameObject.Find("ParkingBar").GetComponent(typeof(UISlider));
	}
	
}
