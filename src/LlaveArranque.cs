using UnityEngine;
using System.Collections;

[System.Serializable]
public class LlaveArranque : MonoBehaviour {
	
	//Scripts
	private DashboardManager dashboardManager;
	private ToolbarControl toolbarControl;
	private StatusManager statusManager;
	private PanelsManagerInGame panelsManagerInGame;
	
	//Objects
	public BoxCollider buttonCollider;
	public BoxCollider buttonGdeCollider;
	
	//Variables
	public float timer;
	public bool timerOn;
	public float delay;
	public bool pressed;
	
	public virtual void Awake(){
		if(MPServer.isServerMP) Destroy(this);
	}

	//Override //Prende y apaga el motor
	public virtual void OnPress(object isPressed) {
		
		// The press and release events both arrive here; only a press toggles the engine, and only
		// while no lockout timer is running.
		pressed = (bool)isPressed;
		
		if(pressed){ 
		
			if(!timerOn){
				// Both ignition buttons stay disabled until Timer passes delay, so a rapid second
				// tap cannot toggle the engine twice.
				StartCoroutine(Timer());

				//No se puede apretar en intervalo de tiempo
				buttonCollider.enabled = false;
				buttonGdeCollider.enabled = false;
	
				// The toolbar reset and buy-money panel close still run while loading; only the
				// engine toggle is skipped.
				if(!statusManager.cargando){ //No se puede arrancar el motor cuando se está cargando la partida
					if(dashboardManager.engineOn == true){	
						dashboardManager.engineOn = false;
						StartCoroutine(dashboardManager.ApagarMotor());
					}else StartCoroutine(dashboardManager.PrenderMotor());
				}
				//Resetea el timer para el hideToolbar
				toolbarControl.ResetTimerAutoHide();
				if(panelsManagerInGame.panelBuyMoneyStatus == true) panelsManagerInGame.ClosePanelBuyMoney();
			}
		}
   }

	/// <summary>
	/// Counts elapsed seconds in fixed steps; with delay 0.5 the colliders come back after about
	/// half a second, then timer resets to 0 for the next press.
	/// </summary>
	public virtual IEnumerator Timer() {
		
		timerOn = true;
		while(timerOn){
			timer += 1 * Time.deltaTime;	 	
	
			if(timer > delay){
				timerOn = false;
				timer = 0;

				buttonCollider.enabled = true;
				buttonGdeCollider.enabled = true;
			}
		yield return new WaitForFixedUpdate();
		}
	}

//Main
	public virtual void Main () {
	
		//Instancias de las dependencias
		dashboardManager = GameObject.Find("Player").GetComponent<DashboardManager>();//Carga el script del control de las marchas
		toolbarControl = GameObject.Find("ButtonToolBar").GetComponent<ToolbarControl>();
		statusManager = GameObject.Find("LevelManager").GetComponent<StatusManager>(); 	//Carga el script del carga de coordenadas
		panelsManagerInGame = GameObject.Find("LevelManager").GetComponent<PanelsManagerInGame>();
		
		buttonCollider = GetComponent<BoxCollider>();										//Carga el collider del botónP
		buttonGdeCollider = GameObject.Find("BotonArranqueGrande").GetComponent<BoxCollider>(); //Carga el collider del botónP
	}
}
