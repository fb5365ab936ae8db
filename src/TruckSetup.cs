/*
 * Switches the truck between a low range ("baja") and a high range. GearsLow and GearsHi copy the
 * chosen gear count, ratio, maximum RPM, air drag, fuel use and minimum gear-up into the CarSound,
 * CarControl and GearChangeManager components. The CheckGear coroutine keeps shifting CarSound's
 * gear-up RPM by a per-gear offset from rpmCurveLo or rpmCurveHi. Start seeds consumption and
 * passes the axle count to StatusManager.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TruckSetup : MonoBehaviour {

	// Settings

	// transmission Setup
	public bool baja;
	public int gearsQtyLow;
	public int gearsQtyHi;
	public float transmissionRatioLow;
	public float transmissionRatioHi;
	public int transmissionMaxRPMLo;
	public int transmissionMaxRPMHi;

	// aero drag setup
	public float airDragEnganchado;
	public float airDragVacio;

	// speed limiter
	public float speedLimiter;

	// consumo
	public float consumoVacio;
	public float consumoTruck;

	public int penteMinimumGearUp=1;

	public int axles;

	// Private

	// Components
	private StatusManager statusManager;
	private BotonPalancaCambio botonPalancaCambio;
	private CarSound carSound;
	private CarControl carControl;
	private GearChangeManager gearChange;
	public float weightFactor=1;

	public int fuelTanks;

	/// <summary>
	/// rpmCurveHi and rpmCurveLo are read at indices 0–4 by CheckGear, so each array needs at least
	/// five entries.
	/// </summary>
	public int[] rpmCurveHi;
	public int[] rpmCurveLo;

	/// <summary>
	/// Main runs after Awake and before Start, so the component fields used here are set by
	/// the time Start runs; Start would otherwise throw on statusManager.
	/// </summary>
	void Start(){
		consumoTruck=consumoVacio;
		StartCoroutine(CheckGear());
		statusManager.truckAxles=axles;
	}


	IEnumerator CheckGear(){
		int initGearUpRPM;
		// The base value is captured only once, so offsets replace each other rather than pile up.
		// For example, with a base of 2000 in gear 2 low range and rpmCurveLo[1]=400, the result
		// is 2400; in gear 6 or higher it goes back to 2000.
		initGearUpRPM=(int)carSound.engineGearUpRPM;
		bool check=true;
		while(check){
			// Neutral (0) and any negative gear also fall into this first branch and use offset
			// index 0.
			if(carSound.currentGear < 2){
				if(baja){
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveLo[0];
				}else{
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveHi[0];
				}
			}else if(carSound.currentGear < 3){
				if(baja){
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveLo[1];
				}else{
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveHi[1];
				}
			}else if(carSound.currentGear < 4){
				if(baja){
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveLo[2];
				}else{
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveHi[2];
				}
			}else if(carSound.currentGear < 5){
				if(baja){
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveLo[3];
				}else{
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveHi[3];
				}
			}else if(carSound.currentGear < 6){
				if(baja){
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveLo[4];
				}else{
					carSound.engineGearUpRPM=initGearUpRPM+rpmCurveHi[4];
				}
			}else {
				carSound.engineGearUpRPM=initGearUpRPM;
			}
			
			// At 0.025 s per pass, the gear-up RPM is refreshed about 40 times a second for as
			// long as the component runs.
			yield return new WaitForSeconds(0.025f);
		}
	}

	public void GearsLow(){

		carSound.gearCount=gearsQtyLow;
		carSound.transmissionRatio=transmissionRatioLow;
		carSound.transmissionMaxRPM=transmissionMaxRPMLo;

		carControl.airDrag=airDragEnganchado;

		baja=true;

		// Since baja was just set to true, this only tests reverse: reverse takes the high ratio,
		// and forward keeps the low one.
		if(botonPalancaCambio.isReverse && baja){
			carSound.transmissionRatio=transmissionRatioHi;
		}else if(!botonPalancaCambio.isReverse && baja){
			carSound.transmissionRatio=transmissionRatioLow;
		}

		// Only the low range scales fuel use by weightFactor; GearsHi restores the unscaled
		// consumoVacio.
		consumoTruck=consumoVacio * weightFactor;
		gearChange.minimumGearUp=penteMinimumGearUp;
	}

	public void GearsHi(){

		carSound.gearCount=gearsQtyHi;
		carSound.transmissionRatio=transmissionRatioHi;
		carSound.transmissionMaxRPM=transmissionMaxRPMHi;

		carControl.airDrag=airDragVacio;

		baja=false;

		consumoTruck=consumoVacio;
		// A minimum gear-up of 0 lifts the restriction that GearsLow sets from penteMinimumGearUp.
		gearChange.minimumGearUp=0;

	}

	/// <summary>
	/// Does nothing in the high range; in the low range it applies the same reverse/forward ratio
	/// choice as GearsLow.
	/// </summary>
	public void CheckReverse(){
		if(botonPalancaCambio.isReverse && baja){
			carSound.transmissionRatio=transmissionRatioHi;
		}else if(!botonPalancaCambio.isReverse && baja){
			carSound.transmissionRatio=transmissionRatioLow;
		}
	}

	void Main () {
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		botonPalancaCambio = (BotonPalancaCambio)GameObject.Find("shiftGear").GetComponent(typeof(BotonPalancaCambio));
		carSound = (CarSound)GetComponent(typeof(CarSound));
		carControl = (CarControl)GetComponent(typeof(CarControl));
		gearChange = (GearChangeManager)GameObject.Find("Player").GetComponent(typeof(GearChangeManager));
	}
}
