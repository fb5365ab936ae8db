/*
 * Shows the speed, RPM and current gear on dashboard labels at every physics step. On a
 * multiplayer server the component removes itself in Awake. Main fills the references by object
 * name, and FixedUpdate needs them all.
 */
using UnityEngine;

[System.Serializable]
public class VelocityLabel : MonoBehaviour {

	private UILabel labelGear;
	private CarSound carSound;
	private TruckSetup truckSetup;
	private StatusManager statusManager;
	public DashboardManager dashboardManager;

	public float velocity;
	public int gear;
	public float rpm;

	public UILabel label;

	void Awake () {
		if(MPServer.isServerMP){
			Destroy(this);
		}
	}
	
	void FixedUpdate () {
	
		// RPM reads as 0 while the engine is off, whatever CarSound reports.
		if(dashboardManager.engineOn){
			rpm=carSound.engineRPM;
		}else{
			rpm=0;
		}


		// Negative gears display as "R" and gear 0 as "N"; both still show speed and RPM.
		if(carSound.currentGear < 0) {
				// "F0" formats with no decimals, so 57.6 km/h shows as "58".
				label.text=statusManager.velocity.ToString("F0") + " Km/h - " +"RPM: " + rpm.ToString("F0");
				labelGear.text="R";
		}else if(carSound.currentGear==0){
				label.text=statusManager.velocity.ToString("F0") + " Km/h - " +"RPM: " + rpm.ToString("F0");
				labelGear.text="N";
		}else{
			// In the high range the displayed gear is doubled, so CarSound gear 3 shows as "6"; in
			// the low range gear 3 shows as "3".
			if(truckSetup.baja==false){
				gear=carSound.currentGear*2;
			}else{
				gear=carSound.currentGear;
			}
			label.text=statusManager.velocity.ToString("F0") + " Km/h - " +"RPM: " + rpm.ToString("F0");
			labelGear.text=gear.ToString();
		}
	}

	void Main () {
		labelGear = (UILabel)GameObject.Find("LabelGear").GetComponent(typeof(UILabel));
		carSound = (CarSound)GameObject.Find("Player").GetComponent(typeof(CarSound));
		truckSetup = (TruckSetup)GameObject.Find("Player").GetComponent(typeof(TruckSetup));
		statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
		dashboardManager = (DashboardManager)GameObject.Find("Player").GetComponent(typeof(DashboardManager));
		label = (UILabel)GetComponent(typeof(UILabel));
	}
}
