/*
 * Tests of the driving level script a GameRun with text commands ("tap", "wait", "press", "move",
 * "drag", "tilt", "axis") and then read scene components through SceneKit.Get and the values saved
 * in PlayerPrefs. Every test enters the level through Drive, so the truck is the "Player" object
 * and its saved keys carry the number 4 (truck4PosZ, fuel4, health4, SpawnPointTruck4). Status
 * looks the StatusManager up again on each read rather than holding one, so reads after a restart
 * or reload go through SceneKit.Get anew. The checks lean on the timed waits between commands, so
 * a shorter wait can leave a state unreached.
 */
using UnityEngine;
using Xunit;

/// <summary>The driving level, reached as the menu's "go driving" leaves it.</summary>
public class LevelTests
{
    /// <summary>
    /// Boots into the menu, buys the truck shown first (Truck4, $20000 of the $52000) and selects it unless it is already
    /// the selected one, takes the first delivery job when asked, makes the menu taps given and taps "go driving". prefs runs
    /// just before that last tap, for a state no tap gives quickly (low fuel, little money, a short time limit, the sun).
    /// </summary>
    internal static GameRun Drive(GameRun game = null, bool job = false, System.Action prefs = null, params string[] menu)
    {
        // A passed GameRun is reused, as after Restart, so a second Drive enters the level with
        // the prefs the first run saved.
        game = game ?? new GameRun();
        // The boot must reach the menu before any tap; restarts elsewhere wait a similar 30 to 32
        // seconds.
        game.Do("wait 31");
        // The check reads the saved selection, so after a Restart where truck 4 is already chosen
        // the two taps and their waits are skipped.
        if (PlayerPrefs.GetInt("truck") != 4) game.Do("tap ButtonSelectTruck", "wait 6", "tap ButtonSelectTruck", "wait 1");
        if (job) game.Do("tap BotonJobs", "wait 1", "tap BotonSelectJob", "wait 1");
        game.Do(menu);
        // Invoked after the menu taps, so a pref set here cannot be overwritten by them; the sun
        // test sets "degrees" to 169.8 this way.
        prefs?.Invoke();
        // The 5-second wait covers the level load before the caller's first command.
        game.Do("tap ButtonSelectTruck", "wait 5");
        return game;
    }

    /// <summary>
    /// A property, not a field: every access calls SceneKit.Get on "LevelManager" again.
    /// </summary>
    internal static StatusManager Status { get { return SceneKit.Get<StatusManager>("LevelManager"); } }

    [Fact]
    public void TheKeyStartsTheEngineWhichBurnsFuelAndStopsItSavingWhereTheTruckStands()
    {
        var game = Drive();
        var dash = SceneKit.Get<DashboardManager>("Player");
        // Fuel is read before the key turns, so the drop seen after 3 seconds of running comes
        // from the engine alone.
        float fuel = Status.fuel;
        Assert.False(dash.engineOn);
        game.Do("tap LlaveArranque", "wait 3");
        Assert.True(dash.engineOn);
        Assert.True(Status.fuel < fuel);
        // The move happens before switching off, so the spot saved on stopping is (10, 0, 20) and
        // not the start.
        game.Do("move Player 10 0 20", "tap LlaveArranque", "wait 1");
        Assert.False(dash.engineOn);
        Assert.Equal(20, PlayerPrefs.GetFloat("truck4PosZ"));
        Assert.Equal("coordenadas", PlayerPrefs.GetString("SpawnPointTruck4"));
        // The saved fuel must equal the live value at the moment of switching off.
        Assert.Equal(Status.fuel, PlayerPrefs.GetFloat("fuel4"));
    }

