/// <summary>
/// Drives a truck cockpit: it animates the tachometer, fuel and speed needles, watches fuel for the
/// reserve warning and low-fuel ad offer, and runs the engine start and stop sequences with their
/// sounds, dimmed lights and follow-up panels. Main resolves every scene reference by object name,
/// Start loads the saved light colours and picks up the network helper, and the remaining work runs
/// as coroutines. The shared flags engineOn and engineArrancando steer each loop: PrenderMotor and
/// ApagarMotor set them, and Agujas, CheckFuel and StartTilt read them to pick a needle mode or to
/// end.
/// </summary>
[System.Serializable]
public class DashboardManager : UnityEngine.MonoBehaviour
{
    private StatusManager statusManager;
    private SaveManager saveManager;
    private LevelManager levelManager;
    private JobManager jobManager;
    private TimeManager timeManager;
    private CarSound carSound;
    private UISprite encendido;
    private UISprite spriteLightArranqueMini;
    private AutomaticLOD automaticLOD;
    private PanelsManagerInGame panelsManagerInGame;
    private BotonPalancaCambio botonPalancaCambio;
    private GearChangeManager gearChange;
    private NetworkEngineStart networkEngineStart;
    private UnityEngine.Light luzTablero;
    /// <summary>
    /// Light intensities captured the first time BajadaTension dims them, while each field is still
    /// zero, so later starts restore the real level rather than a dimmed one.
    /// </summary>
    private float intensidadBajaInicial;
    private float intensidadAltaInicial;
    private float intensidadTableroInicial;
    private UnityEngine.Color colorLittleLightsInicial;
    /// <summary>
    /// Tint colours captured on the first dim, while the field still holds its default transparent
    /// black; restored once cranking ends.
    /// </summary>
    private UnityEngine.Color colorReglamentaryInicial;
    private UnityEngine.Color colorFrontHaloInicial;
    private UnityEngine.Color colorLongHaloInicial;
    private UnityEngine.Color colorTrailerReglamentaryInicial;
    public UnityEngine.Light luzBaja;
    public UnityEngine.Light luzAlta;
    public UnityEngine.GameObject littleLights;
    public UnityEngine.GameObject cabinLights;
    public UnityEngine.GameObject frontLightsHalo;
    public UnityEngine.GameObject longLightsHalo;
    /// <summary>
    /// Halo tints per light group: index 0 is the full colour and index 1 the 60% dim used while
    /// cranking, both filled by SetLightsColor, so each array needs at least two elements or
    /// indexing throws.
    /// </summary>
    [UnityEngine.HideInInspector]
    public UnityEngine.Color32[] c_haloLittleLights;
    [UnityEngine.HideInInspector]
    public UnityEngine.Color32[] c_haloCabinLights;
    [UnityEngine.HideInInspector]
    public UnityEngine.Color32[] c_haloFrontLights;
    [UnityEngine.HideInInspector]
    public UnityEngine.Color32[] c_haloLongLights;
    public UnityEngine.AudioSource fuelReserveSound;
    public UnityEngine.GameObject player;
    public bool isReserveFuel;
    public bool tiltReset;
    public UnityEngine.GameObject agujaRealTach;
    public UnityEngine.GameObject agujaRealSpeed;
    public UnityEngine.GameObject agujaRealFuel;
    public UnityEngine.GameObject testigoFuelPeterbilt;
    /// <summary>
    /// Needle calibration as slope and offset pairs: each needle angle is value times (or divided
    /// by) the first plus the second, in degrees around the needle's local z axis.
    /// </summary>
    public float calibradorNafta;
    public float calibradorNafta2;
    public float calibradorTach;
    public float calibradorTach2;
    public float calibradorSpeed;
    public float calibradorSpeed2;
    /// <summary>
    /// Last tach and fuel readings while the engine is not running, so the needles can climb during
    /// cranking and fall back after shutdown instead of snapping.
    /// </summary>
    private float calibradorTachEngineOff;
    private float calibradorNaftaEngineOff;
    /// <summary>
    /// Rate at which the tach needle falls after shutdown; during cranking it climbs at twice this
    /// rate.
    /// </summary>
    public float velocidadDescensoRPM;
    public bool engineOn;
    public bool engineArrancando;
    public float delayStartEngine;
    public UnityEngine.AudioSource stopEngine;
    public UnityEngine.AudioSource startEngine;
    public UnityEngine.GameObject testigos;
    public UnityEngine.GameObject stereoLights;
    public UnityEngine.ConstantForce arranqueForce;
    [UnityEngine.HideInInspector]
    public bool camCockpit;
    private LabelTraductorInGame labelLoadCargo;
    public DashboardManager()
    {
        // Defaults only; values saved on the component in the scene or prefab replace them when
        // Unity deserializes it.
        calibradorNafta = 0.8f;
        calibradorNafta2 = 138.5f;
        calibradorTach = 30f;
        calibradorTach2 = 186.56f;
        calibradorSpeed = 10f;
        calibradorSpeed2 = -222f;
    }

