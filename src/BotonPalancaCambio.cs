/*
 * Switches the truck between forward and reverse on each press. Going into reverse plays the gear
 * sound, changes the sprite, calls TruckSetup.CheckReverse, sets CarControl.tractionV3, and starts
 * the back-up sound only if the engine is on. Going forward undoes each of these steps. In network
 * sessions the back-up sound is mirrored through NetworkTruckBackSync, and every press or release
 * releases cruise control on the accelerator button.
 */
using UnityEngine;

[System.Serializable]
public class BotonPalancaCambio : MonoBehaviour {

	public bool pressed;
	/// <summary>
	/// Holds the current direction and is flipped by each press, so starting from false the first
	/// press selects reverse.
	/// </summary>
	public bool isReverse; 
	public UISprite uISprite;
	public AudioSource sound; 
	public AudioSource truckBackSound;
	private DashboardManager dashboardManager;
	private TruckSetup truckSetup;
	private CarControl carControl;
	public BotonAcelerador botonAcelerador;
	public NetworkTruckBackSync networkTruckBackSync;

    public void OnPress(object isPressed)
    {
        pressed = (bool)isPressed;

        if ((bool)isPressed && !isReverse)
        {

            sound.Play();

            isReverse = true;

            uISprite.spriteName = "shiftBackwards";
            truckSetup.CheckReverse();
            carControl.tractionV3 = true;

            /* Truck Reverse Sound */
            if (dashboardManager.engineOn)
            {
                truckBackSound.Play();
                if (networkTruckBackSync != null) networkTruckBackSync.StartSoundRPC();
            }

        }
        else if ((bool)isPressed && isReverse)
        {

            sound.Play();

            isReverse = false;

            /* Truck stop Sound */

            truckBackSound.Stop();

            uISprite.spriteName = "shiftForward";
            truckSetup.CheckReverse();
            carControl.tractionV3 = false;

            if (networkTruckBackSync != null) networkTruckBackSync.EndSoundRPC();

        }

        // Also runs on release, so any touch on the lever cancels cruise control.
        botonAcelerador.ReleaseCruiseControl();

    }

    void Awake() {
		// Removed on the multiplayer server instance.
		if (MPServer.isServerMP) Destroy(this);
	}
	void Start() {
		// Looked up only once connected; while it is null, both RPC calls are skipped.
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
		networkTruckBackSync = ((NetworkTruckBackSync) GameObject.Find("Player").GetComponentInChildren(typeof (NetworkTruckBackSync)));
	}

	public void Main (){

		uISprite = (UISprite) GameObject.Find("ShiftForward").GetComponent(typeof (UISprite));

		sound = (AudioSource) GameObject.Find("GearShiftSound").GetComponent(typeof (AudioSource));
		truckBackSound = (AudioSource) GameObject.Find("TruckBackSound").GetComponent(typeof (AudioSource));

		dashboardManager = (DashboardManager) GameObject.Find("Player").GetComponent(typeof (DashboardManager));
		truckSetup = (TruckSetup) GameObject.Find("Player").GetComponent(typeof (TruckSetup));
		carControl = (CarControl) GameObject.Find("Player").GetComponent(typeof (CarControl));
		botonAcelerador = (BotonAcelerador) GameObject.Find("acelerador").GetComponent(typeof (BotonAcelerador));

	}

}