    [Fact]
    public void TheTruckAcceleratesCruisesBrakesHoldsOnTheHandBrakeAndReverses()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "press acelerador", "wait 15");
        Transform truck = GameObject.Find("Player").transform;
        // After 15 seconds of full throttle the speed has settled near the 100 Km/h the label
        // shows; the range allows 95 to 101.
        Assert.InRange(Status.velocity, 95, 101);
        Assert.StartsWith("100 Km/h", SceneKit.Get<UILabel>("VelocityLabel").text);
        // A double tap after releasing the pedal turns cruise control on at the speed then held,
        // 100 Km/h.
        game.Do("release acelerador", "doubletap acelerador", "wait 5");
        Assert.True(SceneKit.Get<BotonAcelerador>("acelerador").cruiseControl);
        Assert.Equal("Cruise Control: 100 Km/h", SceneKit.Get<UILabel>("LabelCruiseControl").text);
        game.Do("press freno", "wait 3", "release freno");
        // The lower bound of 1 requires the truck still to be moving after 3 seconds of braking
        // from cruise.
        Assert.InRange(Status.velocity, 1, 95);
        // With the hand brake on, 0.1 seconds of pedal is enough to read a speed of 0.
        game.Do("tap HandBrakeButton", "wait 3", "press freno", "wait 0.1");
        Assert.Equal(0, Status.velocity);
        Assert.Equal(1, SceneKit.Get<CarControl>("Player").brakeInput); // the brake pressed on the handbrake keeps full braking
        game.Do("release freno");
        float z = truck.position.z;
        // The hand brake is released before shifting, otherwise the truck could not move in
        // reverse.
        game.Do("tap HandBrakeButton", "tap shiftGear", "press acelerador", "wait 5");
        Assert.Equal("R", SceneKit.Get<UILabel>("LabelGear").text);
        // Reverse is judged by z falling below the value taken before, so the truck must face +z
        // here.
        Assert.True(truck.position.z < z);
        game.Do("release acelerador", "tap ButtonTruckAxleLift", "wait 3");
        Assert.Equal("up", SceneKit.Get<NeumaticAxle>("Player").balancinPos);
        // Coasting from the same speed loses more of it with the engine brake on.
        float Coast() { game.Do("press acelerador", "wait 8", "release acelerador"); float v = Status.velocity; game.Do("wait 2"); return v - Status.velocity; }
        // The second shiftGear tap moves out of the R gear set above, so both coasts start from
        // the same gear.
        game.Do("tap shiftGear");
        float free = Coast();
        game.Do("tap BrakeEngineButton");
        // Both coasts start from the same throttle time, so the engine brake alone must account
        // for the larger loss.
        Assert.True(Coast() > free);
    }

    [Fact]
    public void EachSteeringModeChosenInThePauseTakesHoldOnResumeAndTurnsTheTruck()
    {
        var game = Drive();
        var input = SceneKit.Get<InputManager>("LevelManager");
        Transform truck = GameObject.Find("Player").transform;
        // The turn in degrees (right positive) over the commands given.
        float Turn(params string[] commands) { float y = truck.eulerAngles.y; game.Do(commands); return Mathf.DeltaAngle(y, truck.eulerAngles.y); }
        // One tap of ButtonSteerControl inside the pause moves to the next mode; the asserts show
        // the order wheel, tilt, joystick, arrows.
        void Next() { game.Do("tap BotonPause", "wait 1", "tap ButtonSteerControl", "tap BotonResume", "wait 1"); }
        game.Do("tap LlaveArranque", "wait 3", "press acelerador", "wait 5");
        Assert.Equal("volante", PlayerPrefs.GetString("Direccion"));
        Assert.True(Turn("drag Volante GUI 90 0", "wait 2") > 3); // the wheel turned a quarter right
        // The wheel is dragged back so the next mode starts from a straight course.
        game.Do("drag Volante GUI -90 0");
        Next();
        Assert.Equal("tilt", PlayerPrefs.GetString("Direccion"));
        Assert.True(Turn("tilt -0.5 0 0", "wait 2") < -3); // the phone tilted left
        game.Do("tilt 0 0 0");
        Next();
        // The joystick mode also switches the InputManager's controller to "xbox360"; the arrows
        // mode below sets "keyboard".
        Assert.Equal("xbox360", input.controller);
        Assert.Equal("joystick", PlayerPrefs.GetString("Direccion"));
        Assert.True(Turn("axis JoystickAccelerator 1", "axis JoystickSteering 0.8", "wait 2") > 3); // the pad's stick pushed right
        // Accelerator and steering axes are zeroed first, so only the brake axis acts on the stop.
        game.Do("axis JoystickAccelerator 0", "axis JoystickSteering 0", "axis JoystickBrake 1", "wait 3");
        Assert.Equal(0, Status.velocity); // the pad's brake stops the truck
        game.Do("axis JoystickBrake 0");
        Next();
        Assert.Equal("keyboard", input.controller);
        Assert.Equal("arrows", PlayerPrefs.GetString("Direccion"));
        // The arrows mode's speed is checked to three decimal places.
        Assert.Equal(0.8f, SceneKit.Get<ArrowMasterControl>("LevelManager").speed, 3);
        Assert.True(Turn("press ArrowLeft", "wait 2", "release ArrowLeft") < -3);
    }

    [Fact]
    public void TheHornLightsSignalsAndCamerasAnswerTheirButtons()
    {
        var game = Drive();
        var lights = SceneKit.Get<LightsControl>("Player");
        var cams = SceneKit.Get<CamaraManager>("LevelManager");
        game.Do("tap LlaveArranque", "wait 3", "press BotonHorn", "wait 1");
        Assert.True(SceneKit.Get<AudioSource>("HornLoop").isPlaying);
        // Two taps are needed: the assert expects both the regulation lights and the low lights
        // on, with the front light set active.
        game.Do("release BotonHorn", "wait 1", "tap ButtonLowLights", "tap ButtonLowLights");
        Assert.True(lights.reglamentaryLightsOn && lights.lowLightsOn && lights.frontLightSet.activeSelf);
        // Holding the long beam switches the high lights on and the low lights off at once.
        game.Do("press ButtonLongLightBeam");
        Assert.True(lights.hiLightsOn && lights.longLightSet.activeSelf && !lights.lowLightsOn);
        game.Do("release ButtonLongLightBeam", "tap BalizaButton", "wait 1");
        // Releasing the long beam brings the low lights back and turns the high lights off; the
        // hazard lights are tapped on here.
        Assert.True(lights.lowLightsOn && !lights.hiLightsOn && lights.balizaOn);
        // The second BalizaButton tap turns the hazard lights off before the left signal is
        // tested.
        game.Do("tap BalizaButton", "tap GiroLeftButton", "wait 1");
        Assert.True(!lights.balizaOn && lights.giroLeftOn);
        Assert.Equal("camCockpit1", Camera.main.name);
        game.Do("drag LevelManager 100 0"); // in the cockpit a swipe turns the driver's view (which then turns back)
        Assert.InRange(GameObject.FindActive("DriverFrontPos").transform.localEulerAngles.y, 0.5f, 90);
        // Four taps from the cockpit camera reach cam1 and the chase camera; any other count stops
        // on a different camera.
        game.Do("tap CamButton", "tap CamButton", "tap CamButton", "tap CamButton", "wait 1");
        Assert.Equal("cam1", cams.currentCam);
        Assert.Equal("camChase1", Camera.main.name);
        game.Do("drag LevelManager 100 0", "wait 1"); // a swipe from the screen's middle turns the chase cameras
        Assert.True(SceneKit.Get<CamSmoothFollow>("camChase1").correctorX > 0);
        game.Do("press CamZoomIn", "wait 2", "release CamZoomIn");
        // Holding zoom-in for 2 seconds brings the chase distance to 3, compared with zero decimal
        // places.
        Assert.Equal(3, SceneKit.Get<CamSmoothFollow>("camChase1").distance, 0);
    }

    [Fact]
    public void PauseFreezesTheGameResumeGoesOnRestartReloadsAndQuitGoesToTheMenu()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "press acelerador", "wait 3", "tap BotonPause", "wait 1");
        // Pause works through Time.timeScale, so nothing moves while it is 0.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelPauseStatus);
        float z = GameObject.Find("Player").transform.position.z;
        game.Do("wait 2");
        Assert.Equal(z, GameObject.Find("Player").transform.position.z);
        // Pausing also saves the truck's z, equal to where it stands.
        Assert.Equal(z, PlayerPrefs.GetFloat("truck4PosZ"), 0);
        game.Do("tap BotonResume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // The accelerator is still held from before the pause, so on resume the truck moves on
        // past z.
        Assert.True(GameObject.Find("Player").transform.position.z > z);
        game.Do("release acelerador", "tap BotonRestart", "wait 1");
        // Restart reloads the level, so the engine starts off again.
        Assert.False(SceneKit.Get<DashboardManager>("Player").engineOn);
        game.Do("tap BotonPause", "wait 1", "tap botonQuit", "wait 3");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TheMapZoomsOnTapAndTheBigMapPausesUntilClosed()
    {
        var game = Drive();
        var map = SceneKit.Get<MapSystem>("MapSystem");
        // The truck is moved first, so the marker check compares against the known spot (100,
        // 200).
        game.Do("move Player 100 0 200", "tap CamMapTrigger", "wait 1");
        Assert.True(map.camMap.enabled);
        Transform marker = GameObject.FindActive("PlayerMap").transform;
        Assert.Equal((100f, 200f), (marker.position.x, marker.position.z)); // the minimap's marker is where the truck is
        int zoom = map.mapZoom;
        game.Do("tap CamMapTrigger", "wait 1");
        // A second tap on the map trigger changes the zoom level; any new value passes.
        Assert.NotEqual(zoom, map.mapZoom);
        game.Do("tap MapButton", "wait 1");
        Assert.True(map.bigMapOn);
        // The big map pauses like the pause menu, through a timeScale of 0.
        Assert.Equal(0, Time.timeScale);
        game.Do("tap ColliderBigMap", "wait 1");
        Assert.False(map.bigMapOn);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheSavedPositionAndSunAreWhereTheNextStartPutsThem()
    {
        var game = Drive();
        // Without a key or pause, only the 31-second wait triggers the save of the spot and the
        // sun angle checked below.
        game.Do("move Player 10 0 20", "wait 31");
        Assert.Equal("coordenadas", PlayerPrefs.GetString("SpawnPointTruck4"));
        float degrees = PlayerPrefs.GetFloat("degrees");
        Assert.True(degrees > 55.5f);
        // Restart keeps the prefs, and Drive then skips the truck taps because truck 4 is already
        // selected.
        game = Drive(game.Restart());
        Assert.Equal(new Vector3(10, 0, 20), GameObject.Find("Player").transform.position);
        // The sun resumes from the saved angle, so it reads at least that value and may have moved
        // on during the load.
        Assert.True(SceneKit.Get<SunManager>("LevelManager").degrees >= degrees);
    }

    [Fact]
    public void CrashesCostHealthHittingTrafficAndSpeedingAreFined()
    {
        var game = Drive();
        // The first move runs into something at (-50, 0, -54): health drops to 90 and the same
        // value is saved under health4.
        game.Do("tap LlaveArranque", "wait 3", "move Player -50 0 -54", "wait 1");
        Assert.Equal(90, Status.health);
        Assert.Equal(90, PlayerPrefs.GetInt("health4"));
        Assert.True(SceneKit.Get<MeshRenderer>("Astillas").enabled); // the windscreen broke
        // A second impact from the side breaks the right window.
        game.Do("move Player -51.5 0 -50", "wait 1");
        Assert.True(SceneKit.Get<roturaVentanilla>("VentanillaRight").crashed);
        // Hitting traffic records 400 as damage to third parties and opens its panel.
        game.Do("move Player -100 0 -54", "wait 1");
        Assert.Equal(400, PlayerPrefs.GetInt("damageThirdParties"));
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelDamageThirdStatus);
        // After 15 seconds of throttle the truck is at speed when moved onto the speed check,
        // which saves a 500 fine.
        game.Do("move Player 0 0 -2800", "press acelerador", "wait 15", "move Player SpeedCheckTrigger", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt("trafficTickets"));
    }

    [Fact]
    public void TheTopLimitReloadsTheLevelAndTheRiverWrecksTheTruckAndSendsItHome()
    {
        var game = Drive();
        // The top limit reloads the level, leaving the truck at the origin with the engine off.
        game.Do("tap LlaveArranque", "wait 3", "move Player TopLimitTrigger", "wait 1");
        Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
        Assert.False(SceneKit.Get<DashboardManager>("Player").engineOn);
        game.Do("wait 23", "move Player WaterTrigger", "wait 1"); // the autosave falls due before the menu loads
        // The river sets the saved health to 0 immediately and marks the truck as not alive.
        Assert.Equal(0, PlayerPrefs.GetInt("health4"));
        Assert.False(Status.isAlive);
        game.Do("wait 4");
        Assert.True(GameObject.Find("Player").rigidbody.isKinematic);
        // About 10 seconds after the river the menu is loaded and the spawn point is saved as
        // "home".
        game.Do("wait 6");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("home", PlayerPrefs.GetString("SpawnPointTruck4"));
    }

    [Fact]
    public void TheSunGoesDownFromTheSavedAngleLampsLightAtNightAndTheTrucksModsApply()
    {
        // The brake assist and the highest front suspension are bought in the menu; the sun is set just before sunset.
        var game = Drive(prefs: () => PlayerPrefs.SetFloat("degrees", 169.8f), menu: new[] { "tap BrakeAssistButton", "tap ButtonBA",
            "tap ButtonApplyBrakeAssist", "wait 4", "tap ButtonBrakeAssistBack", "tap BotonSusp", "wait 1", "slide SliderFrontHeight 1", "tap ButtonApplySusp", "wait 4", "tap BotonSuspBack" });
        var sun = SceneKit.Get<SunManager>("LevelManager");
        Assert.True(sun.shadowOff);
        // From the 169.8 set just before entering, the sun has moved between 0.2 and 1.2 degrees
        // by the time the level is up.
        Assert.InRange(sun.degrees, 170, 171);
        // The directional light's rotation is exactly Quaternion.Euler(degrees, 0, 0), so nothing
        // else may rotate it.
        Assert.Equal(Quaternion.Euler(sun.degrees, 0, 0), SceneKit.Get<Light>("Directional light").transform.rotation);
        // At this angle the lamp stays off until the truck comes near it.
        Assert.False(SceneKit.Get<Light>("LampLight").enabled);
        game.Do("move Player StreetLamp", "wait 1");
        Assert.True(SceneKit.Get<Light>("LampLight").enabled);
        game.Do("move Player RepairLamp", "wait 1");
        Assert.True(SceneKit.Get<Light>("RepairLampLight").enabled);
        game.Do("move Player -500 0 620", "wait 1"); // near the parked car
        Assert.True(GameObject.FindActive("AICarHalo").activeSelf);
        game.Do("move Player TriggerTerrainParts", "wait 2");
        // The terrain trigger swaps the shown part: part 2's renderer is on, part 1's off, and the
        // location reads "parte2".
        Assert.True(SceneKit.Get<MeshRenderer>("TerrainPart2").enabled && !SceneKit.Get<MeshRenderer>("TerrainPart1").enabled);
        Assert.Equal("parte2", Status.playerLocation);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("AICar").Length); // the part's traffic (trafficOn is 1 from the first boot)
        // After 30 more seconds the thunder's sound is playing.
        game.Do("wait 30");
        Assert.True(SceneKit.Get<AudioSource>("TruenoSound").isPlaying); // the thunder's sound after its flashes
        Assert.True(SceneKit.Get<BrakeAssist>("BrakeAssistSystem").autoBrakeEnabled);
        // Driving at the wall: the brake assist brakes the truck to a stop short of it.
        game.Do("tap LlaveArranque", "wait 3", "move Player -50 0 -300", "press acelerador", "wait 25");
        // Stopping anywhere from -150 to -53 passes, short of the wall's z.
        Assert.InRange(GameObject.Find("Player").transform.position.z, -150, -53);
        Assert.Equal(0, Status.velocity, 1);
        // The menu slider at 1 gave a front suspension distance of 0.5, the value the menu tuning
        // test also buys.
        Assert.Equal(0.5f, SceneKit.Get<WheelCollider>("WheelFL").suspensionDistance, 3);
    }

    [Fact]
    public void TheToolbarsOpenOnTapHideByThemselvesUnlessLockedAndAPanelButtonSwapsPanels()
    {
        var game = Drive();
        var panels = Status.GetComponent<PanelsManagerInGame>();
        game.Do("tap ButtonToolBar");
        // The toolbar opens on tap and closes by itself within 5 seconds.
        Assert.True(panels.toolbarStatus);
        game.Do("wait 5");
        Assert.False(panels.toolbarStatus);
        // Locked, the bottom bar stays open after 3 seconds; unlocked, it is closed 2 seconds
        // later.
        game.Do("tap ButtonBottomToolBar1", "tap BotonLockBottomBar", "wait 3");
        Assert.True(panels.toolbarBottomStatus1);
        game.Do("tap BotonLockBottomBar", "wait 2");
        Assert.False(panels.toolbarBottomStatus1);
        // 32000 is the 52000 less the 20000 truck 4 cost in Drive.
        Assert.Equal("32000", SceneKit.Get<UILabel>("LabelMoney").text);
        // The one button hides the HUD panel and shows the pause panel, where the sensitivity
        // slider sits.
        game.Do("tap BotonCloseAndOpenPanel");
        Assert.False(panels.panelHudStatus);
        game.Do("slide SensivitySlider 1"); // the steering wheel's sensitivity
        Assert.Equal(1, PlayerPrefs.GetFloat("sensivityVolante"));
        Assert.True(panels.panelPauseStatus);
    }
}