    public virtual void Start()
    {
        StartCoroutine_Auto(SetLightsColor());
        // A network helper is looked up only when this peer is a connected server or client, so
        // the sound coroutines skip their RPCs offline.
        if (UnityEngine.Network.peerType != UnityEngine.NetworkPeerType.Disconnected && UnityEngine.Network.peerType != UnityEngine.NetworkPeerType.Connecting)
            networkEngineStart = (NetworkEngineStart)UnityEngine.GameObject.Find("Player").GetComponentInChildren(typeof(NetworkEngineStart));
    }

    /// <summary>
    /// Updates all three needles every 0.025 s for as long as camCockpit stays true; it sets the
    /// flag itself, so the loop ends only when other code clears it.
    /// </summary>
    public virtual System.Collections.IEnumerator Agujas()
    {
        bool isOn = true;
        camCockpit = true;
        while (camCockpit)
        {
            // Running engine: the needle follows live RPM, e.g. 1500 rpm gives 1500 / 30 + 186.56
            // = 236.56 degrees, and that RPM is kept for the off modes.
            if (engineOn == isOn)
            {
                float tachAngle = carSound.engineRPM / calibradorTach + calibradorTach2;
                UnityEngine.Vector3 tachEuler = agujaRealTach.transform.localEulerAngles;
                tachEuler.z = tachAngle;
                agujaRealTach.transform.localEulerAngles = tachEuler;
                calibradorTachEngineOff = carSound.engineRPM;
            }
            else if (!engineOn && engineArrancando)
            {
                float tachAngle = calibradorTachEngineOff / calibradorTach + calibradorTach2;
                UnityEngine.Vector3 tachEuler = agujaRealTach.transform.localEulerAngles;
                tachEuler.z = tachAngle;
                agujaRealTach.transform.localEulerAngles = tachEuler;
                if (!(calibradorTachEngineOff >= 1000)) calibradorTachEngineOff += velocidadDescensoRPM * UnityEngine.Time.deltaTime * 2;
            }
            else
            {
                float tachAngle = calibradorTachEngineOff / calibradorTach + calibradorTach2;
                UnityEngine.Vector3 tachEuler = agujaRealTach.transform.localEulerAngles;
                tachEuler.z = tachAngle;
                agujaRealTach.transform.localEulerAngles = tachEuler;
                if (!(calibradorTachEngineOff <= 1)) calibradorTachEngineOff -= velocidadDescensoRPM * UnityEngine.Time.deltaTime;
            }

            // Fuel is read from the toolbar bar as a 0–1 value scaled to 0–100, e.g. 0.5 gives 50
            // * 0.8 + 138.5 = 178.5 degrees.
            if (engineOn == isOn)
            {
                float fuelAngle = statusManager.toolbarControl.fuelBar.value * 100 * calibradorNafta + calibradorNafta2;
                UnityEngine.Vector3 fuelEuler = agujaRealFuel.transform.localEulerAngles;
                fuelEuler.z = fuelAngle;
                agujaRealFuel.transform.localEulerAngles = fuelEuler;
                calibradorNaftaEngineOff = statusManager.toolbarControl.fuelBar.value * 100;
            }
            else if (!engineOn && engineArrancando)
            {
                float fuelAngle = calibradorNaftaEngineOff * calibradorNafta + calibradorNafta2;
                UnityEngine.Vector3 fuelEuler = agujaRealFuel.transform.localEulerAngles;
                fuelEuler.z = fuelAngle;
                agujaRealFuel.transform.localEulerAngles = fuelEuler;
                // Cranking sweeps the fuel needle up at 150 units per second until it reaches
                // statusManager.fuel; after shutdown it falls at 40 per second toward 1.
                if (!(calibradorNaftaEngineOff >= statusManager.fuel)) calibradorNaftaEngineOff += 150 * UnityEngine.Time.deltaTime;
            }
            else
            {
                float fuelAngle = calibradorNaftaEngineOff * calibradorNafta + calibradorNafta2;
                UnityEngine.Vector3 fuelEuler = agujaRealFuel.transform.localEulerAngles;
                fuelEuler.z = fuelAngle;
                agujaRealFuel.transform.localEulerAngles = fuelEuler;
                if (!(calibradorNaftaEngineOff <= 1)) calibradorNaftaEngineOff -= 40 * UnityEngine.Time.deltaTime;
            }

            // Speed uses the raw rigidbody speed in units per second, e.g. 20 gives 20 * 10 - 222
            // = -22 degrees.
            float speedAngle = player.rigidbody.velocity.magnitude * calibradorSpeed + calibradorSpeed2;
            UnityEngine.Vector3 speedEuler = agujaRealSpeed.transform.localEulerAngles;
            speedEuler.z = speedAngle;
            agujaRealSpeed.transform.localEulerAngles = speedEuler;
            yield return new UnityEngine.WaitForSeconds(0.025f);
        }
    }

