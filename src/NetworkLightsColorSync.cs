/*
 * Sends the owner's light tint colours to the other peers and applies them to halo renderers and
 * the low and high beam lights. Main takes DashboardManager from a parent. On the owner, Start
 * waits a second in GetColors and then sends three RGB byte triples as a buffered RPC. Without a
 * live connection the whole GameObject is destroyed.
 */
using System;
using System.Collections;
using UnityEngine;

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
        if (Network.peerType == NetworkPeerType.Disconnected || Network.peerType == NetworkPeerType.Connecting)
            Destroy(transform.gameObject);
        else if (networkView.isMine)
            StartCoroutine_Auto(GetColors());
    }

    /// <summary>
    /// The 1 second wait comes before dashboardManager is read. Only element 0 of each colour array
    /// is sent, packed as three r, g, b bytes.
    /// </summary>
    public virtual IEnumerator GetColors()
    {
        yield return new WaitForSeconds(1);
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
        // OthersBuffered sends the colours to every current peer and replays them to any peer that
        // joins later, but not to the owner.
        networkView.RPC("SetLightsColors", RPCMode.OthersBuffered, colorArray1, colorArray2, colorArray3);
    }

    [RPC]
    public virtual void SetLightsColors(byte[] littleLightRgb, byte[] cabinLightRgb, byte[] frontLightRgb)
    {
        // The colours are decoded only on non-owner copies. Otherwise the default Color32 values
        // are what gets applied below.
        Color32 littleLightColor = new Color32();
        Color32 cabinLightColor = new Color32();
        Color32 frontLightColor = new Color32();
        
        if (!networkView.isMine)
        {
            // Each array needs at least three bytes, and every colour built here has alpha 0.
            littleLightColor = new Color32(littleLightRgb[0], littleLightRgb[1], littleLightRgb[2], (byte) 0);
            cabinLightColor = new Color32(cabinLightRgb[0], cabinLightRgb[1], cabinLightRgb[2], (byte) 0);
            frontLightColor = new Color32(frontLightRgb[0], frontLightRgb[1], frontLightRgb[2], (byte) 0);
        }

        if(littleLights)
            littleLights.renderer.material.SetColor("_TintColor", littleLightColor);

        if (cabinLights)
            cabinLights.renderer.material.SetColor("_TintColor", cabinLightColor);

        // When a halo object exists, the matching Light (luzBaja or luzAlta) is expected to be
        // assigned too, because it gets the front colour.
        if (frontLightsHalo)
        {
            frontLightsHalo.renderer.material.SetColor("_TintColor", frontLightColor);
            luzBaja.color = frontLightColor;
        }

        if (longLightsHalo)
        {
            longLightsHalo.renderer.material.SetColor("_TintColor", frontLightColor);
            luzAlta.color = frontLightColor;
        }
    }

    public virtual void Main() => dashboardManager = GetComponentInParent(typeof (DashboardManager)) as DashboardManager;
}
