/*
 * Toggles the coupling between the truck and its trailer when the hook button is pressed and
 * DetectJoint reports the trailer can be coupled. Main fills every reference by looking up scene
 * objects by name, so it must run before any press. Hook attaches the trailer's ConfigurableJoint
 * to the truck's Rigidbody and switches the other systems to trailer mode. It also starts
 * CheckJointStatus, which polls for a broken joint. UnHook lowers the legs, releases the joint,
 * undoes those settings and can end the job as a win when the parking conditions are met.
 */
using UnityEngine;
using System.Collections;

public class BotonEnganche : MonoBehaviour
{
	private StatusManager statusManager;
	private ResultsManager resultsManager;
	private BrakeAssist brakeAssist;
	private LevelManager levelManager;
	private TimeManager timeManager;
	private ToolbarControl toolbarControl;
	private CamaraManager camaraManager;
	private UISprite engancheButton;
	private NetworkEnganchado networkEnganchado;
	private GameObject liftAxleButton;
	private LightsControl lightsControl;
	private TruckSetup truckSetup;
	private PanelsManagerInGame panelsManagerInGame;
	private TrailerControl trailerControl;	
	private DetectJoint detectJoint;
	private TriggerParking triggerParking;
	private CarControl carControl;
	private GameObject trailerCoM;
	
	public Rigidbody player;
	public GameObject acoplado;
	public MeshCollider meshEnganche;
	public ConfigurableJoint configurableJoint;
	public bool enganchado;
	public AudioSource metalScratch;
	public bool isHookeable;
	public bool unHookCrash;
	public bool wasHooked;
	public bool pressed;

	public void Awake()
	{
		// On the multiplayer server this component is removed, so it only runs on the player side.
		if(MPServer.isServerMP)
			Destroy(this);
	}
	