    /// <summary>
    /// Polls fuel once a second while the engine runs; it must be started after engineOn is set, or
    /// the loop exits at once.
    /// </summary>
    public virtual System.Collections.IEnumerator CheckFuel()
    {
        bool isEnabled = true;
        while (engineOn)
        {
            // The else-if belongs to the inner if: at 80 or below, reserve is entered once and the
            // blinking starts; above 80, reserve is cleared and the lamp hidden once, guarded by
            // tiltReset. tiltReset starts false, so the first poll with fuel above 80 also hides
            // the lamp.
            if (statusManager.enabled == isEnabled)
                if (!(statusManager.fuel > 80) && !isReserveFuel && engineOn)
                {
                    isReserveFuel = true;
                    tiltReset = false;
                    StartCoroutine_Auto(StartTilt());
                }
                else if (!(statusManager.fuel <= 80) && !tiltReset)
                {
                    isReserveFuel = false;
                    tiltReset = true;
                    testigoFuelPeterbilt.renderer.enabled = false;
                }
            // Offers the low-fuel ad only while fuel is strictly between 72 and 75, an ad is
            // ready, fewer than three offers have been used and the panel is not already open.
            if (statusManager.enabled && statusManager.rewardedAdsReady && !(statusManager.fuel >= 75) && !(statusManager.fuel <= 72) && statusManager.specialOfferFuel < 3 && !panelsManagerInGame.panelLowFuelAdsStatus)
                panelsManagerInGame.OpenPanel("PanelLowFuelAds", 0, (float)0);
            yield return new UnityEngine.WaitForSeconds((float)1);
        }
    }

