/*
 * Lets the player tune a truck's front and rear ride height, spring and damper through six UI
 * sliders, and keeps those settings per truck in PlayerPrefs. Main looks up the sliders, their
 * labels and the truck selection, and SetTruck finds the tagged truck and its wheel colliders.
 * GetData copies wheel values into slider positions and turns on enableSliders, after which
 * FixedUpdate pushes slider positions back into the wheels on every physics step. Only the left
 * front and left rear wheels are read as the source; every other wheel is copied from them.
 * Closing the menu stops that loop and reloads the saved values.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class SuspManagerMenu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Assigned only in Main, from this same GameObject; its currentTruck forms the middle of every
    /// PlayerPrefs key, so Main must have run before any of the prefs methods.
    /// </summary>
    private TruckSelection truckSelection;

    [UnityEngine.HideInInspector]
    public UnityEngine.Transform camOrigTransform;

    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject cam;

    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelFL;

    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelFR;

    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelRL;

    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelRR;

    /// <summary>
    /// Set only when the scene has a WheelRRR object; null marks a four-wheel truck and switches
    /// off every extra-wheel branch below.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelRRR;

    [UnityEngine.HideInInspector]
    public UnityEngine.WheelCollider wheelRRL;

    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject truck;

    /// <summary>
    /// Holds the default values and the two-element limit arrays, where index 0 is the value a
    /// slider shows at 0 and index 1 the value it shows at 1.
    /// </summary>
    [UnityEngine.HideInInspector]
    public TruckDataMenu truckDataMenu;

    [UnityEngine.HideInInspector]
    public UISlider sliderFrontHeight;

    [UnityEngine.HideInInspector]
    public UISlider sliderFrontSpring;

    [UnityEngine.HideInInspector]
    public UISlider sliderFrontDamper;

    [UnityEngine.HideInInspector]
    public UISlider sliderRearHeight;

    [UnityEngine.HideInInspector]
    public UISlider sliderRearSpring;

    [UnityEngine.HideInInspector]
    public UISlider sliderRearDamper;

    [UnityEngine.HideInInspector]
    public UILabel sliderFrontHeightLabel;

    [UnityEngine.HideInInspector]
    public UILabel sliderFrontSpringLabel;

    [UnityEngine.HideInInspector]
    public UILabel sliderFrontDamperLabel;

    [UnityEngine.HideInInspector]
    public UILabel sliderRearHeightLabel;

    [UnityEngine.HideInInspector]
    public UILabel sliderRearSpringLabel;

    [UnityEngine.HideInInspector]
    public UILabel sliderRearDamperLabel;

    [UnityEngine.HideInInspector]
    public UnityEngine.GameObject buttonApplySusp;

    /// <summary>
    /// While true, FixedUpdate rewrites every wheel from the sliders on each physics step; GetData
    /// sets it and CloseSusp clears it.
    /// </summary>
    public bool enableSliders;

    public virtual void Start()
    {
        // GetPlayerPrefs calls SetTruck again itself and reads truckSelection, so Main must
        // already have filled the cached references before this runs.
        buttonApplySusp.SetActive(false);
        SetTruck();
        GetPlayerPrefs();
    }

    public virtual void FixedUpdate()
    {
        // Nothing is written to the wheels while the flag is off, so slider moves before GetData
        // or after CloseSusp leave the truck unchanged.
        if (enableSliders)
            RefreshSliderData();
    }

    public virtual void OpenSusp()
    {
        // Re-finds the truck first so the sliders describe whichever object carries the Truck tag
        // now, then GetData syncs the sliders and enables the refresh loop.
        SetTruck();
        GetData();
    }

    public virtual void CloseSusp()
    {
        // Clearing the flag keeps later FixedUpdate calls from writing slider positions over the
        // values GetPlayerPrefs restores; any slider change not stored by SetPlayerPrefs is
        // dropped here.
        enableSliders = false;
        GetPlayerPrefs();
        TestSusp();
    }

    public virtual void SetTruck()
    {
        // Requires an object tagged Truck and objects named WheelFL, WheelFR, WheelRL and WheelRR,
        // each with a WheelCollider; the wheel names are searched across the whole scene, not only
        // under the truck.
        truck = UnityEngine.GameObject.FindGameObjectWithTag("Truck");
        truckDataMenu = (TruckDataMenu)truck.GetComponent(typeof(TruckDataMenu));
        wheelFL = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelFL").GetComponent(typeof(UnityEngine.WheelCollider));
        wheelFR = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelFR").GetComponent(typeof(UnityEngine.WheelCollider));
        wheelRL = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelRL").GetComponent(typeof(UnityEngine.WheelCollider));
        wheelRR = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelRR").GetComponent(typeof(UnityEngine.WheelCollider));
        // A WheelRRR object marks a six-wheel truck, and WheelRRL is then looked up as well;
        // otherwise both are cleared so no references from an earlier truck stay set.
        if (UnityEngine.GameObject.Find("WheelRRR"))
        {
            wheelRRR = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelRRR").GetComponent(typeof(UnityEngine.WheelCollider));
            wheelRRL = (UnityEngine.WheelCollider)UnityEngine.GameObject.Find("WheelRRL").GetComponent(typeof(UnityEngine.WheelCollider));
        }
        else
        {
            wheelRRR = null;
            wheelRRL = null;
        }
    }

    /// <summary>
    /// Maps each current wheel value to a 0..1 slider position with InverseLerp against the truck's
    /// limits, e.g. limits 0.1 and 0.3 with a distance of 0.2 give 0.5; values outside the limits
    /// clamp to 0 or 1. Front sliders read WheelFL, rear ones WheelRL.
    /// </summary>
    public virtual void GetData()
    {
        sliderFrontHeight.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDistFrontLim[0], truckDataMenu.suspDistFrontLim[1], wheelFL.suspensionDistance);
        sliderFrontSpring.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspSpringFrontLim[0], truckDataMenu.suspSpringFrontLim[1], wheelFL.suspensionSpring.spring);
        sliderFrontDamper.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDamperFrontLim[0], truckDataMenu.suspDamperFrontLim[1], wheelFL.suspensionSpring.damper);
        sliderRearHeight.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDistRearLim[0], truckDataMenu.suspDistRearLim[1], wheelRL.suspensionDistance);
        sliderRearSpring.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspSpringRearLim[0], truckDataMenu.suspSpringRearLim[1], wheelRL.suspensionSpring.spring);
        sliderRearDamper.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDamperRearLim[0], truckDataMenu.suspDamperRearLim[1], wheelRL.suspensionSpring.damper);
        // Set last, so the refresh loop starts only once every slider reflects the wheels;
        // otherwise the next step would write old slider positions into the wheels.
        enableSliders = true;
    }

    public virtual void TestSusp()
    {
        // Moves the truck 0.8 units up along world y and keeps x and z; rotation and velocity are
        // left as they are.
        truck.transform.position = new UnityEngine.Vector3(truck.transform.position.x, truck.transform.position.y + 0.8f, truck.transform.position.z);
    }

    /// <summary>
    /// Inverse of GetData: Lerp turns each slider position back into a physical value within the
    /// limits, e.g. slider 0.25 with spring limits 20000 and 40000 gives 25000.
    /// </summary>
    public virtual void RefreshSliderData()
    {
        wheelFL.suspensionDistance = UnityEngine.Mathf.Lerp(truckDataMenu.suspDistFrontLim[0], truckDataMenu.suspDistFrontLim[1], sliderFrontHeight.value);
        // The right wheel copies the left value, so both sides of an axle always match.
        wheelFR.suspensionDistance = wheelFL.suspensionDistance;
        float frontSpring = UnityEngine.Mathf.Lerp(truckDataMenu.suspSpringFrontLim[0], truckDataMenu.suspSpringFrontLim[1], sliderFrontSpring.value);
        // JointSpring is a struct and suspensionSpring returns a copy, so each change is made on a
        // local copy and assigned back; setting a field on the property directly would not
        // compile.
        UnityEngine.JointSpring frontLeftSpring = wheelFL.suspensionSpring;
        frontLeftSpring.spring = frontSpring;
        wheelFL.suspensionSpring = frontLeftSpring;
        UnityEngine.JointSpring frontRightSpring = wheelFR.suspensionSpring;
        frontRightSpring.spring = wheelFL.suspensionSpring.spring;
        wheelFR.suspensionSpring = frontRightSpring;
        float frontDamper = UnityEngine.Mathf.Lerp(truckDataMenu.suspDamperFrontLim[0], truckDataMenu.suspDamperFrontLim[1], sliderFrontDamper.value);
        // Reads suspensionSpring again after the spring write, so the damper change keeps the new
        // spring value.
        UnityEngine.JointSpring frontLeftDamper = wheelFL.suspensionSpring;
        frontLeftDamper.damper = frontDamper;
        wheelFL.suspensionSpring = frontLeftDamper;
        UnityEngine.JointSpring frontRightDamper = wheelFR.suspensionSpring;
        frontRightDamper.damper = wheelFL.suspensionSpring.damper;
        wheelFR.suspensionSpring = frontRightDamper;
        // Rear values come from WheelRL and are copied to WheelRR and, on six-wheel trucks, to
        // both extra rear wheels.
        wheelRL.suspensionDistance = UnityEngine.Mathf.Lerp(truckDataMenu.suspDistRearLim[0], truckDataMenu.suspDistRearLim[1], sliderRearHeight.value);
        wheelRR.suspensionDistance = wheelRL.suspensionDistance;
        float rearSpring = UnityEngine.Mathf.Lerp(truckDataMenu.suspSpringRearLim[0], truckDataMenu.suspSpringRearLim[1], sliderRearSpring.value);
        UnityEngine.JointSpring rearLeftSpring = wheelRL.suspensionSpring;
        rearLeftSpring.spring = rearSpring;
        wheelRL.suspensionSpring = rearLeftSpring;
        UnityEngine.JointSpring rearRightSpring = wheelRR.suspensionSpring;
        rearRightSpring.spring = wheelRL.suspensionSpring.spring;
        wheelRR.suspensionSpring = rearRightSpring;
        float rearDamper = UnityEngine.Mathf.Lerp(truckDataMenu.suspDamperRearLim[0], truckDataMenu.suspDamperRearLim[1], sliderRearDamper.value);
        UnityEngine.JointSpring rearLeftDamper = wheelRL.suspensionSpring;
        rearLeftDamper.damper = rearDamper;
        wheelRL.suspensionSpring = rearLeftDamper;
        UnityEngine.JointSpring rearRightDamper = wheelRR.suspensionSpring;
        rearRightDamper.damper = wheelRL.suspensionSpring.damper;
        wheelRR.suspensionSpring = rearRightDamper;
        // The extra rear wheels take every rear value from WheelRL, so they cannot be set apart
        // from the rear axle.
        if (wheelRRR != null)
        {
            wheelRRR.suspensionDistance = wheelRL.suspensionDistance;
            wheelRRL.suspensionDistance = wheelRL.suspensionDistance;
            UnityEngine.JointSpring extraRightSpring = wheelRRR.suspensionSpring;
            extraRightSpring.spring = wheelRL.suspensionSpring.spring;
            wheelRRR.suspensionSpring = extraRightSpring;
            UnityEngine.JointSpring extraLeftSpring = wheelRRL.suspensionSpring;
            extraLeftSpring.spring = wheelRL.suspensionSpring.spring;
            wheelRRL.suspensionSpring = extraLeftSpring;
            UnityEngine.JointSpring extraRightDamper = wheelRRR.suspensionSpring;
            extraRightDamper.damper = wheelRL.suspensionSpring.damper;
            wheelRRR.suspensionSpring = extraRightDamper;
            UnityEngine.JointSpring extraLeftDamper = wheelRRL.suspensionSpring;
            extraLeftDamper.damper = wheelRL.suspensionSpring.damper;
            wheelRRL.suspensionSpring = extraLeftDamper;
        }
        // Labels show slider positions, not physical values: 0.456 becomes 45.6, and F0 rounds it
        // to 46%.
        sliderFrontHeightLabel.text = RuntimeServices.op_Addition((sliderFrontHeight.value * 100).ToString("F0"), "%");
        sliderFrontSpringLabel.text = RuntimeServices.op_Addition((sliderFrontSpring.value * 100).ToString("F0"), "%");
        sliderFrontDamperLabel.text = RuntimeServices.op_Addition((sliderFrontDamper.value * 100).ToString("F0"), "%");
        sliderRearHeightLabel.text = RuntimeServices.op_Addition((sliderRearHeight.value * 100).ToString("F0"), "%");
        sliderRearSpringLabel.text = RuntimeServices.op_Addition((sliderRearSpring.value * 100).ToString("F0"), "%");
        sliderRearDamperLabel.text = RuntimeServices.op_Addition((sliderRearDamper.value * 100).ToString("F0"), "%");
    }

    /// <summary>
    /// Writes the truck's default values straight to all wheels, then re-derives the slider
    /// positions from them; nothing is saved to PlayerPrefs.
    /// </summary>
    public virtual void ResetToDefault()
    {
        wheelFL.suspensionDistance = truckDataMenu.suspDistFront;
        wheelFR.suspensionDistance = truckDataMenu.suspDistFront;
        UnityEngine.JointSpring frontLeftSpring = wheelFL.suspensionSpring;
        frontLeftSpring.spring = truckDataMenu.suspSpringFront;
        wheelFL.suspensionSpring = frontLeftSpring;
        UnityEngine.JointSpring frontRightSpring = wheelFR.suspensionSpring;
        frontRightSpring.spring = truckDataMenu.suspSpringFront;
        wheelFR.suspensionSpring = frontRightSpring;
        UnityEngine.JointSpring frontLeftDamper = wheelFL.suspensionSpring;
        frontLeftDamper.damper = truckDataMenu.suspDamperFront;
        wheelFL.suspensionSpring = frontLeftDamper;
        UnityEngine.JointSpring frontRightDamper = wheelFR.suspensionSpring;
        frontRightDamper.damper = truckDataMenu.suspDamperFront;
        wheelFR.suspensionSpring = frontRightDamper;
        wheelRL.suspensionDistance = truckDataMenu.suspDistRear;
        wheelRR.suspensionDistance = truckDataMenu.suspDistRear;
        UnityEngine.JointSpring rearLeftSpring = wheelRL.suspensionSpring;
        rearLeftSpring.spring = truckDataMenu.suspSpringRear;
        wheelRL.suspensionSpring = rearLeftSpring;
        UnityEngine.JointSpring rearRightSpring = wheelRR.suspensionSpring;
        rearRightSpring.spring = truckDataMenu.suspSpringRear;
        wheelRR.suspensionSpring = rearRightSpring;
        UnityEngine.JointSpring rearLeftDamper = wheelRL.suspensionSpring;
        rearLeftDamper.damper = truckDataMenu.suspDamperRear;
        wheelRL.suspensionSpring = rearLeftDamper;
        UnityEngine.JointSpring rearRightDamper = wheelRR.suspensionSpring;
        rearRightDamper.damper = truckDataMenu.suspDamperRear;
        wheelRR.suspensionSpring = rearRightDamper;
        if (wheelRRR != null)
        {
            wheelRRR.suspensionDistance = truckDataMenu.suspDistRear;
            wheelRRL.suspensionDistance = truckDataMenu.suspDistRear;
            UnityEngine.JointSpring extraRightSpring = wheelRRR.suspensionSpring;
            extraRightSpring.spring = truckDataMenu.suspSpringRear;
            wheelRRR.suspensionSpring = extraRightSpring;
            UnityEngine.JointSpring extraLeftSpring = wheelRRL.suspensionSpring;
            extraLeftSpring.spring = truckDataMenu.suspSpringRear;
            wheelRRL.suspensionSpring = extraLeftSpring;
            UnityEngine.JointSpring extraRightDamper = wheelRRR.suspensionSpring;
            extraRightDamper.damper = truckDataMenu.suspDamperRear;
            wheelRRR.suspensionSpring = extraRightDamper;
            UnityEngine.JointSpring extraLeftDamper = wheelRRL.suspensionSpring;
            extraLeftDamper.damper = truckDataMenu.suspDamperRear;
            wheelRRL.suspensionSpring = extraLeftDamper;
        }
        // Syncing the sliders matters while enableSliders is on, since the next FixedUpdate would
        // otherwise overwrite the defaults with the old slider positions. A default outside the
        // limits clamps here, so the next refresh writes the limit value instead.
        sliderFrontHeight.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDistFrontLim[0], truckDataMenu.suspDistFrontLim[1], wheelFL.suspensionDistance);
        sliderFrontSpring.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspSpringFrontLim[0], truckDataMenu.suspSpringFrontLim[1], wheelFL.suspensionSpring.spring);
        sliderFrontDamper.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDamperFrontLim[0], truckDataMenu.suspDamperFrontLim[1], wheelFL.suspensionSpring.damper);
        sliderRearHeight.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDistRearLim[0], truckDataMenu.suspDistRearLim[1], wheelRL.suspensionDistance);
        sliderRearSpring.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspSpringRearLim[0], truckDataMenu.suspSpringRearLim[1], wheelRL.suspensionSpring.spring);
        sliderRearDamper.value = UnityEngine.Mathf.InverseLerp(truckDataMenu.suspDamperRearLim[0], truckDataMenu.suspDamperRearLim[1], wheelRL.suspensionSpring.damper);
        // Lifts the truck after the new values are in place, as CloseSusp does.
        TestSusp();
    }

    /// <summary>
    /// Restores this truck's saved settings into the wheels. Only the suspDistFront key is checked;
    /// the other five are read without their own check, and PlayerPrefs.GetFloat returns 0 for any
    /// missing key.
    /// </summary>
    public virtual void GetPlayerPrefs()
    {
        SetTruck();
        // Keys join truck, currentTruck and the setting name, so currentTruck 2 gives
        // truck2suspDistFront and each truck keeps its own settings.
        if (UnityEngine.PlayerPrefs.HasKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistFront")))
        {
            wheelFL.suspensionDistance = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistFront"));
            // Saved values are stored once per axle and copied to both sides here.
            wheelFR.suspensionDistance = wheelFL.suspensionDistance;
            float frontSpring = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringFront"));
            UnityEngine.JointSpring frontLeftSpring = wheelFL.suspensionSpring;
            frontLeftSpring.spring = frontSpring;
            wheelFL.suspensionSpring = frontLeftSpring;
            UnityEngine.JointSpring frontRightSpring = wheelFR.suspensionSpring;
            frontRightSpring.spring = wheelFL.suspensionSpring.spring;
            wheelFR.suspensionSpring = frontRightSpring;
            float frontDamper = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperFront"));
            UnityEngine.JointSpring frontLeftDamper = wheelFL.suspensionSpring;
            frontLeftDamper.damper = frontDamper;
            wheelFL.suspensionSpring = frontLeftDamper;
            UnityEngine.JointSpring frontRightDamper = wheelFR.suspensionSpring;
            frontRightDamper.damper = wheelFL.suspensionSpring.damper;
            wheelFR.suspensionSpring = frontRightDamper;
            wheelRL.suspensionDistance = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistRear"));
            wheelRR.suspensionDistance = wheelRL.suspensionDistance;
            float rearSpring = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringRear"));
            UnityEngine.JointSpring rearLeftSpring = wheelRL.suspensionSpring;
            rearLeftSpring.spring = rearSpring;
            wheelRL.suspensionSpring = rearLeftSpring;
            UnityEngine.JointSpring rearRightSpring = wheelRR.suspensionSpring;
            rearRightSpring.spring = wheelRL.suspensionSpring.spring;
            wheelRR.suspensionSpring = rearRightSpring;
            float rearDamper = UnityEngine.PlayerPrefs.GetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperRear"));
            UnityEngine.JointSpring rearLeftDamper = wheelRL.suspensionSpring;
            rearLeftDamper.damper = rearDamper;
            wheelRL.suspensionSpring = rearLeftDamper;
            UnityEngine.JointSpring rearRightDamper = wheelRR.suspensionSpring;
            rearRightDamper.damper = wheelRL.suspensionSpring.damper;
            wheelRR.suspensionSpring = rearRightDamper;
            // The extra rear wheels take the restored rear values from WheelRL.
            if (wheelRRR != null)
            {
                wheelRRR.suspensionDistance = wheelRL.suspensionDistance;
                wheelRRL.suspensionDistance = wheelRL.suspensionDistance;
                UnityEngine.JointSpring extraRightSpring = wheelRRR.suspensionSpring;
                extraRightSpring.spring = wheelRL.suspensionSpring.spring;
                wheelRRR.suspensionSpring = extraRightSpring;
                UnityEngine.JointSpring extraLeftSpring = wheelRRL.suspensionSpring;
                extraLeftSpring.spring = wheelRL.suspensionSpring.spring;
                wheelRRL.suspensionSpring = extraLeftSpring;
                UnityEngine.JointSpring extraRightDamper = wheelRRR.suspensionSpring;
                extraRightDamper.damper = wheelRL.suspensionSpring.damper;
                wheelRRR.suspensionSpring = extraRightDamper;
                UnityEngine.JointSpring extraLeftDamper = wheelRRL.suspensionSpring;
                extraLeftDamper.damper = wheelRL.suspensionSpring.damper;
                wheelRRL.suspensionSpring = extraLeftDamper;
            }
        }
        else
        {
            // With nothing saved yet, the wheels' current values become the stored baseline, so
            // later reloads return to them.
            SetInitPlayerPrefs();
        }
    }

    /// <summary>
    /// Stores one value per axle and setting, six keys in all, read from WheelFL and WheelRL only;
    /// Save writes them to disk at once.
    /// </summary>
    public virtual void SetPlayerPrefs()
    {
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistFront"), wheelFL.suspensionDistance);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringFront"), wheelFL.suspensionSpring.spring);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperFront"), wheelFL.suspensionSpring.damper);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistRear"), wheelRL.suspensionDistance);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringRear"), wheelRL.suspensionSpring.spring);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperRear"), wheelRL.suspensionSpring.damper);
        UnityEngine.PlayerPrefs.Save();
    }

    /// <summary>
    /// Removes all six keys for the current truck; the next GetPlayerPrefs then finds suspDistFront
    /// missing and stores the wheels' values at that moment as the new baseline.
    /// </summary>
    public virtual void DeletePlayerPrefs()
    {
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistFront"));
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringFront"));
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperFront"));
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistRear"));
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringRear"));
        UnityEngine.PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperRear"));
        UnityEngine.PlayerPrefs.Save();
    }

    /// <summary>
    /// Writes the same six keys as SetPlayerPrefs from the current wheel values; GetPlayerPrefs
    /// calls it to create the first saved set for a truck.
    /// </summary>
    public virtual void SetInitPlayerPrefs()
    {
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistFront"), wheelFL.suspensionDistance);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringFront"), wheelFL.suspensionSpring.spring);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperFront"), wheelFL.suspensionSpring.damper);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDistRear"), wheelRL.suspensionDistance);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspSpringRear"), wheelRL.suspensionSpring.spring);
        UnityEngine.PlayerPrefs.SetFloat(RuntimeServices.op_Addition(RuntimeServices.op_Addition("truck", truckSelection.currentTruck), "suspDamperRear"), wheelRL.suspensionSpring.damper);
        UnityEngine.PlayerPrefs.Save();
    }

    /// <summary>
    /// Fills the cached references by scene-wide name lookup; each label is the first UILabel found
    /// on its slider object or that object's children. Start and the prefs methods read
    /// truckSelection and buttonApplySusp, so this must run first.
    /// </summary>
    public virtual void Main()
    {
        truckSelection = (TruckSelection)GetComponent(typeof(TruckSelection));
        cam = UnityEngine.GameObject.Find("Main Camera");
        sliderFrontHeight = (UISlider)UnityEngine.GameObject.Find("SliderFrontHeight").GetComponent(typeof(UISlider));
        sliderFrontSpring = (UISlider)UnityEngine.GameObject.Find("SliderFrontSpring").GetComponent(typeof(UISlider));
        sliderFrontDamper = (UISlider)UnityEngine.GameObject.Find("SliderFrontDamper").GetComponent(typeof(UISlider));
        sliderRearHeight = (UISlider)UnityEngine.GameObject.Find("SliderRearHeight").GetComponent(typeof(UISlider));
        sliderRearSpring = (UISlider)UnityEngine.GameObject.Find("SliderRearSpring").GetComponent(typeof(UISlider));
        sliderRearDamper = (UISlider)UnityEngine.GameObject.Find("SliderRearDamper").GetComponent(typeof(UISlider));
        sliderFrontHeightLabel = (UILabel)UnityEngine.GameObject.Find("SliderFrontHeight").GetComponentInChildren(typeof(UILabel));
        sliderFrontSpringLabel = (UILabel)UnityEngine.GameObject.Find("SliderFrontSpring").GetComponentInChildren(typeof(UILabel));
        sliderFrontDamperLabel = (UILabel)UnityEngine.GameObject.Find("SliderFrontDamper").GetComponentInChildren(typeof(UILabel));
        sliderRearHeightLabel = (UILabel)UnityEngine.GameObject.Find("SliderRearHeight").GetComponentInChildren(typeof(UILabel));
        sliderRearSpringLabel = (UILabel)UnityEngine.GameObject.Find("SliderRearSpring").GetComponentInChildren(typeof(UILabel));
        sliderRearDamperLabel = (UILabel)UnityEngine.GameObject.Find("SliderRearDamper").GetComponentInChildren(typeof(UILabel));
        buttonApplySusp = UnityEngine.GameObject.Find("ButtonApplySusp");
    }
}
