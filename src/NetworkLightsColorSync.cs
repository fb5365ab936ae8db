using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Sends the owner's light halo colours to other machines once, buffered for late joiners.
/// </summary>
[Serializable]
public class NetworkLightsColorSync : MonoBehaviour
{
    private DashboardManager dashboardManager;
    public GameObject littleLights;
    public GameObject cabinLights;
    public GameObject frontLightsHalo;
    public GameObject longLightsHalo;
    public Light luzBaja;
    public Light luzAlta;

    public virtual void Start()
    {
        // Offline, the whole object is removed, not just this component.
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
            Destroy(transform.gameObject);
        else if (networkView.isMine)
            StartCoroutine_Auto(GetColors());
    }

    /// <summary>
    /// Waits one second before reading the dashboard colours; only the first entry of each colour
    /// list is sent.
    /// </summary>
    public virtual IEnumerator GetColors()
    {
        yield return new WaitForSeconds(1);
        // Colours go over the network as three-byte RGB arrays, alpha is not sent.
        byte[] colorArray1 = new byte[3];
        byte[] colorArray2 = new byte[3];
        byte[] colorArray3 = new byte[3];
        Color32 cLittleLight = dashboardManager.c_haloLittleLights[0];
        Color32 cCabinLight = dashboardManager.c_haloCabinLights[0];
        Color32 cFrontLight = dashboardManager.c_haloFrontLights[0];
        colorArray1[0] = cLittleLight.r;
        colorArray1[1] = cLittleLight.g;
        colorArray1[2] = cLittleLight.b;
        colorArray2[0] = cCabinLight.r;
        colorArray2[1] = cCabinLight.g;
        colorArray2[2] = cCabinLight.b;
        colorArray3[0] = cFrontLight.r;
        colorArray3[1] = cFrontLight.g;
        colorArray3[2] = cFrontLight.b;
        networkView.RPC("SetLightsColors", RPCMode.OthersBuffered, colorArray1, colorArray2, colorArray3);
    }

    /// <summary>
    /// On the owner the colours stay default (all zero), so the tints below would be set to that if
    /// this ran there; OthersBuffered keeps it from being sent to the owner.
    /// </summary>
    [RPC]
    public virtual void SetLightsColors(byte[] ca1, byte[] ca2, byte[] ca3)
    {
        Color32 color32_1 = new Color32();
        Color32 color32_2 = new Color32();
        Color32 color32_3 = new Color32();
        
        if (!networkView.isMine)
        {
            // Alpha is always set to 0 on received colours.
            color32_1 = new Color32(ca1[0], ca1[1], ca1[2], (byte) 0);
            color32_2 = new Color32(ca2[0], ca2[1], ca2[2], (byte) 0);
            color32_3 = new Color32(ca3[0], ca3[1], ca3[2], (byte) 0);
        }

        if(littleLights)
            littleLights.renderer.material.SetColor("_TintColor", color32_1);

        if (cabinLights)
            cabinLights.renderer.material.SetColor("_TintColor", color32_2);

        // Low and high beams share the front light colour.
        if (frontLightsHalo)
        {
            frontLightsHalo.renderer.material.SetColor("_TintColor", color32_3);
            luzBaja.color = color32_3;
        }

        if (longLightsHalo)
        {
            longLightsHalo.renderer.material.SetColor("_TintColor", color32_3);
            luzAlta.color = color32_3;
        }
    }

    public virtual void Main() => dashboardManager = GetComponentInParent(typeof (DashboardManager)) as DashboardManager;
}
