/*
 * On the multiplayer server only, sets per-layer culling distances on the chase camera, then
 * removes itself after two seconds. With debugCulling on, it stays and reapplies the distances
 * every physics step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MPServerLOD : MonoBehaviour
{
    public Camera cam;
    public int distaciaCullingGral;
    public int distanciaCars;
    public int distanciaProps;
    public int distanciaLightHalo;
    public int distaciaIgnoreRayCast;
    public float[] distancesCars = new float[32];
    public bool debugCulling;

    public virtual void Awake()
    {
        if (!MPServer.isServerMP)
            UnityEngine.Object.Destroy(this);
    }

    public virtual void Start()
    {
        // Planar culling: distances are measured along the view axis rather than as a sphere
        // around the camera.
        cam.layerCullSpherical = false;
        SetCulling();
        if (!debugCulling)
            StartCoroutine_Auto(Destroy());
    }

    public virtual void FixedUpdate()
    {
        if (debugCulling)
        {
            SetCulling();
            print("DebugCulling");
        }
    }

    public virtual void SetCulling()
    {
        // Indices are layer numbers. Entries left at 0 make Unity cull that layer at the far clip
        // plane.
        distancesCars[21] = distanciaCars;
        distancesCars[25] = distanciaProps;
        distancesCars[22] = distanciaLightHalo;
        distancesCars[2] = distaciaIgnoreRayCast;
        distancesCars[15] = distaciaCullingGral;
        cam.layerCullDistances = distancesCars;
    }

    public virtual IEnumerator Destroy()
    {
        yield return new WaitForSeconds(2f);
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
        cam = (Camera)GameObject.Find("camChaseMPServer1").GetComponent(typeof(Camera));
    }
}
