using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The day and night cycle. degrees is the sun's angle over the horizon, 0 to 360: it rises at 0,
/// stands highest at 90, sets at 180 and is under the ground until 360. It starts from the
/// "degrees" pref (SaveManager saves it back, NetworkManager shares the server's), grows by
/// rotSpeed degrees a second, and turns the directional light to match. From degreesShadowFadeIn to
/// degreesShadowFadeOut the sun is up: shadowOn is set, and the light casts shadows when the level
/// uses dynamic shadows. The rest of the turn is night: shadowOff is set, and the lamps and
/// projectors that poll these flags switch over.
/// </summary>
[Serializable]
public class SunManager : MonoBehaviour
{
    public Light sun;
    public float degrees;
    public float rotSpeed;
    public float degreesShadowFadeIn;
    public float degreesShadowFadeOut;
    public bool shadowOn;
    public bool shadowOff;
    private float sunYaw;
    private LevelManager levelManager;

    /// <summary>
    /// With 0.1 degrees a second a whole day lasts an hour.
    /// </summary>
    public SunManager()
    {
        rotSpeed = 0.1f;
        degreesShadowFadeIn = 10;
        degreesShadowFadeOut = 170;
    }

    /// <summary>
    /// The saved angle is read on waking, so the flags hold from the first Start on and a later
    /// answer from the server is not overwritten.
    /// </summary>
    public virtual void Awake()
    {
        if (PlayerPrefs.HasKey("degrees"))
            degrees = PlayerPrefs.GetFloat("degrees");
        CheckShadows();
    }

    public virtual void Start()
    {
        if ((bool)sun)
            sunYaw = sun.transform.eulerAngles.y;
    }

    public virtual void FixedUpdate()
    {
        degrees = degrees + rotSpeed * Time.deltaTime;
        if (degrees >= 360)
            degrees = degrees - 360;
        if ((bool)sun)
            sun.transform.rotation = Quaternion.Euler(degrees, sunYaw, 0);
        CheckShadows();
    }

    /// <summary>
    /// Sets the two flags from the angle, and the light's shadows from them and the level's
    /// dynamicShadows setting.
    /// </summary>
    public virtual void CheckShadows()
    {
        bool up = degrees >= degreesShadowFadeIn && degrees < degreesShadowFadeOut;
        shadowOn = up;
        shadowOff = !up;
        if ((bool)sun)
            sun.shadows = (up && (bool)levelManager && levelManager.dynamicShadows) ? LightShadows.Soft : LightShadows.None;
    }

    public virtual void Main()
    {
        if (!(bool)sun)
            sun = (Light)GameObject.Find("Directional light").GetComponent(typeof(Light));
        levelManager = (LevelManager)GetComponent(typeof(LevelManager));
    }
}
