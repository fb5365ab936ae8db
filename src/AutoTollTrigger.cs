/*
 * Drives a toll barrier and its lights in one of two modes chosen by paseToll. In AI mode, a
 * LightsControlAI collider raises the barrier at once, and its exit lowers it a second later. In
 * player mode, a SecureNafta collider publishes this toll in statusManager.tollGO and starts
 * CheckToStop, which opens or closes the toll panel by speed. TollUpPlayer raises the barrier
 * after the cash sound, and TollDownPlayer lowers it once colliderQty is back to zero. In
 * multiplayer, both player-side changes are mirrored to other peers through buffered RPCs. A green
 * light means raised, a red light means lowered.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class AutoTollTrigger : MonoBehaviour
{
    private StatusManager statusManager;

    private PanelsManagerInGame panelsManagerInGame;

    private AudioSource registerCashSound;

    public bool paseToll;

    public BarreraControl barreraControl;

    public GameObject greenLight;

    public GameObject redLight;

    public GameObject yellowLight;

    public bool playerInToll;

    public bool panelOpen;

    public int colliderQty;

    public bool isMP;

    public NetworkView nview;

    public virtual void Start()
    {
        // Disconnected or still connecting counts as single player, and every other peer type
        // counts as multiplayer.
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
            isMP = false;
        else
            isMP = true;
        // The barrier starts closed, shown by the red light alone.
        greenLight.SetActive(false);
        redLight.SetActive(true);
        // The yellow light is optional and blinks only if one is assigned.
        if ((bool) yellowLight)
            StartCoroutine_Auto(BlinkYellow());
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        // Counts every collider, vehicles or not, so TollDownPlayer can wait until the trigger is
        // empty.
        colliderQty++;
        if (paseToll) {
            LightsControlAI lightsControlAI = null;
            lightsControlAI = (LightsControlAI) collider.GetComponent(typeof(LightsControlAI));
            if ((bool) lightsControlAI)
                TollUp();
        }
        else {
            SecureNafta secureNafta = null;
            secureNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));
            if ((bool) secureNafta) {
                // While playerInToll stays true, CheckToStop keeps polling.
                playerInToll = true;
                statusManager.tollGO = gameObject;
                StartCoroutine_Auto(CheckToStop());
            }
        }
    }

    public virtual void OnTriggerExit(Collider collider)
    {
        colliderQty--;
        if (paseToll) {
            LightsControlAI lightsControlAI = null;
            lightsControlAI = (LightsControlAI) collider.GetComponent(typeof(LightsControlAI));
            if ((bool) lightsControlAI)
                StartCoroutine_Auto(TollDown());
        }
        else {
            SecureNafta secureNafta = null;
            secureNafta = (SecureNafta) collider.GetComponent(typeof(SecureNafta));
            if ((bool) secureNafta) {
                playerInToll = false;
                // Exit does not lower at once, because TollDownPlayer waits for colliderQty to
                // reach zero.
                StartCoroutine_Auto(TollDownPlayer());
            }
        }
    }

    public virtual void TollUp()
    {
        // The two barrier flags are always set as opposites.
        barreraControl.bajarBarrera = false;
        barreraControl.subirBarrera = true;
        greenLight.SetActive(true);
        redLight.SetActive(false);
    }

    public virtual IEnumerator TollDown()
    {
        yield return new WaitForSeconds(1f);
        barreraControl.subirBarrera = false;
        barreraControl.bajarBarrera = true;
        greenLight.SetActive(false);
        redLight.SetActive(true);
    }

    public virtual IEnumerator BlinkYellow()
    {
        // Never cleared, so this blinks for as long as the coroutine keeps running: one second
        // off, then one second on.
        var on = true;
        while (on) {
            yellowLight.SetActive(false);
            yield return new WaitForSeconds(1f);
            yellowLight.SetActive(true);
            yield return new WaitForSeconds(1f);
        }
    }

    public virtual IEnumerator CheckToStop()
    {
        // Polls every 0.2 s. For example, at velocity 0.1 with the red light on and the cash sound
        // silent, the panel opens. A later poll at 0.3 closes it. panelOpen stops the same open or
        // close call from repeating on every poll.
        while (playerInToll) {
            if (statusManager.velocity >= 0.2f) {
                if (panelOpen) {
                    panelOpen = false;
                    panelsManagerInGame.ClosePanel("PanelToll");
                    print("CerrarPanel");
                }
            }
            else if (!panelOpen && !greenLight.activeSelf && !registerCashSound.isPlaying) {
                panelOpen = true;
                panelsManagerInGame.OpenPanel("PanelToll", 0, 0f);
                print("AbrirPanel");
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    public virtual IEnumerator TollUpPlayer()
    {
        // While the sound plays, CheckToStop also holds the panel closed for the 2 s wait.
        registerCashSound.Play();
        yield return new WaitForSeconds(2f);
        barreraControl.bajarBarrera = false;
        barreraControl.subirBarrera = true;
        greenLight.SetActive(true);
        redLight.SetActive(false);
        if (isMP) {
            // Clears this view's buffered RPCs first, so players who join later receive only the
            // latest barrier state.
            Network.RemoveRPCs(nview.viewID);
            networkView.RPC("TollUpMP", RPCMode.OthersBuffered);
        }
    }

    public virtual IEnumerator TollDownPlayer()
    {
        // Rechecks every 2 s, so the barrier can drop up to 2 s after the last collider leaves.
        while (colliderQty != 0)
            yield return new WaitForSeconds(2f);
        barreraControl.subirBarrera = false;
        barreraControl.bajarBarrera = true;
        greenLight.SetActive(false);
        redLight.SetActive(true);
        if (isMP) {
            Network.RemoveRPCs(nview.viewID);
            networkView.RPC("TollDownMP", RPCMode.OthersBuffered);
        }
    }

    [RPC]
    public virtual void TollUpMP()
    {
        barreraControl.bajarBarrera = false;
        barreraControl.subirBarrera = true;
        greenLight.SetActive(true);
        redLight.SetActive(false);
    }

    [RPC]
    public virtual void TollDownMP()
    {
        barreraControl.subirBarrera = false;
        barreraControl.bajarBarrera = true;
        greenLight.SetActive(false);
        redLight.SetActive(true);
    }

    public virtual void Main()
    {
        // Every lookup is by object name, so GameObject.Find returning null for a missing object
        // makes GetComponent throw.
        statusManager = (StatusManager) GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        panelsManagerInGame = (PanelsManagerInGame) GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
        registerCashSound = (AudioSource) GameObject.Find("RegisterCash").GetComponent(typeof(AudioSource));
        barreraControl = (BarreraControl) GetComponentInChildren(typeof(BarreraControl));
        nview = (NetworkView) GetComponent(typeof(NetworkView));
    }
}
