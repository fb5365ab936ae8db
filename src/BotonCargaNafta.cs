/*
 * Drives refuelling at a pump. If fuel is at or above fuelTank, a true press shows a generic text
 * panel and closes the fuel panel, and the HUD and controls reopen three seconds later. Otherwise
 * presses toggle: one starts StatusManager.CargaNafta and the pump sound. The next stops that
 * sound, plays the register sound and starts ConcretarCarga. On a multiplayer server the whole
 * object is destroyed in Awake.
 */
using UnityEngine;

[System.Serializable]
public class BotonCargaNafta : MonoBehaviour {
	
	private StatusManager statusManager;
	private PanelsManagerInGame panelsManagerInGame;
	private ToolbarControl toolbarControl;
	public AudioSource registerSound = null;
	public AudioSource surtidorSound = null;
	public bool activado = false;
	
	public bool pressed = false;
	
	public void Awake () {
		if (MPServer.isServerMP) Destroy(gameObject);
	}
	
	void OnPress (object isPressed) {
		pressed = (bool) isPressed;
		if(pressed && statusManager.fuel >= statusManager.fuelTank)
		{
			panelsManagerInGame.OpenPanel("PanelGenericText",2,3);
			panelsManagerInGame.ClosePanel("PanelNafta");
			// Invoke calls CloseFullTank by name after 3 seconds.
			Invoke("CloseFullTank",3);
		}
		else if(statusManager.fuel < statusManager.fuelTank)
		{
			// activado and StatusManager.cargando both mark an active fill; if either is set, the
			// press goes to the stop branch, which clears both.
			if(!activado && !statusManager.cargando)
			{
				activado = true;
				statusManager.cargando = true;
				StartCoroutine(statusManager.CargaNafta());
				surtidorSound.Play();
			}
			
			else
			{
				activado = false;
				statusManager.cargando = false;
				surtidorSound.Stop();
				registerSound.Play();
				StartCoroutine(statusManager.ConcretarCarga());
			}
		}
	}
	
	public void CloseFullTank ()
	{
		panelsManagerInGame.OpenPanel("PanelHud",0,0);
		panelsManagerInGame.OpenPanel("PanelControls",0,0);
	}
	
	void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
		toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
		registerSound = (AudioSource)GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
		surtidorSound = (AudioSource)GameObject.Find("SurtidorSound").GetComponent(typeof(AudioSource));
	}
}