    /// <summary>
    /// Blinks the reserve lamp with a sound every second until reserve is cleared or the engine
    /// stops; each pass ends with the lamp hidden, so it never stays lit after the loop.
    /// </summary>
    public virtual System.Collections.IEnumerator StartTilt()
    {
        while (isReserveFuel && engineOn)
        {
            testigoFuelPeterbilt.renderer.enabled = true;
            fuelReserveSound.Play();
            yield return new UnityEngine.WaitForSeconds(0.5f);
            testigoFuelPeterbilt.renderer.enabled = false;
            yield return new UnityEngine.WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Stops the engine: clearing engineOn ends CheckFuel and StartTilt at their next check and
    /// moves Agujas to its falling mode, then the panel that matches the truck's location is
    /// opened.
    /// </summary>
    public virtual System.Collections.IEnumerator ApagarMotor()
    {
        // Position is saved before any state changes, including when the repair branch below
        // leaves the level.
        saveManager.SavePosition();
        if (botonPalancaCambio.isReverse)
            botonPalancaCambio.truckBackSound.Stop();
        engineOn = false;
        player.SendMessage("StopEngineRemote");
        isReserveFuel = false;
        ((CarControl)player.GetComponent(typeof(CarControl))).motorInput = 0;
        StartCoroutine_Auto(StopSound());
        // A ConstantForce pulse of 0.1 s gives the body the jolt of the engine stopping.
        arranqueForce.enabled = true;
        yield return new UnityEngine.WaitForSeconds(0.1f);
        arranqueForce.enabled = false;
        yield return new UnityEngine.WaitForSeconds(0.4f);
        testigos.renderer.enabled = true;
        stereoLights.renderer.enabled = false;
        spriteLightArranqueMini.enabled = false;
        StartCoroutine_Auto(panelsManagerInGame.EngineOff());
        // Branches are tried in order, so a fuel area with health above zero wins over a repair
        // area, and the parked cargo case runs only when neither applies.
        if (statusManager.inFuelArea && statusManager.health > 0)
        {
            statusManager.RefreshAguja();
            panelsManagerInGame.CloseAll();
            panelsManagerInGame.OpenFondoNafta();
        }
        else if (statusManager.inRepairArea)
        {
            panelsManagerInGame.CloseAll();
            // About two seconds pass with the loading panel shown before the Repair scene is
            // loaded.
            yield return new UnityEngine.WaitForSeconds((float)1);
            panelsManagerInGame.OpenPanelLoading();
            yield return new UnityEngine.WaitForSeconds((float)1);
            UnityEngine.Application.LoadLevel("Repair");
        }
        else if (statusManager.parked && statusManager.onlyChasisJob)
            if (statusManager.truckLoaded)
            {
                panelsManagerInGame.CloseAll();
                labelLoadCargo.SelectText(3);
                panelsManagerInGame.OpenPanelLoadCargo();
                panelsManagerInGame.CloseParkingBar();
                yield return new UnityEngine.WaitForSeconds((float)15);
                labelLoadCargo.SelectText(4);
                yield return new UnityEngine.WaitForSeconds((float)1);
                labelLoadCargo.SelectText(2);
                yield return new UnityEngine.WaitForSeconds((float)4);
                panelsManagerInGame.ClosePanelLoadCargo();
                if (statusManager.isMp)
                {
                    panelsManagerInGame.OpenPanel("PanelHud", 0, (float)0);
                    panelsManagerInGame.OpenPanel("PanelControls", 0, (float)0);
                }
                StartCoroutine_Auto(statusManager.Win());
            }
            else
            {
                // Unloaded truck: parked is cleared so this branch does not repeat, and loading
                // the cargo starts instead.
                statusManager.parked = false;
                StartCoroutine_Auto(statusManager.LoadTruckCargo());
            }
    }

    /// <summary>
    /// Starts the engine, or only cranks it when the truck is not alive, then opens the panel for
    /// the cause.
    /// </summary>
    public virtual System.Collections.IEnumerator PrenderMotor()
    {
        // This panel swap runs before the isAlive check, so the fuel panel is replaced by controls
        // and HUD even if the engine then fails to start.
        if (statusManager.inFuelArea && statusManager.health > 0 && !(statusManager.fuel <= 0))
        {
            if (panelsManagerInGame.panelNaftaStatus)
                panelsManagerInGame.CloseFondoNafta();
            panelsManagerInGame.OpenControls();
            panelsManagerInGame.OpenPanelHud();
        }
        if (statusManager.isAlive)
        {
            if (botonPalancaCambio.isReverse)
                botonPalancaCambio.truckBackSound.Play();
            StartCoroutine_Auto(StartSound());
            // engineArrancando switches Agujas to its climbing mode and BajadaTension dims the
            // lights for the length of the crank.
            arranqueForce.enabled = true;
            engineArrancando = true;
            StartCoroutine_Auto(BajadaTension());
            yield return new UnityEngine.WaitForSeconds(0.1f);
            arranqueForce.enabled = false;
            yield return new UnityEngine.WaitForSeconds(delayStartEngine);
            // After 0.1 + delayStartEngine seconds the engine counts as on; CheckFuel is started
            // only after this line because its loop needs engineOn true.
            engineOn = true;
            StartCoroutine_Auto(CheckFuel());
            StartCoroutine_Auto(statusManager.FuelConsume());
            player.SendMessage("StartEngineRemote");
            StartCoroutine_Auto(gearChange.GearChange());
            engineArrancando = false;
            yield return new UnityEngine.WaitForSeconds(0.4f);
            // The warning lamps go out and the stereo lights come on 0.4 s after start-up,
            // matching the delay used on shutdown.
            testigos.renderer.enabled = false;
            spriteLightArranqueMini.enabled = true;
            StartCoroutine_Auto(panelsManagerInGame.EngineOn());
            stereoLights.renderer.enabled = true;
        }
        else
        {
            // Failed start: two short force pulses of 0.05 s give a crank that does not catch, and
            // engineOn is left false.
            StartCoroutine_Auto(StartSoundOnly());
            engineArrancando = true;
            StartCoroutine_Auto(BajadaTension());
            arranqueForce.enabled = true;
            yield return new UnityEngine.WaitForSeconds(0.05f);
            arranqueForce.enabled = false;
            yield return new UnityEngine.WaitForSeconds(0.05f);
            arranqueForce.enabled = true;
            yield return new UnityEngine.WaitForSeconds(0.05f);
            arranqueForce.enabled = false;
            yield return new UnityEngine.WaitForSeconds(delayStartEngine);
            engineArrancando = false;
            if (statusManager.inFuelArea && statusManager.health > 0 && !panelsManagerInGame.panelNaftaStatus)
            {
                panelsManagerInGame.CloseAll();
                panelsManagerInGame.OpenFondoNafta();
            }
            // Single player only; the fuel and health checks are independent, and each calls
            // CloseAll first, so when both apply the health panel is the one left open.
            if (!statusManager.isMp)
            {
                if (!(statusManager.fuel > 0) && !levelManager.isInMission && !statusManager.inFuelArea)
                {
                    panelsManagerInGame.CloseAll();
                    panelsManagerInGame.OpenPanelPedirGruaFuel();
                }
                if (statusManager.health <= 0 && !levelManager.isInMission)
                {
                    panelsManagerInGame.CloseAll();
                    panelsManagerInGame.OpenPanelPedirGruaHealth();
                }
                // In a mission the player timer is stopped before the in-job panel opens.
                if (!(statusManager.fuel > 0) && levelManager.isInMission && !statusManager.inFuelArea)
                {
                    levelManager.timePlayerStart = false;
                    panelsManagerInGame.CloseAll();
                    panelsManagerInGame.OpenPanelInJobFuel();
                }
                if (statusManager.health <= 0 && levelManager.isInMission)
                {
                    levelManager.timePlayerStart = false;
                    panelsManagerInGame.CloseAll();
                    panelsManagerInGame.OpenPanelInJobHealth();
                }
            }
        }
    }

    /// <summary>
    /// Dims the cockpit and exterior lights for the crank, then restores them after
    /// delayStartEngine + 0.4 s. GameObject.Find returns only active objects, so each light set is
    /// dimmed only when it is switched on.
    /// </summary>
    public virtual System.Collections.IEnumerator BajadaTension()
    {
        UnityEngine.GameObject luzReglamentary = default, trailerReglamentaryL = default, trailerReglamentaryR = default;
        if (UnityEngine.GameObject.Find("FrontLightSet"))
        {
            if (intensidadBajaInicial == 0)
                intensidadBajaInicial = luzBaja.intensity;
            // Headlights drop to 60% and the dashboard light to 40% of their current intensity.
            luzBaja.intensity = luzBaja.intensity * 0.6f;
        }
        if (UnityEngine.GameObject.Find("LongLightSet"))
        {
            if (intensidadAltaInicial == 0)
                intensidadAltaInicial = luzAlta.intensity;
            luzAlta.intensity = luzAlta.intensity * 0.6f;
        }
        if (UnityEngine.GameObject.Find("ReglamentaryLightSet"))
        {
            luzReglamentary = null;
            luzReglamentary = UnityEngine.GameObject.Find("ReglamentaryRearLights");
            if (colorReglamentaryInicial == new UnityEngine.Color32(0, 0, 0, 0))
                colorReglamentaryInicial = luzReglamentary.renderer.material.GetColor("_TintColor");
            // Rear lights are set to a fixed dark red tint for the crank, with the first original
            // tint kept for restoring.
            luzReglamentary.renderer.material.SetColor("_TintColor", new UnityEngine.Color32(91, 0, 0, 255));
        }
        // Halo tints switch to the dim index 1 colours that SetLightsColor computed.
        if (UnityEngine.GameObject.Find("LittleLightSet"))
            littleLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloLittleLights[1]);
        if (UnityEngine.GameObject.Find("CabinLightsSet"))
            cabinLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloCabinLights[1]);
        if (UnityEngine.GameObject.Find("FrontLightSet"))
            frontLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloFrontLights[1]);
        if (UnityEngine.GameObject.Find("LongLightSet"))
            longLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloFrontLights[1]);
        if (UnityEngine.GameObject.Find("TrailerReglamentaryL"))
        {
            trailerReglamentaryL = null;
            trailerReglamentaryR = null;
            trailerReglamentaryL = UnityEngine.GameObject.Find("TrailerReglamentaryL");
            trailerReglamentaryR = UnityEngine.GameObject.Find("TrailerReglamentaryR");
            if (colorTrailerReglamentaryInicial == new UnityEngine.Color32(0, 0, 0, 0))
                colorTrailerReglamentaryInicial = trailerReglamentaryL.renderer.material.GetColor("_TintColor");
            trailerReglamentaryL.renderer.material.SetColor("_TintColor", new UnityEngine.Color32(91, 0, 0, 255));
            trailerReglamentaryR.renderer.material.SetColor("_TintColor", new UnityEngine.Color32(91, 0, 0, 255));
        }
        if (intensidadTableroInicial == 0)
            intensidadTableroInicial = luzTablero.intensity;
        luzTablero.intensity = luzTablero.intensity * 0.4f;
        yield return new UnityEngine.WaitForSeconds(delayStartEngine + 0.4f);
        // The restore checks the light sets again after the wait; rear and trailer lights are
        // restored only if they were found when dimming began, since those objects are held in
        // locals.
        if (luzTablero)
            luzTablero.intensity = intensidadTableroInicial;
        if (UnityEngine.GameObject.Find("FrontLightSet"))
            luzBaja.intensity = intensidadBajaInicial;
        if (UnityEngine.GameObject.Find("LongLightSet"))
            luzAlta.intensity = intensidadAltaInicial;
        if (luzReglamentary)
            luzReglamentary.renderer.material.SetColor("_TintColor", colorReglamentaryInicial);
        if (littleLights)
            littleLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloLittleLights[0]);
        if (cabinLights)
            cabinLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloCabinLights[0]);
        if (frontLightsHalo)
            frontLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloFrontLights[0]);
        if (longLightsHalo)
            longLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloFrontLights[0]);
        if (trailerReglamentaryR)
        {
            trailerReglamentaryR.renderer.material.SetColor("_TintColor", colorTrailerReglamentaryInicial);
            trailerReglamentaryL.renderer.material.SetColor("_TintColor", colorTrailerReglamentaryInicial);
        }
    }

    /// <summary>
    /// Waits until the end of the first frame, then loads each halo's full colour from stored
    /// preferences keyed by the current truck and derives a 60% dim copy with zero alpha. The byte
    /// cast truncates, e.g. full (255, 100, 50) becomes dim (153, 60, 30, 0).
    /// </summary>
    public virtual System.Collections.IEnumerator SetLightsColor()
    {
        yield return new UnityEngine.WaitForEndOfFrame();
        if (littleLights)
        {
            c_haloLittleLights[0] = (UnityEngine.Color32)PlayerPrefsX.GetColor((("truck" + statusManager.currentTruck) + "LitLigFull"));
            c_haloLittleLights[1] = new UnityEngine.Color32((byte)(c_haloLittleLights[0].r * 0.6f), (byte)(c_haloLittleLights[0].g * 0.6f), (byte)(c_haloLittleLights[0].b * 0.6f), (byte)0);
            littleLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloLittleLights[0]);
        }
        if (cabinLights)
        {
            c_haloCabinLights[0] = (UnityEngine.Color32)PlayerPrefsX.GetColor((("truck" + statusManager.currentTruck) + "CabLigFull"));
            c_haloCabinLights[1] = new UnityEngine.Color32((byte)(c_haloCabinLights[0].r * 0.6f), (byte)(c_haloCabinLights[0].g * 0.6f), (byte)(c_haloCabinLights[0].b * 0.6f), (byte)0);
            cabinLights.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloCabinLights[0]);
        }
        if (frontLightsHalo)
        {
            c_haloFrontLights[0] = (UnityEngine.Color32)PlayerPrefsX.GetColor((("truck" + statusManager.currentTruck) + "FrontLigFull"));
            c_haloFrontLights[1] = new UnityEngine.Color32((byte)(c_haloFrontLights[0].r * 0.6f), (byte)(c_haloFrontLights[0].g * 0.6f), (byte)(c_haloFrontLights[0].b * 0.6f), (byte)0);
            frontLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloFrontLights[0]);
            // The headlight beams take the front halo colour, so beam and halo match.
            luzBaja.color = (UnityEngine.Color)c_haloFrontLights[0];
        }
        if (longLightsHalo)
        {
            // Long lights read the same front-light key as the front halo.
            c_haloLongLights[0] = (UnityEngine.Color32)PlayerPrefsX.GetColor((("truck" + statusManager.currentTruck) + "FrontLigFull"));
            c_haloLongLights[1] = new UnityEngine.Color32((byte)(c_haloLongLights[0].r * 0.6f), (byte)(c_haloLongLights[0].g * 0.6f), (byte)(c_haloLongLights[0].b * 0.6f), (byte)0);
            longLightsHalo.renderer.material.SetColor("_TintColor", (UnityEngine.Color)c_haloLongLights[0]);
            luzAlta.color = (UnityEngine.Color)c_haloFrontLights[0];
        }
    }

    /// <summary>
    /// Plays, waits one frame, then stops and replays so the clip restarts from the beginning;
    /// remote peers are told only when the network helper was found in Start.
    /// </summary>
    public virtual System.Collections.IEnumerator StartSound()
    {
        startEngine.Play();
        yield return new UnityEngine.WaitForEndOfFrame();
        startEngine.Stop();
        startEngine.Play();
        if (networkEngineStart != null)
            networkEngineStart.StartEngineRPC();
    }

    /// <summary>
    /// Same restart as StartSound, but it sends the sound-only RPC used for a crank that does not
    /// start.
    /// </summary>
    public virtual System.Collections.IEnumerator StartSoundOnly()
    {
        startEngine.Play();
        yield return new UnityEngine.WaitForEndOfFrame();
        startEngine.Stop();
        startEngine.Play();
        if (networkEngineStart != null)
            networkEngineStart.StartSoundOnlyRPC();
    }

    /// <summary>
    /// Restarts the stop clip in the same way and sends the stop RPC to remote peers.
    /// </summary>
    public virtual System.Collections.IEnumerator StopSound()
    {
        stopEngine.Play();
        yield return new UnityEngine.WaitForEndOfFrame();
        stopEngine.Stop();
        stopEngine.Play();
        if (networkEngineStart != null)
            networkEngineStart.StopEngineRPC();
    }

    /// <summary>
    /// Finds every collaborator by scene object name; all other methods use these references, so
    /// any renamed or inactive object leaves a field null and later calls fail.
    /// </summary>
    public virtual void Main()
    {
        statusManager = (StatusManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(StatusManager));
        saveManager = (SaveManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(SaveManager));
        levelManager = (LevelManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(LevelManager));
        jobManager = (JobManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(JobManager));
        timeManager = (TimeManager)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(TimeManager));
        // The engine sound and the start force come from components on this same object.
        carSound = (CarSound)GetComponent(typeof(CarSound));
        encendido = (UISprite)UnityEngine.GameObject.Find("Encendido").GetComponentInChildren(typeof(UISprite));
        spriteLightArranqueMini = (UISprite)UnityEngine.GameObject.Find("SpriteLightArranqueMini").GetComponent(typeof(UISprite));
        automaticLOD = (AutomaticLOD)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(AutomaticLOD));
        panelsManagerInGame = (PanelsManagerInGame)UnityEngine.GameObject.Find("LevelManager").GetComponent(typeof(PanelsManagerInGame));
        botonPalancaCambio = (BotonPalancaCambio)UnityEngine.GameObject.Find("shiftGear").GetComponent(typeof(BotonPalancaCambio));
        gearChange = (GearChangeManager)UnityEngine.GameObject.Find("Player").GetComponent(typeof(GearChangeManager));
        luzTablero = (UnityEngine.Light)UnityEngine.GameObject.Find("TableroLight").GetComponent(typeof(UnityEngine.Light));
        fuelReserveSound = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("FuelReserveSound").GetComponent(typeof(UnityEngine.AudioSource));
        player = UnityEngine.GameObject.Find("Player");
        agujaRealTach = UnityEngine.GameObject.Find("AgujaRealTach");
        agujaRealSpeed = UnityEngine.GameObject.Find("AgujaRealSpeed");
        agujaRealFuel = UnityEngine.GameObject.Find("AgujaRealFuel");
        testigoFuelPeterbilt = UnityEngine.GameObject.Find("TestigoFuelPeterbilt");
        stopEngine = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("StopMotor").GetComponent(typeof(UnityEngine.AudioSource));
        startEngine = (UnityEngine.AudioSource)UnityEngine.GameObject.Find("StartEngine").GetComponent(typeof(UnityEngine.AudioSource));
        testigos = UnityEngine.GameObject.Find("Testigos");
        stereoLights = UnityEngine.GameObject.Find("StereoLights");
        arranqueForce = (UnityEngine.ConstantForce)GetComponent(typeof(UnityEngine.ConstantForce));
        labelLoadCargo = (LabelTraductorInGame)UnityEngine.GameObject.Find("LabelLoadCargo").GetComponent(typeof(LabelTraductorInGame));
    }
}
