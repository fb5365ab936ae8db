/*
 * Switches a vehicle's light sets, turn signals and hazard flasher on and off, along with the
 * dashboard lamp, the needle layers and the light button sprite. Lamps are copied to a trailer
 * while the hitch button reports it attached. Main must run before Start, because it finds the
 * scene objects by name, and Start reads levelManager. Start then launches the coroutines that
 * hide the lights and the polling loop that follows the brake and reverse gear. After most
 * changes, CheckLightsRPC is called on a network component, which exists only on a connected
 * client.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class LightsControl : MonoBehaviour {

	public GameObject frontLightSet;
	public GameObject reglamentaryLightSet;
	public GameObject longLightSet;
	public GameObject stopLightSet;
	public GameObject reverseLightSet;
	public GameObject littleLightSet;
	public GameObject cabinLights;
	public GameObject balizaLights;
	public GameObject giroRightLights;
	public GameObject giroLeftLights;
	public GameObject buttonLongLightBeam;
	public GameObject lucesTablero;
	public GameObject agujaRPM;
	public GameObject agujaSpeed;
	public GameObject agujaFuel;
	public GameObject agujaTemp;
	
	private UISprite buttonLowLights;
	
	/// <summary>
	/// Requested light states. The brake-assist flasher and the brake polling overwrite the sets'
	/// active state without touching these flags, so these flags are what ApagarBalizaBrakeAssist
	/// restores from.
	/// </summary>
	public bool reglamentaryLightsOn;
	public bool lowLightsOn;
	public bool hiLightsOn;
	public bool balizaOn;
	public bool giroRightOn;
	public bool giroLeftOn;

    private CarControl carControl;
	private BotonPalancaCambio palancaCambio;
	private BotonEnganche botonEnganche;
	private DashboardManager dashboardManager;
	private LevelManager levelManager;
	
	/// <summary>
	/// Loop flags: clearing one of these ends PrenderBalizaBrakeAssist or CheckLights at its next
	/// check.
	/// </summary>
	public bool balizaOnBrakeAssist;
	public bool checkLights;
	
	private TweenAlpha balizaButtonAlpha;
	private TweenAlpha giroRightButtonAlpha;
	private TweenAlpha giroLeftButtonAlpha;
	
	private AudioSource balizaOnSound;
	private AudioSource balizaOffSound;
	private AudioSource typeWritterSound;
	
	private LightsControlNetwork lightsControlNetwork;
	public TrailerLightsControl trailerLightsControl;

	public void Start () {
	    // Both hiding coroutines run synchronously up to their first yield. Only after that does
	    // Start assign trailerLightsControl, which is why each of them yields before it touches
	    // the trailer.
	    if (levelManager.lightsOn != 2)
	    StartCoroutine(TurnOffRearLights());
		StartCoroutine(TurnOffHalos());
		StartCoroutine(CheckLights());
		// Only a connected client that is not the server gets lightsControlNetwork. Otherwise the
		// field stays null and every CheckLightsRPC call below is skipped.
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Server) {
		    lightsControlNetwork=(LightsControlNetwork)GameObject.Find("Player").GetComponentInChildren(typeof(LightsControlNetwork));
		    if (GameObject.Find("Acoplado"))
			trailerLightsControl=(TrailerLightsControl)GameObject.Find("Acoplado").GetComponent(typeof(TrailerLightsControl));
            }
            else
            if (GameObject.Find("Acoplado"))
            trailerLightsControl=(TrailerLightsControl)GameObject.Find("Acoplado").GetComponent(typeof(TrailerLightsControl));
	}
	
	/// <summary>
	/// Polls every 0.2 s and acts only on transitions, so the RPC fires once per brake or reverse
	/// change, not on every poll.
	/// </summary>
	public IEnumerator CheckLights () {
		bool isTrue=true;
		checkLights=true;
		while (checkLights) {
			if (carControl.brakeInput > 0) {
				if (!stopLightSet.activeSelf) {
					stopLightSet.SetActive(true);
					// While braking, the reglamentary set is hidden behind the stop set. It is
					// shown again on release only if the reglamentary lights are requested.
					if (reglamentaryLightsOn) reglamentaryLightSet.SetActive(false);
					if (botonEnganche.enganchado==isTrue) trailerLightsControl.stop.SetActive(true);
					if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
				}
			} else {
				if (stopLightSet.activeSelf) {
					stopLightSet.SetActive(false);
					if (reglamentaryLightsOn) reglamentaryLightSet.SetActive(true);
					if (botonEnganche.enganchado==isTrue) trailerLightsControl.stop.SetActive(false);
					if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
				}
			}
			if (palancaCambio.isReverse==isTrue) {
				if (!reverseLightSet.activeSelf) {
					reverseLightSet.SetActive(true);
					if (botonEnganche.enganchado==isTrue) trailerLightsControl.reverse.SetActive(true);
					if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
				}
			} else {
				if (reverseLightSet.activeSelf) {
					reverseLightSet.SetActive(false);
					if (botonEnganche.enganchado==isTrue) trailerLightsControl.reverse.SetActive(false);
					if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
				}
			}
			yield return new WaitForSeconds(.2f);
		}
	}
	
	public IEnumerator TurnOffHalos () {
		// Runs after the first frame has rendered. By then Start has assigned the trailer
		// reference, so the trailer lamps are hidden too.
		yield return new WaitForEndOfFrame();
		frontLightSet.SetActive(false);
		longLightSet.SetActive(false);
		stopLightSet.SetActive(false);
		reverseLightSet.SetActive(false);
		reglamentaryLightSet.SetActive(false);
		littleLightSet.SetActive(false);
		balizaLights.SetActive(false);
		giroLeftLights.SetActive(false);
		giroRightLights.SetActive(false);
		lucesTablero.renderer.enabled = false;
		if (trailerLightsControl!=null) {
			trailerLightsControl.reglamentary.SetActive(false);
			trailerLightsControl.stop.SetActive(false);
			trailerLightsControl.reverse.SetActive(false);
			trailerLightsControl.baliza.SetActive(false);
			trailerLightsControl.giroRight.SetActive(false);
			trailerLightsControl.giroLeft.SetActive(false);
		}
		if (cabinLights) cabinLights.SetActive(false);
	}
	
	/// <summary>
	/// Disables only the first Light component under each rear set. The objects can therefore later
	/// be made active without casting light from that component.
	/// </summary>
	public IEnumerator TurnOffRearLights () {
		((Light)stopLightSet.GetComponentInChildren(typeof(Light))).enabled = false;
		((Light)reverseLightSet.GetComponentInChildren(typeof(Light))).enabled = false;
		((Light)reglamentaryLightSet.GetComponentInChildren(typeof(Light))).enabled = false;
		// The trailer is looked up in Start only after this coroutine first yields, so its lights
		// are handled after the wait.
		yield return new WaitForFixedUpdate();
		if (trailerLightsControl!=null) {
			((Light)trailerLightsControl.reglamentary.GetComponentInChildren(typeof(Light))).enabled = false;
			((Light)trailerLightsControl.stop.GetComponentInChildren(typeof(Light))).enabled = false;
			((Light)trailerLightsControl.reverse.GetComponentInChildren(typeof(Light))).enabled = false;
		} 
	}
	
	/// <summary>
	/// Turns on parking and cabin lights and the dashboard lamp, and moves the needles to layer 17.
	/// ApagarReglamentaria undoes each step, putting the needles on layer 9.
	/// </summary>
	public void PrenderReglamentaria () {
		bool isTrue=true;
		if (!typeWritterSound.isPlaying) typeWritterSound.Play();
		reglamentaryLightsOn = true;
		littleLightSet.SetActive(true);
		if (cabinLights) cabinLights.SetActive(true);
		reglamentaryLightSet.SetActive(true);
		StartCoroutine(dashboardManager.SetLightsColor());
		buttonLowLights.spriteName = "RegLightsButton";
		lucesTablero.renderer.enabled = true;
		agujaRPM.layer = 17;
		agujaSpeed.layer = 17;
		agujaFuel.layer = 17;
		if (agujaTemp != null) agujaTemp.layer = 17;
		if (botonEnganche.enganchado==isTrue) trailerLightsControl.reglamentary.SetActive(true);
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	public void ApagarReglamentaria () {
		bool isTrue=true;
		reglamentaryLightsOn = false;
		littleLightSet.SetActive(false);
		if (cabinLights) cabinLights.SetActive(false);
		reglamentaryLightSet.SetActive(false);
		buttonLowLights.spriteName = "LowLightsOFFButton";
		lucesTablero.renderer.enabled = false;
		agujaRPM.layer = 9;
		agujaSpeed.layer = 9;
		agujaFuel.layer = 9;
		if (agujaTemp != null) agujaTemp.layer = 9;
		if (botonEnganche.enganchado==isTrue) trailerLightsControl.reglamentary.SetActive(false);
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	public void PrenderBaja () {
		if (!typeWritterSound.isPlaying) typeWritterSound.Play();
		lowLightsOn = true;
		frontLightSet.SetActive(true);
		StartCoroutine(dashboardManager.SetLightsColor());
		buttonLowLights.spriteName = "LowLightsButton";
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	public void ApagarBaja () {
		if (!typeWritterSound.isPlaying) typeWritterSound.Play();
		lowLightsOn = false;
		frontLightSet.SetActive(false);
		buttonLowLights.spriteName = "LowLightsOFFButton";
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	/// <summary>
	/// The high beam replaces the low-beam set but leaves lowLightsOn unchanged. ApagarAlta does
	/// not bring the low-beam set back.
	/// </summary>
	public void PrenderAlta () {
		if (!typeWritterSound.isPlaying) typeWritterSound.Play();
		hiLightsOn = true;
		frontLightSet.SetActive(false);
		longLightSet.SetActive(true);
		StartCoroutine(dashboardManager.SetLightsColor());
		buttonLowLights.spriteName = "LowLightsHiButton";
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	public void ApagarAlta () {
		if (!typeWritterSound.isPlaying) typeWritterSound.Play();
		hiLightsOn = false;
		longLightSet.SetActive(false);
		buttonLowLights.spriteName = "LowLightsOFFButton";
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	/// <summary>
	/// Copies the current reglamentary and reverse state onto the trailer, or turns those trailer
	/// lamps off when the trailer is unhitched.
	/// </summary>
	public void Refresh () {
	    if (reglamentaryLightsOn && botonEnganche.enganchado) trailerLightsControl.reglamentary.SetActive(true);
	    else
	    if (trailerLightsControl!=null) trailerLightsControl.reglamentary.SetActive(false);
	    if (reverseLightSet.activeSelf && botonEnganche.enganchado) trailerLightsControl.reverse.SetActive(true);
	    else
	    if (trailerLightsControl!=null) trailerLightsControl.reverse.SetActive(false);
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	public void ApagarAcoplado () {
	    trailerLightsControl.reglamentary.SetActive(false);
	    trailerLightsControl.reverse.SetActive(false);
	    trailerLightsControl.stop.SetActive(false);
	    trailerLightsControl.baliza.SetActive(false);
	    trailerLightsControl.giroLeft.SetActive(false);
	    trailerLightsControl.giroRight.SetActive(false);
	}
	
	/// <summary>
	/// Blinks in a 1 s cycle: 0.5 s on, then 0.5 s off. Turn signals are cancelled first, so the
	/// two never run together.
	/// </summary>
	public IEnumerator PrenderBaliza () {
		bool isTrue=true;
		balizaOn = true;
		ApagarGiros();
		while (balizaOn) {
			balizaOnSound.Play();
			balizaLights.SetActive(true);
			balizaButtonAlpha.PlayReverse();
			if (botonEnganche.enganchado==isTrue) trailerLightsControl.baliza.SetActive(true);
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
			balizaOffSound.Play();
			balizaLights.SetActive(false);
			balizaButtonAlpha.PlayForward();
			if (botonEnganche.enganchado==isTrue) trailerLightsControl.baliza.SetActive(false);
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
		}
	}
	
	/// <summary>
	/// Turns the lamps off at once. A running PrenderBaliza loop finishes its current half-cycle
	/// before it sees the cleared flag and exits.
	/// </summary>
	public void ApagarBaliza () {
		balizaOn = false;
		balizaLights.SetActive(false);
		if (botonEnganche.enganchado) trailerLightsControl.baliza.SetActive(false);
		balizaButtonAlpha.PlayForward();
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	/// <summary>
	/// Blinks like the hazard flasher until giroRightOn is cleared by AutoReleaseGiroRight or
	/// ApagarGiros. The lines after the loop leave the lamps off.
	/// </summary>
	public IEnumerator PrenderGiroRight () {
		giroRightOn=true;
		StartCoroutine(AutoReleaseGiroRight());
		while (giroRightOn) {
			balizaOnSound.Play();
			giroRightLights.SetActive(true);
			if (botonEnganche.enganchado) trailerLightsControl.giroRight.SetActive(true);
			giroRightButtonAlpha.PlayReverse();
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
			balizaOffSound.Play();
			giroRightLights.SetActive(false);
			if (botonEnganche.enganchado) trailerLightsControl.giroRight.SetActive(false);
			giroRightButtonAlpha.PlayForward();
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
		}
		// Leaves the lamps off whichever half-cycle the loop ended in.
		giroRightOn=false;
		giroRightLights.SetActive(false);
		if (botonEnganche.enganchado) trailerLightsControl.giroRight.SetActive(false);
		giroRightButtonAlpha.PlayForward();
	}

	public IEnumerator PrenderGiroLeft () {
		giroLeftOn=true;
		StartCoroutine(AutoReleaseGiroLeft());
		while (giroLeftOn) {
			balizaOnSound.Play();
			giroLeftLights.SetActive(true);
			if (botonEnganche.enganchado) trailerLightsControl.giroLeft.SetActive(true);
			giroLeftButtonAlpha.PlayReverse();
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
			balizaOffSound.Play();
			giroLeftLights.SetActive(false);
			if (botonEnganche.enganchado) trailerLightsControl.giroLeft.SetActive(false);
			giroLeftButtonAlpha.PlayForward();
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.5f);
		}
		giroLeftOn=false;
		giroLeftLights.SetActive(false);
		if (botonEnganche.enganchado) trailerLightsControl.giroLeft.SetActive(false);
		giroLeftButtonAlpha.PlayForward();
	}
	
	/// <summary>
	/// Cancels the signal once the wheel has turned and come back. It waits until steerInput
	/// reaches 0.5, then until it drops to 0.025 or below. For example, 0.1 keeps the first wait
	/// going, 0.6 moves to the second, and 0.02 releases. If the flag is cleared elsewhere, both
	/// waits end at once and the sound and RPC still run.
	/// </summary>
	public IEnumerator AutoReleaseGiroRight () {
		while (giroRightOn && carControl.steerInput<.5f) yield return new WaitForFixedUpdate();
		while (giroRightOn && carControl.steerInput>.025f) {
			yield return new WaitForFixedUpdate();
		}
		giroRightOn=false;
		typeWritterSound.Play();
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	/// <summary>
	/// Mirror of AutoReleaseGiroRight with negated thresholds: it needs steerInput at -0.5 or
	/// lower, then above -0.025.
	/// </summary>
	public IEnumerator AutoReleaseGiroLeft () {
		while (giroLeftOn && carControl.steerInput>-.5f) yield return new WaitForFixedUpdate();
		while (giroLeftOn && carControl.steerInput<-.025f) {
			yield return new WaitForFixedUpdate();
		}
		giroLeftOn=false;
		typeWritterSound.Play();
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}

	/// <summary>
	/// Only clears the flags. Each running blink loop turns its own lamps off when it exits.
	/// </summary>
	public void ApagarGiros () {
		giroRightOn = false;
		giroLeftOn = false;
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}

	/// <summary>
	/// Alternates every 0.2 s between the parking and reglamentary sets and the high beam alone, a
	/// 0.4 s cycle. The requested-state flags are not touched.
	/// </summary>
	public IEnumerator PrenderBalizaBrakeAssist () {
		balizaOnBrakeAssist = true;
		while (balizaOnBrakeAssist) {
			littleLightSet.SetActive(true);
			if (cabinLights) cabinLights.SetActive(true);
				reglamentaryLightSet.SetActive(true);
				StartCoroutine(dashboardManager.SetLightsColor());
			longLightSet.SetActive(false);
			frontLightSet.SetActive(false);
			buttonLowLights.spriteName = "LowLightsOFFButton";
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.2f);
			littleLightSet.SetActive(false);
			if (cabinLights) cabinLights.SetActive(false);
				reglamentaryLightSet.SetActive(false);
			frontLightSet.SetActive(false);
			longLightSet.SetActive(true);
			buttonLowLights.spriteName = "LowLightsHiButton";
			if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
			yield return new WaitForSeconds(.2f);
		}
	}
	
	/// <summary>
	/// The flashing loop writes its last step at most 0.2 s after the flag is cleared, so waiting
	/// 0.3 s lets this restore come after it.
	/// </summary>
	public IEnumerator ApagarBalizaBrakeAssist () {
		balizaOnBrakeAssist = false;
		yield return new WaitForSeconds(.3f);
		if (reglamentaryLightsOn) {
			littleLightSet.SetActive(true);
			if (cabinLights) cabinLights.SetActive(true);
				reglamentaryLightSet.SetActive(true);
			buttonLowLights.spriteName = "RegLightsButton";
		}
		else {
			littleLightSet.SetActive(false);
			if (cabinLights) cabinLights.SetActive(false);
				reglamentaryLightSet.SetActive(false);
		}
		// The sprite checks run in order: reglamentary, then low, then high, and a later one
		// overwrites an earlier one. The final check forces the off sprite whenever the
		// reglamentary lights are off. For example, reglamentary on with high on gives
		// "LowLightsHiButton", while reglamentary off with low on gives "LowLightsOFFButton".
		if (lowLightsOn) {
			frontLightSet.SetActive(true);
			buttonLowLights.spriteName = "LowLightsButton";
		}
		else frontLightSet.SetActive(false);
		if (hiLightsOn) {
			longLightSet.SetActive(true);
			buttonLowLights.spriteName = "LowLightsHiButton";
		}
		else longLightSet.SetActive(false);
		if (reglamentaryLightsOn==false) buttonLowLights.spriteName = "LowLightsOFFButton";
		if (lightsControlNetwork!=null) lightsControlNetwork.CheckLightsRPC();
	}
	
	/// <summary>
	/// Turns everything off through the normal off methods, so the typewriter sound and the RPCs
	/// still happen. Turn signals are not included.
	/// </summary>
	public void PowerCut () {
	    if (GameObject.Find("Acoplado")) ApagarAcoplado();
	    ApagarAlta();
	    ApagarBaja();
	    ApagarReglamentaria();
	    ApagarBaliza();
    }
	
	/// <summary>
	/// Resolves every reference by scene object name. All lookups expect their object to exist
	/// except AgujaTemp, which is optional, and the code that uses agujaTemp checks it for null.
	/// </summary>
	public void Main () {
		buttonLongLightBeam = GameObject.Find("ButtonLongLightBeam");
		lucesTablero = GameObject.Find("LucesTablero");
		agujaRPM = GameObject.Find("AgujaRealTach");
		agujaSpeed = GameObject.Find("AgujaRealSpeed");
		agujaFuel = GameObject.Find("AgujaRealFuel");
		if (GameObject.Find("AgujaTemp")) agujaTemp = GameObject.Find("AgujaTemp");
		buttonLowLights = (UISprite)GameObject.Find("ButtonLowLights").GetComponentInChildren(typeof(UISprite));
		carControl = (CarControl)GetComponent(typeof(CarControl));
		palancaCambio = (BotonPalancaCambio)GameObject.Find("shiftGear").GetComponent(typeof(BotonPalancaCambio));
		botonEnganche = (BotonEnganche)GameObject.Find("EngancheButton").GetComponent(typeof(BotonEnganche));
		dashboardManager = (DashboardManager)GetComponent(typeof(DashboardManager));
		levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
		balizaButtonAlpha = (TweenAlpha)GameObject.Find("BalizaButton").GetComponent(typeof(TweenAlpha));
		giroRightButtonAlpha = (TweenAlpha)GameObject.Find("GiroRightButton").GetComponent(typeof(TweenAlpha));
		giroLeftButtonAlpha = (TweenAlpha)GameObject.Find("GiroLeftButton").GetComponent(typeof(TweenAlpha));
		balizaOnSound = (AudioSource)GameObject.Find("BalizaOnSound").GetComponent(typeof(AudioSource));
		balizaOffSound = (AudioSource)GameObject.Find("BalizaOffSound").GetComponent(typeof(AudioSource));
		typeWritterSound = (AudioSource)GameObject.Find("soundTypewriter").GetComponent(typeof(AudioSource));
	}
	
} //class LightsControl
