using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The gear box's start gear. minimumGearUp is the lowest forward gear the box may sit in while
/// the engine runs: TruckSetup sets it to penteMinimumGearUp in the low range (trailer hooked) and
/// to 0 in the high range, where neutral is allowed. Reverse is left alone.
/// </summary>
[Serializable]
public class GearChangeManager : MonoBehaviour
{
    public int minimumGearUp;
    private CarSound carSound;
    private DashboardManager dashboardManager;

    /// <summary>
    /// Started by DashboardManager when the engine starts; checks every 0.1 s and ends when the
    /// engine stops.
    /// </summary>
    public virtual IEnumerator GearChange()
    {
        while (dashboardManager.engineOn)
        {
            if (carSound.currentGear >= 0 && carSound.currentGear < minimumGearUp)
                carSound.currentGear = minimumGearUp;
            yield return new WaitForSeconds(0.1f);
        }
    }

    public virtual void Main()
    {
        carSound = (CarSound)GetComponent(typeof(CarSound));
        dashboardManager = (DashboardManager)GetComponent(typeof(DashboardManager));
    }
}
