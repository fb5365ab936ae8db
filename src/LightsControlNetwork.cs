/*
 * Keeps the visibility of a vehicle's light sets in step across a networked session by packing
 * them into a short digit string. The owner calls CheckLightsRPC, which encodes the sets into a
 * four-character code, replaces any earlier buffered call and sends the code to everyone through
 * the CheckLights RPC. Non-owners decode the code and switch their copies to match. When a trailer
 * is hooked, the owner also encodes a two-character trailer code and passes it to
 * NetworkTrailerLightsSync. Awake hides every set on remote copies until a code arrives, and Hook
 * and UnHook change the coupling flag and resend at once.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class LightsControlNetwork : MonoBehaviour
{
    /// <summary>
    /// Assigned in Main and used for the viewID passed to Network.RemoveRPCs, so Main must run
    /// before CheckLightsRPC.
    /// </summary>
    private NetworkView nview;
    /// <summary>
    /// True while a trailer is hooked. Hook sets it and UnHook clears it, and it decides whether
    /// CheckLightsRPC sends a real trailer code or "77".
    /// </summary>
    public bool enganchado;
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
    public GameObject reverseLight;
    public GameObject brakeLight;
    public GameObject reglamentaryRearLight;
    public NetworkTrailerLightsSync networkTrailerLightsSync;

    public virtual void Awake()
    {
        // Runs only for copies owned by another peer in a connected session. Offline play, a
        // connection still in progress and the locally owned copy keep their lights as set.
        if (Network.peerType != NetworkPeerType.Disconnected && Network.peerType != NetworkPeerType.Connecting &&
            !networkView.isMine)
        {
            // On clients other than the multiplayer server, these three objects are removed
            // outright rather than hidden.
            if (!MPServer.isServerMP)
            {
                UnityEngine.Object.Destroy(reverseLight);
                UnityEngine.Object.Destroy(brakeLight);
                UnityEngine.Object.Destroy(reglamentaryRearLight);
            }

            // All ten sets start hidden, so a remote copy shows nothing until the buffered
            // CheckLights call switches them on.
            frontLightSet.SetActive(false);
            reglamentaryLightSet.SetActive(false);
            longLightSet.SetActive(false);
            stopLightSet.SetActive(false);
            reverseLightSet.SetActive(false);
            littleLightSet.SetActive(false);
            cabinLights.SetActive(false);
            balizaLights.SetActive(false);
            giroRightLights.SetActive(false);
            giroLeftLights.SetActive(false);
        }
    }

    public virtual void CheckLightsRPC()
    {
        // Each digit packs three on/off states: the first flag adds 0 when on or 4 when off, the
        // second adds 0 or 2, and the third adds 0 or 1, so a light that is off sets a bit. For
        // example, front on, reglamentary off and long on gives 0 + 2 + 0 = "2". All three on
        // gives "0" and all off gives "7".
        string[] codeDigits = new string[4];
        if (frontLightSet.activeSelf)
        {
            if (reglamentaryLightSet.activeSelf && longLightSet.activeSelf)
                codeDigits[0] = "0";
            else if (reglamentaryLightSet.activeSelf && !longLightSet.activeSelf)
                codeDigits[0] = "1";
            else if (!reglamentaryLightSet.activeSelf && longLightSet.activeSelf)
                codeDigits[0] = "2";
            else if (!reglamentaryLightSet.activeSelf && !longLightSet.activeSelf) codeDigits[0] = "3";
        }
        else if (reglamentaryLightSet.activeSelf && longLightSet.activeSelf)
            codeDigits[0] = "4";
        else if (reglamentaryLightSet.activeSelf && !longLightSet.activeSelf)
            codeDigits[0] = "5";
        else if (!reglamentaryLightSet.activeSelf && longLightSet.activeSelf)
            codeDigits[0] = "6";
        else if (!reglamentaryLightSet.activeSelf && !longLightSet.activeSelf) codeDigits[0] = "7";

        // Second digit: stop is the leading flag, then reverse, then little.
        if (stopLightSet.activeSelf)
        {
            if (reverseLightSet.activeSelf && littleLightSet.activeSelf)
                codeDigits[1] = "0";
            else if (reverseLightSet.activeSelf && !littleLightSet.activeSelf)
                codeDigits[1] = "1";
            else if (!reverseLightSet.activeSelf && littleLightSet.activeSelf)
                codeDigits[1] = "2";
            else if (!reverseLightSet.activeSelf && !littleLightSet.activeSelf) codeDigits[1] = "3";
        }
        else if (reverseLightSet.activeSelf && littleLightSet.activeSelf)
            codeDigits[1] = "4";
        else if (reverseLightSet.activeSelf && !littleLightSet.activeSelf)
            codeDigits[1] = "5";
        else if (!reverseLightSet.activeSelf && littleLightSet.activeSelf)
            codeDigits[1] = "6";
        else if (!reverseLightSet.activeSelf && !littleLightSet.activeSelf) codeDigits[1] = "7";

        // Third digit: cabin leads, then baliza, then giroRight.
        if (cabinLights.activeSelf)
        {
            if (balizaLights.activeSelf && giroRightLights.activeSelf)
                codeDigits[2] = "0";
            else if (balizaLights.activeSelf && !giroRightLights.activeSelf)
                codeDigits[2] = "1";
            else if (!balizaLights.activeSelf && giroRightLights.activeSelf)
                codeDigits[2] = "2";
            else if (!balizaLights.activeSelf && !giroRightLights.activeSelf) codeDigits[2] = "3";
        }
        else if (balizaLights.activeSelf && giroRightLights.activeSelf)
            codeDigits[2] = "4";
        else if (balizaLights.activeSelf && !giroRightLights.activeSelf)
            codeDigits[2] = "5";
        else if (!balizaLights.activeSelf && giroRightLights.activeSelf)
            codeDigits[2] = "6";
        else if (!balizaLights.activeSelf && !giroRightLights.activeSelf) codeDigits[2] = "7";

        // giroLeft has a digit of its own, 0 when on and 1 when off. So every light on encodes as
        // "0000" and every light off as "7771".
        if (giroLeftLights.activeSelf)
            codeDigits[3] = "0";
        else
            codeDigits[3] = "1";
        string lightsCode = null;
        // The four digits are joined in order, and CheckLights reads them back by position, so the
        // order here and there must match.
        lightsCode = RuntimeServices.op_Addition(
            RuntimeServices.op_Addition(RuntimeServices.op_Addition(codeDigits[0], codeDigits[1]), codeDigits[2]), codeDigits[3]);
        // Clearing this view's buffered RPCs first means a player who joins later receives only
        // the newest code rather than every change made so far.
        Network.RemoveRPCs(nview.viewID);
        // AllBuffered also delivers the call to this peer. CheckLights ignores it on the owner
        // because the owner's sets already hold this state.
        networkView.RPC("CheckLights", RPCMode.AllBuffered, lightsCode);
        if (networkView.isMine)
        {
            if (enganchado)
            {
                string trailerCode = null;
                // Trailer digits use the same packing: the first from reglamentary, stop and
                // reverse, the second from baliza, giroRight and giroLeft. For example,
                // reglamentary on, stop on and reverse off gives "1".
                string[] trailerDigits = new string[2];
                if (reglamentaryLightSet.activeSelf)
                {
                    if (stopLightSet.activeSelf && reverseLightSet.activeSelf)
                        trailerDigits[0] = "0";
                    else if (stopLightSet.activeSelf && !reverseLightSet.activeSelf)
                        trailerDigits[0] = "1";
                    else if (!stopLightSet.activeSelf && reverseLightSet.activeSelf)
                        trailerDigits[0] = "2";
                    else if (!stopLightSet.activeSelf && !reverseLightSet.activeSelf) trailerDigits[0] = "3";
                }
                else if (stopLightSet.activeSelf && reverseLightSet.activeSelf)
                    trailerDigits[0] = "4";
                else if (stopLightSet.activeSelf && !reverseLightSet.activeSelf)
                    trailerDigits[0] = "5";
                else if (!stopLightSet.activeSelf && reverseLightSet.activeSelf)
                    trailerDigits[0] = "6";
                else if (!stopLightSet.activeSelf && !reverseLightSet.activeSelf) trailerDigits[0] = "7";

                if (balizaLights.activeSelf)
                {
                    if (giroRightLights.activeSelf && giroLeftLights.activeSelf)
                        trailerDigits[1] = "0";
                    else if (giroRightLights.activeSelf && !giroLeftLights.activeSelf)
                        trailerDigits[1] = "1";
                    else if (!giroRightLights.activeSelf && giroLeftLights.activeSelf)
                        trailerDigits[1] = "2";
                    else if (!giroRightLights.activeSelf && !giroLeftLights.activeSelf) trailerDigits[1] = "3";
                }
                else if (giroRightLights.activeSelf && giroLeftLights.activeSelf)
                    trailerDigits[1] = "4";
                else if (giroRightLights.activeSelf && !giroLeftLights.activeSelf)
                    trailerDigits[1] = "5";
                else if (!giroRightLights.activeSelf && giroLeftLights.activeSelf)
                    trailerDigits[1] = "6";
                else if (!giroRightLights.activeSelf && !giroLeftLights.activeSelf) trailerDigits[1] = "7";

                trailerCode = RuntimeServices.op_Addition(trailerDigits[0], trailerDigits[1]);
                // networkTrailerLightsSync is used here without a null check, so Hook or the
                // Inspector must have set it before a hooked send.
                networkTrailerLightsSync.SendCodeRPC(trailerCode);
            }
            else if (networkTrailerLightsSync != null)
            {
                // When unhooked, the trailer gets "77", which under the same packing means all six
                // trailer lights are off. Without a sync reference, nothing is sent.
                networkTrailerLightsSync.SendCodeRPC("77");
            }
        }
    }

    [RPC]
    public virtual void CheckLights(string code)
    {
        // The owner skips decoding because it is the source of the code.
        if (!networkView.isMine)
        {
            // Each position is decoded on its own. A character outside 0 to 7 (or outside 0 and 1
            // for the last position) leaves that group unchanged. A code shorter than four
            // characters makes Substring throw ArgumentOutOfRangeException.
            if (code.Substring(0, 1) == "0")
            {
                frontLightSet.SetActive(true);
                reglamentaryLightSet.SetActive(true);
                longLightSet.SetActive(true);
            }
            else if (code.Substring(0, 1) == "1")
            {
                frontLightSet.SetActive(true);
                reglamentaryLightSet.SetActive(true);
                longLightSet.SetActive(false);
            }
            else if (code.Substring(0, 1) == "2")
            {
                frontLightSet.SetActive(true);
                reglamentaryLightSet.SetActive(false);
                longLightSet.SetActive(true);
            }
            else if (code.Substring(0, 1) == "3")
            {
                frontLightSet.SetActive(true);
                reglamentaryLightSet.SetActive(false);
                longLightSet.SetActive(false);
            }
            else if (code.Substring(0, 1) == "4")
            {
                frontLightSet.SetActive(false);
                reglamentaryLightSet.SetActive(true);
                longLightSet.SetActive(true);
            }
            else if (code.Substring(0, 1) == "5")
            {
                frontLightSet.SetActive(false);
                reglamentaryLightSet.SetActive(true);
                longLightSet.SetActive(false);
            }
            else if (code.Substring(0, 1) == "6")
            {
                frontLightSet.SetActive(false);
                reglamentaryLightSet.SetActive(false);
                longLightSet.SetActive(true);
            }
            else if (code.Substring(0, 1) == "7")
            {
                frontLightSet.SetActive(false);
                reglamentaryLightSet.SetActive(false);
                longLightSet.SetActive(false);
            }

            if (code.Substring(1, 1) == "0")
            {
                stopLightSet.SetActive(true);
                reverseLightSet.SetActive(true);
                littleLightSet.SetActive(true);
            }
            else if (code.Substring(1, 1) == "1")
            {
                stopLightSet.SetActive(true);
                reverseLightSet.SetActive(true);
                littleLightSet.SetActive(false);
            }
            else if (code.Substring(1, 1) == "2")
            {
                stopLightSet.SetActive(true);
                reverseLightSet.SetActive(false);
                littleLightSet.SetActive(true);
            }
            else if (code.Substring(1, 1) == "3")
            {
                stopLightSet.SetActive(true);
                reverseLightSet.SetActive(false);
                littleLightSet.SetActive(false);
            }
            else if (code.Substring(1, 1) == "4")
            {
                stopLightSet.SetActive(false);
                reverseLightSet.SetActive(true);
                littleLightSet.SetActive(true);
            }
            else if (code.Substring(1, 1) == "5")
            {
                stopLightSet.SetActive(false);
                reverseLightSet.SetActive(true);
                littleLightSet.SetActive(false);
            }
            else if (code.Substring(1, 1) == "6")
            {
                stopLightSet.SetActive(false);
                reverseLightSet.SetActive(false);
                littleLightSet.SetActive(true);
            }
            else if (code.Substring(1, 1) == "7")
            {
                stopLightSet.SetActive(false);
                reverseLightSet.SetActive(false);
                littleLightSet.SetActive(false);
            }

            if (code.Substring(2, 1) == "0")
            {
                cabinLights.SetActive(true);
                balizaLights.SetActive(true);
                giroRightLights.SetActive(true);
            }
            else if (code.Substring(2, 1) == "1")
            {
                cabinLights.SetActive(true);
                balizaLights.SetActive(true);
                giroRightLights.SetActive(false);
            }
            else if (code.Substring(2, 1) == "2")
            {
                cabinLights.SetActive(true);
                balizaLights.SetActive(false);
                giroRightLights.SetActive(true);
            }
            else if (code.Substring(2, 1) == "3")
            {
                cabinLights.SetActive(true);
                balizaLights.SetActive(false);
                giroRightLights.SetActive(false);
            }
            else if (code.Substring(2, 1) == "4")
            {
                cabinLights.SetActive(false);
                balizaLights.SetActive(true);
                giroRightLights.SetActive(true);
            }
            else if (code.Substring(2, 1) == "5")
            {
                cabinLights.SetActive(false);
                balizaLights.SetActive(true);
                giroRightLights.SetActive(false);
            }
            else if (code.Substring(2, 1) == "6")
            {
                cabinLights.SetActive(false);
                balizaLights.SetActive(false);
                giroRightLights.SetActive(true);
            }
            else if (code.Substring(2, 1) == "7")
            {
                cabinLights.SetActive(false);
                balizaLights.SetActive(false);
                giroRightLights.SetActive(false);
            }

            if (code.Substring(3, 1) == "0")
                giroLeftLights.SetActive(true);
            else if (code.Substring(3, 1) == "1") giroLeftLights.SetActive(false);
        }
    }

    public virtual void Hook()
    {
        // The flag is set before the lookup and the send, so CheckLightsRPC already builds a real
        // trailer code.
        enganchado = true;
        // Only the owner looks for the trailer sync, and only while the reference is empty. It
        // takes the first NetworkTrailerLightsSync under a GameObject named Acoplado, and Find
        // returns null if that object is absent.
        if (networkView.isMine && networkTrailerLightsSync == null)
            networkTrailerLightsSync =
                (NetworkTrailerLightsSync)GameObject.Find("Acoplado").GetComponentInChildren(typeof(NetworkTrailerLightsSync));
        CheckLightsRPC();
    }

    public virtual void UnHook()
    {
        // Clearing the flag before resending makes CheckLightsRPC send "77" to the trailer.
        enganchado = false;
        CheckLightsRPC();
    }

    public virtual void Main()
    {
        nview = (NetworkView)GetComponent(typeof(NetworkView));
    }
}
