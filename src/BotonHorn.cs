/*
 * Plays a horn in three parts: a start clip when the button is pressed, a looping clip after
 * delayStart, and an end clip on release, after which the loop stops unless the button is pressed
 * again. OnPress starts StartHorn or EndHorn, and both read the shared pressed flag. In a network
 * session each press and release also calls the RPC methods on the player's NetworkHornSync. Main
 * fills the three audio sources by looking up scene objects by name.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BotonHorn : MonoBehaviour {

	public AudioSource hornStart;
	public AudioSource hornLoop;
	public AudioSource hornEnd; 
	public NetworkHornSync networkHornSync; 
	public float delayStart = 0.2f;
	public float delayEnd = 0.3f;
	public bool pressed;

    public void OnPress(object isPressed)
    {
        pressed = (bool)isPressed;

        if ((bool)isPressed)
        {
            StartCoroutine(StartHorn());
        }
        else
        {
            StartCoroutine(EndHorn());
        }
    }

    void Awake() {
		// Removed on the multiplayer server instance, so horn audio runs only on clients.
		if (MPServer.isServerMP) Destroy(this);
	}

	void Start() {
		// The sync component is looked up only once connected; when it stays null, StartHorn and
		// EndHorn skip the RPC calls.
		if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting)
			networkHornSync = ((NetworkHornSync) GameObject.Find("Player").GetComponentInChildren(typeof (NetworkHornSync)));
	}

	public IEnumerator StartHorn() {
		
		if (networkHornSync != null)
			networkHornSync.StartHornRPC();
		
		hornStart.Play();
		// The start clip is played, stopped after one frame and played again, so it restarts from
		// its beginning.
		yield return new WaitForEndOfFrame();
		hornStart.Stop();
		hornStart.Play();
		
		yield return new WaitForSeconds(delayStart);
		
		hornLoop.Play();

	}

	public IEnumerator EndHorn() {
		
		if (networkHornSync != null)
			networkHornSync.EndHornRPC();
		
		hornEnd.Play();
		yield return new WaitForEndOfFrame();
		hornEnd.Stop();
		hornEnd.Play();
		
		yield return new WaitForSeconds(delayEnd);
		
		// If the button was pressed again during delayEnd, pressed is true and the loop keeps
		// playing.
		if (!pressed)
			hornLoop.Stop();

	}

	public void Main (){

		hornStart = (AudioSource) GameObject.Find("HornStart").GetComponent(typeof (AudioSource));

		hornLoop = (AudioSource) GameObject.Find("HornLoop").GetComponent(typeof (AudioSource));

		hornEnd = (AudioSource) GameObject.Find("HornEnd").GetComponent(typeof (AudioSource));

	}

}