	public void Start()
	{
		// networkEnganchado stays null offline and while connecting, and Hook and UnHook then skip
		// the network RPCs.
		if(Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
			networkEnganchado = (NetworkEnganchado)GameObject.Find("Player").GetComponentInChildren(typeof(NetworkEnganchado));
	}
	
	public void OnPress(bool isPressed)
	{
		pressed = isPressed;
		
		// Only the press-down edge acts. The same press either hooks or starts unhooking,
		// depending on enganchado.
		if(isPressed && detectJoint.aptoEnganchar)
		{
			if(!enganchado)
				Hook();
			else
				StartCoroutine(UnHook());
			// StartCoroutine runs UnHook up to its first yield. When the trailer has legs, this
			// refresh therefore happens while enganchado is still true.
			lightsControl.Refresh();
			toolbarControl.ResetTimerAutoHide();
		}
	}
	
    public void Hook()
    {
		configurableJoint.connectedBody = player;
		// Above this force Unity breaks the joint and destroys the component. CheckJointStatus
		// detects that as a crash.
		configurableJoint.breakForce = 150000;
		enganchado = true;
		
		StartCoroutine(statusManager.TotalAxles());
		// The brake assist coefficient is 1.12 while hooked, and UnHook puts it back to 1.
		brakeAssist.trailerCoeficiente = 1.12f;
		
		StartCoroutine(trailerControl.TrailerBrakes());
		// This polling runs once a second until it finds the joint component gone.
		StartCoroutine(CheckJointStatus());
		levelManager.estaEnganchado = true;
		
		if(networkEnganchado != null)
			networkEnganchado.HookedRPC();
		
		levelManager.SetMission();
		
		engancheButton.color = new Color32(255, 255, 255, 255);
		engancheButton.spriteName = "CloseHook";
		truckSetup.GearsLow();
		
		// MeshEnganche is optional. It becomes a trigger while hooked and solid again on unhook.
		if(meshEnganche != null)
			meshEnganche.isTrigger = true;
			
		StartCoroutine(camaraManager.Camara1());
		StartCoroutine(trailerControl.UpLegs());
		StartCoroutine(PlaySound());
			
		// The lift-axle button is shown and made clickable only for trailers flagged isBalancin.
		if(trailerControl.isBalancin)
		{
			((UISprite)liftAxleButton.GetComponent(typeof(UISprite))).color = new Color32(255, 255, 255, 128-2);
			((BoxCollider)liftAxleButton.GetComponent(typeof(BoxCollider))).enabled = true;
		}
	}
	
	public IEnumerator UnHook()
	{	
		// The legs start lowering first. The 3-second wait, used only when the trailer has legs,
		// delays the release of the joint.
		StartCoroutine(trailerControl.DownLegs());
		
		if(trailerControl.legs != null)
			yield return new WaitForSeconds(3);
		
		configurableJoint.connectedBody = null;
		configurableJoint.breakForce = 150000;
		enganchado = false;
		
		StartCoroutine(statusManager.OnlyTractorAxles());
		
		brakeAssist.trailerCoeficiente = 1;
		
		levelManager.estaEnganchado = false;
		
		if(networkEnganchado != null)
			networkEnganchado.NotHookedRPC();
		
		levelManager.SetMission();
		
		
		panelsManagerInGame.CloseParkingBar();
		
		engancheButton.color = new Color32(14, 83, 68, 255);
		engancheButton.spriteName = "HookUnable";
		truckSetup.GearsHi();
		lightsControl.ApagarAcoplado();

		// TriggerParking is looked up at each unhook instead of in Main.
		triggerParking = (TriggerParking)GameObject.Find("TriggerPZ").GetComponent(typeof(TriggerParking));
		
		if(meshEnganche != null)
			meshEnganche.isTrigger = false;
			
			// Despite the indentation, this check runs whether or not meshEnganche exists. A
			// qtyTriggers of exactly 1 awards 200 extra parking points and wins. Otherwise
			// parkedBig wins after closing the generic text panel.
			if(triggerParking.qtyTriggers == 1)
			{
				resultsManager.extraParkingPoints = 200;
				StartCoroutine(statusManager.Win());
			}
			else if(statusManager.parkedBig)
			{
				panelsManagerInGame.ClosePanel("PanelGenericText");
				StartCoroutine(statusManager.Win());
			}
			
		StartCoroutine(PlaySound());
		
		if(trailerControl.isBalancin)
		{
			((UISprite)liftAxleButton.GetComponentInChildren(typeof(UISprite))).color = new Color32(28, 28, 28, 128-2);
			((BoxCollider)liftAxleButton.GetComponent(typeof(BoxCollider))).enabled = false;
		}
		
	}
	
	/// <summary>
	/// Each second it checks the joint on Bitren0 for a double trailer, or on Acoplado otherwise. A
	/// missing component means the joint broke.
	/// </summary>
	public IEnumerator CheckJointStatus()
	{
		unHookCrash = false;
		
		while(!unHookCrash)
		{
			if(statusManager.isBitren)
			{
				// A destroyed component casts to null and tests false, which is how a broken joint
				// is noticed.
				if(!((ConfigurableJoint)GameObject.Find("Bitren0").GetComponent(typeof(ConfigurableJoint))))
				{
					enganchado = false;
					engancheButton.spriteName = "HookDisable";
					statusManager.ApplyDamage(100);
					lightsControl.ApagarAcoplado();
					
					int a = 1;
					
					// Moves the trailer's center-of-mass marker to local z = 1 and applies it
					// through CenterOfMass.
					Vector3 b = trailerCoM.transform.localPosition;
					b.z = a;
					trailerCoM.transform.localPosition = b;
					
					((CenterOfMass)trailerCoM.GetComponent(typeof(CenterOfMass))).SetCenterOfMass();
					
					unHookCrash = true;
					 print("Unhooked");
					
					// In single player the driving UI is hidden and the health timer starts.
					if(!statusManager.isMp)
					{
						panelsManagerInGame.ClosePanel("Toolbar");
						panelsManagerInGame.ClosePanel("PanelControls");
						panelsManagerInGame.ClosePanel("PanelHud");
						timeManager.ArrancaCronometroHealth();
					}
					
					// After 4 seconds the truck is held at full brake and the job is cancelled.
					yield return new WaitForSeconds(4);
					
					carControl.brakeInput = 1;
					StartCoroutine(statusManager.CancelJob());
				}
			}
			else
			{
				if(!((ConfigurableJoint)GameObject.Find("Acoplado").GetComponent(typeof(ConfigurableJoint))))
				{
					enganchado = false;
					engancheButton.spriteName = "HookDisable";
					statusManager.ApplyDamage(100);
					lightsControl.ApagarAcoplado();
					
					int a = 1;
					
					Vector3 b = trailerCoM.transform.localPosition;
					b.z = a;
					trailerCoM.transform.localPosition = b;
					
					((CenterOfMass)trailerCoM.GetComponent(typeof(CenterOfMass))).SetCenterOfMass();
					
					unHookCrash = true;
					 print("Unhooked");
					
					if(!statusManager.isMp)
					{
						panelsManagerInGame.ClosePanel("Toolbar");
						panelsManagerInGame.ClosePanel("PanelControls");
						panelsManagerInGame.ClosePanel("PanelHud");
						timeManager.ArrancaCronometroHealth();
					}
					
					yield return new WaitForSeconds(4);
					
					carControl.brakeInput = 1;
					StartCoroutine(statusManager.CancelJob());
				}
			}
			
			yield return new WaitForSeconds(1);
		}
	}
	
	/// <summary>
	/// Stopping and replaying one frame later restarts the clip from the beginning.
	/// </summary>
	public IEnumerator PlaySound()
	{
		metalScratch.Play();
		yield return new WaitForEndOfFrame();
		metalScratch.Stop();
		metalScratch.Play();
	}
	
	public void Main()
	{
	// Every lookup here needs a scene object with exactly that name, or the later calls fail.
	statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
	resultsManager = (ResultsManager)GameObject.Find("LevelManager").GetComponent(typeof(ResultsManager));
	brakeAssist = (BrakeAssist)GameObject.Find("BrakeAssistSystem").GetComponent(typeof(BrakeAssist));
	levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
	timeManager = (TimeManager)GameObject.Find("LevelManager").GetComponent(typeof(TimeManager));
	camaraManager = (CamaraManager)GameObject.Find("LevelManager").GetComponent(typeof(CamaraManager));
	toolbarControl = (ToolbarControl)GameObject.Find("ButtonToolBar").GetComponent(typeof(ToolbarControl));
	engancheButton = (UISprite)GameObject.Find("EngancheButton").GetComponentInChildren(typeof(UISprite));
	liftAxleButton = GameObject.Find("TrailerAxleLiftButton");
	lightsControl = (LightsControl)GameObject.Find("Player").GetComponentInChildren(typeof(LightsControl));
	truckSetup = (TruckSetup)GameObject.Find("Player").GetComponent(typeof(TruckSetup));
	panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
	trailerControl = (TrailerControl)GameObject.Find("Acoplado").GetComponent(typeof(TrailerControl));
	detectJoint = (DetectJoint)GameObject.Find("EngancheTrigger").GetComponent(typeof(DetectJoint));
	carControl = (CarControl)GameObject.Find("Player").GetComponent(typeof(CarControl));
	trailerCoM = GameObject.Find("TrailerCOM");
	
	player = (Rigidbody)GameObject.Find("Player").GetComponent(typeof(Rigidbody));
	
		// The joint comes from Acoplado when it has a ConfigurableJoint, and otherwise from
		// Bitren0. acoplado follows the same choice.
		if(((ConfigurableJoint)GameObject.Find("Acoplado").GetComponent(typeof(ConfigurableJoint))))
			acoplado = GameObject.Find("Acoplado");
		else
			acoplado = GameObject.Find("Bitren0");
		
		if(GameObject.Find("MeshEnganche"))
			meshEnganche = (MeshCollider)GameObject.Find("MeshEnganche").GetComponent(typeof(MeshCollider));
		
		if(((ConfigurableJoint)GameObject.Find("Acoplado").GetComponent(typeof(ConfigurableJoint))))
			configurableJoint = (ConfigurableJoint)GameObject.Find("Acoplado").GetComponent(typeof(ConfigurableJoint));
		else
			configurableJoint = (ConfigurableJoint)GameObject.Find("Bitren0").GetComponent(typeof(ConfigurableJoint));
		
		metalScratch = (AudioSource)GameObject.Find("MetalScratch").GetComponent(typeof(AudioSource));
	}
}
