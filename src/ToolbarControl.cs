/*
 * Drives an in-game toolbar: money in three labels, a health-tinted truck icon, a blinking hitch
 * icon and an auto-hide countdown. Main looks up the managers on the LevelManager object and the
 * named scene objects, and Start fills the labels, then one frame later closes the time display
 * unless a mission is running without statusManager.isMp. OnPress opens or closes the toolbar and
 * resets the 4-second countdown, which FixedUpdate decrements while estaActiva is true. Refresh
 * reapplies the money labels and tint after changes.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ToolbarControl : MonoBehaviour
{
    StatusManager statusManager;
    LevelManager levelManager;
    PanelsManagerInGame panelsManagerInGame;

    public UISprite encendidoSprite;
    public UISprite engancheSprite;
    public UISprite truckHealthSprite;
    public UISlider fuelBar;

    UIAnchor camButtonUIAnchor;
    UIAnchor timeUIAnchor;

    public UILabel labelMoney;
    public UILabel labelMoneyBuyMoney;
    public UILabel labelMoneyNafta;

    public bool estaActiva;
    public float timerAutoHide;

    public bool tiltEnganche;
    public bool pressed;

    public virtual IEnumerator Start()
    {
        estaActiva = false;
        labelMoney.text = statusManager.money.ToString();
        labelMoneyBuyMoney.text = statusManager.money.ToString();
        labelMoneyNafta.text = "$ " + statusManager.money.ToString();

        yield return new WaitForEndOfFrame();

        // Waiting a frame first lets the managers finish their own setup before the mission state
        // is read.
        if (!levelManager.isInMission || statusManager.isMp)
            panelsManagerInGame.CloseTime();

        HealthTruckColor();
    }

    /// <summary>
    /// The countdown drops only while estaActiva is true, but the zero check runs every step, so
    /// once it hits zero the toolbar closes and the value resets to 4. With a 0.02-second step, 4
    /// seconds take 200 steps.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (estaActiva)
            timerAutoHide -= 1 * Time.deltaTime;

        if (timerAutoHide <= 0)
        {
            panelsManagerInGame.CloseToolBar();
            timerAutoHide = 4;
        }
    }

    /// <summary>
    /// The argument is a boxed bool. A press toggles the toolbar and a release only records
    /// pressed. Nothing toggles while a results, out-of-time or in-job fuel or health panel is
    /// open.
    /// </summary>
    public virtual void OnPress(object isPressed)
    {
        pressed = (bool)isPressed;

        if (!panelsManagerInGame.panelResultsStatus && !panelsManagerInGame.panelOutOfTimeStatus && !panelsManagerInGame.panelInJobFuelStatus && !panelsManagerInGame.panelInJobHealthStatus)
            if ((bool)isPressed)
                if (estaActiva)
                {
                    panelsManagerInGame.CloseToolBar();
                    timerAutoHide = 4;
                }
                else
                {
                    panelsManagerInGame.OpenToolBar();
                    timerAutoHide = 4;
                }


    }

    /// <summary>
    /// Lets other code keep the toolbar up for another 4 seconds.
    /// </summary>
    public virtual void ResetTimerAutoHide()
    {
        timerAutoHide = 4;
    }

    /// <summary>
    /// Alternates red and white each half second until tiltEnganche is cleared. The flag is checked
    /// only after a full cycle, so the icon always ends on white.
    /// </summary>
    public virtual IEnumerator StartTiltEnganche()
    {
        tiltEnganche = true;
        while (tiltEnganche)
        {
            engancheSprite.color = Color.red;
            yield return new WaitForSeconds(0.5f);
            engancheSprite.color = Color.white;
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Health of zero or below gives black and exactly 100 gives white. Exact multiples of ten in
    /// between get fixed shades, and any other value, such as 45, leaves the colour unchanged.
    /// </summary>
    public virtual void HealthTruckColor()
    {
        if (statusManager.health <= 0)
            truckHealthSprite.color = Color.black;
        else if (statusManager.health == 10)
            truckHealthSprite.color = new Color32(128, 0, 0, 255);
        else if (statusManager.health == 20)
            truckHealthSprite.color = new Color32(255, 0, 0, 255);
        else if (statusManager.health == 30)
            truckHealthSprite.color = new Color32(255, 56, 0, 255);
        else if (statusManager.health == 40)
            truckHealthSprite.color = new Color32(255, 135, 0, 255);
        else if (statusManager.health == 50)
            truckHealthSprite.color = new Color32(255, 191, 0, 255);
        else if (statusManager.health == 60)
            truckHealthSprite.color = new Color32(255, 214, 0, 255);
        else if (statusManager.health == 70)
            truckHealthSprite.color = new Color32(252, 255, 56, 255);
        else if (statusManager.health == 80)
            truckHealthSprite.color = new Color32(253, 255, 116, 255);
        else if (statusManager.health == 90)
            truckHealthSprite.color = new Color32(255, 252, 154, 255);
        else if (statusManager.health == 100)
            truckHealthSprite.color = Color.white;
    }

    public virtual void Refresh()
    {
        labelMoney.text = statusManager.money.ToString();
        labelMoneyBuyMoney.text = statusManager.money.ToString();
        labelMoneyNafta.text = "$ " + statusManager.money.ToString();

        HealthTruckColor();
    }

    /// <summary>
    /// Public fields set here replace any inspector values.
    /// </summary>
    public virtual void Main()
    {
        statusManager = (StatusManager)GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        levelManager = (LevelManager)GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        panelsManagerInGame = (PanelsManagerInGame)GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));

        encendidoSprite = (UISprite)GameObject.Find("Encendido").GetComponentInChildren(typeof(UISprite));
        engancheSprite = (UISprite)GameObject.Find("EngancheButton").GetComponentInChildren(typeof(UISprite));
        truckHealthSprite = (UISprite)GameObject.Find("TruckHealthSprite").GetComponent(typeof(UISprite));
        fuelBar = (UISlider)GameObject.Find("FuelBar").GetComponent(typeof(UISlider));

        camButtonUIAnchor = (UIAnchor)GameObject.Find("CamButton").GetComponentInChildren(typeof(UIAnchor));
        timeUIAnchor = (UIAnchor)GameObject.Find("FondoTime").GetComponentInChildren(typeof(UIAnchor));

        labelMoney = (UILabel)GameObject.Find("LabelMoney").GetComponent(typeof(UILabel));
        labelMoneyBuyMoney = (UILabel)GameObject.Find("LabelMoneyBuyMoney").GetComponent(typeof(UILabel));
        labelMoneyNafta = (UILabel)GameObject.Find("LabelMoneyNaftaNumber").GetComponent(typeof(UILabel));
    }
}
