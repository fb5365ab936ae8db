using UnityEngine;
using Xunit;

/// <summary>The driving level, reached as the menu's "go driving" leaves it.</summary>
public class LevelTests
{
    /// <summary>Boots, writes what the menu's truck choice (and a job's choice, when travel is given) saves, and loads the level.</summary>
    internal static GameRun Drive(int truck = 1, int travel = 0, int trailer = 1, float minutes = 30, float fuel = 500, int money = 52000, System.Action prefs = null)
    {
        return Drive(new GameRun(), truck, travel, trailer, minutes, fuel, money, prefs);
    }

    internal static GameRun Drive(GameRun game, int truck = 1, int travel = 0, int trailer = 1, float minutes = 30, float fuel = 500, int money = 52000, System.Action prefs = null)
    {
        game.Do("wait 40");
        PlayerPrefs.SetInt("money", money);
        PlayerPrefs.SetInt("minutosEsperaFuel", 30);
        PlayerPrefs.SetInt("minutosEsperaHealth", 30);
        PlayerPrefs.SetInt("truck", truck);
        PlayerPrefs.SetInt("truck" + truck + "buyed", 1);
        PlayerPrefs.SetInt("health" + truck, 100);
        PlayerPrefs.SetFloat("fuel" + truck, fuel);
        PlayerPrefs.SetFloat("truck" + truck + "km", 0);
        if (!PlayerPrefs.HasKey("SpawnPointTruck" + truck)) PlayerPrefs.SetString("SpawnPointTruck" + truck, "home");
        PlayerPrefsX.SetColor("truck" + truck + "FrontLigFull", Color.white);
        if (travel > 0)
        {
            PlayerPrefs.SetFloat("RestTime", minutes);
            PlayerPrefs.SetInt("trailer", trailer);
            PlayerPrefs.SetInt("earnings", 3000);
            PlayerPrefs.SetInt("priceXKm", 10);
            PlayerPrefs.SetInt("travel", travel);
            PlayerPrefs.SetInt("IsInMission", 1);
            PlayerPrefs.SetInt("truckInMission", truck);
            PlayerPrefs.SetInt("winPoints", 100);
        }
        prefs?.Invoke();
        PlayerPrefs.Save();
        Application.LoadLevel("pruebaterreno3ds");
        game.Do("wait 3");
        return game;
    }

    internal static StatusManager Status { get { return SceneKit.Get<StatusManager>("LevelManager"); } }

    [Fact]
    public void TheKeyStartsTheEngineWhichBurnsFuelAndStopsItSavingWhereTheTruckStands()
    {
        var game = Drive();
        var dash = SceneKit.Get<DashboardManager>("Player");
        Assert.False(dash.engineOn);
        game.Do("tap LlaveArranque", "wait 3");
        Assert.True(dash.engineOn);
        Assert.True(Status.fuel < 500);
        game.Do("move Player 10 0 20", "tap LlaveArranque", "wait 1");
        Assert.False(dash.engineOn);
        Assert.Equal(20, PlayerPrefs.GetFloat("truck1PosZ"));
        Assert.Equal("coordenadas", PlayerPrefs.GetString("SpawnPointTruck1"));
        Assert.Equal(Status.fuel, PlayerPrefs.GetFloat("fuel1"));
    }

    [Fact]
    public void TheTruckAcceleratesCruisesBrakesHoldsOnTheHandBrakeAndReverses()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "press acelerador", "wait 15");
        Transform truck = GameObject.Find("Player").transform;
        Assert.InRange(Status.velocity, 95, 101);
        Assert.StartsWith("100 Km/h", SceneKit.Get<UILabel>("VelocityLabel").text);
        game.Do("release acelerador", "doubletap acelerador", "wait 5");
        Assert.True(SceneKit.Get<BotonAcelerador>("acelerador").cruiseControl);
        Assert.Equal("Cruise Control: 100 Km/h", SceneKit.Get<UILabel>("LabelCruiseControl").text);
        game.Do("press freno", "wait 3", "release freno");
        Assert.InRange(Status.velocity, 1, 95);
        game.Do("tap HandBrakeButton", "wait 3");
        Assert.Equal(0, Status.velocity);
        float z = truck.position.z;
        game.Do("tap HandBrakeButton", "tap freno", "tap shiftGear", "press acelerador", "wait 5");
        Assert.Equal("R", SceneKit.Get<UILabel>("LabelGear").text);
        Assert.True(truck.position.z < z);
        game.Do("release acelerador", "tap ButtonTruckAxleLift", "tap BrakeEngineButton", "wait 3");
        Assert.Equal("up", SceneKit.Get<NeumaticAxle>("Player").balancinPos);
        Assert.Equal(3, SceneKit.Get<BotonAcelerador>("acelerador").engineBrakeForce);
    }

    [Fact]
    public void TheSteeringModeChosenInThePauseTakesHoldOnResumeAndTheArrowsTurnTheTruck()
    {
        var game = Drive();
        var input = SceneKit.Get<InputManager>("LevelManager");
        game.Do("tap LlaveArranque", "wait 3", "tap BotonPause", "wait 1", "tap ButtonSteerControl", "tap ButtonSteerControl", "tap BotonResume", "wait 1");
        Assert.Equal("xbox360", input.controller);
        Assert.Equal("joystick", PlayerPrefs.GetString("Direccion"));
        game.Do("tap BotonPause", "wait 1", "tap ButtonSteerControl", "tap BotonResume", "wait 1");
        Assert.Equal("keyboard", input.controller);
        Assert.Equal("arrows", PlayerPrefs.GetString("Direccion"));
        Assert.Equal(0.8f, SceneKit.Get<ArrowMasterControl>("LevelManager").speed, 3);
        game.Do("press acelerador", "wait 5", "press ArrowLeft", "wait 3", "release ArrowLeft");
        Assert.InRange(GameObject.Find("Player").transform.eulerAngles.y, 270, 350);
    }

    [Fact]
    public void TheHornLightsSignalsAndCamerasAnswerTheirButtons()
    {
        var game = Drive();
        var lights = SceneKit.Get<LightsControl>("Player");
        var cams = SceneKit.Get<CamaraManager>("LevelManager");
        game.Do("tap LlaveArranque", "wait 3", "press BotonHorn", "wait 1");
        Assert.True(SceneKit.Get<AudioSource>("HornLoop").isPlaying);
        game.Do("release BotonHorn", "wait 1", "tap ButtonLowLights", "tap ButtonLowLights");
        Assert.True(lights.reglamentaryLightsOn && lights.lowLightsOn && lights.frontLightSet.activeSelf);
        game.Do("press ButtonLongLightBeam");
        Assert.True(lights.hiLightsOn && lights.longLightSet.activeSelf && !lights.lowLightsOn);
        game.Do("release ButtonLongLightBeam", "tap BalizaButton", "wait 1");
        Assert.True(lights.lowLightsOn && !lights.hiLightsOn && lights.balizaOn);
        game.Do("tap BalizaButton", "tap GiroLeftButton", "wait 1");
        Assert.True(!lights.balizaOn && lights.giroLeftOn);
        Assert.Equal("camCockpit1", Camera.main.name);
        game.Do("tap CamButton", "tap CamButton", "tap CamButton", "tap CamButton", "wait 1");
        Assert.Equal("cam1", cams.currentCam);
        Assert.Equal("camChase1", Camera.main.name);
        game.Do("press CamZoomIn", "wait 2", "release CamZoomIn");
        Assert.Equal(3, SceneKit.Get<CamSmoothFollow>("camChase1").distance, 0);
    }

    [Fact]
    public void PauseFreezesTheGameResumeGoesOnRestartReloadsAndQuitGoesToTheMenu()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "press acelerador", "wait 3", "tap BotonPause", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelPauseStatus);
        float z = GameObject.Find("Player").transform.position.z;
        game.Do("wait 2");
        Assert.Equal(z, GameObject.Find("Player").transform.position.z);
        Assert.Equal(z, PlayerPrefs.GetFloat("truck1PosZ"), 0);
        game.Do("tap BotonResume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(GameObject.Find("Player").transform.position.z > z);
        game.Do("release acelerador", "tap BotonRestart", "wait 1");
        Assert.False(SceneKit.Get<DashboardManager>("Player").engineOn);
        game.Do("tap BotonPause", "wait 1", "tap botonQuit", "wait 3");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TheMapZoomsOnTapAndTheBigMapPausesUntilClosed()
    {
        var game = Drive();
        var map = SceneKit.Get<pg>("MapSystem");
        game.Do("tap CamMapTrigger", "wait 1");
        Assert.True(map.camMap.enabled);
        int zoom = map.mapZoom;
        game.Do("tap CamMapTrigger", "wait 1");
        Assert.NotEqual(zoom, map.mapZoom);
        game.Do("tap MapButton", "wait 1");
        Assert.True(map.bigMapOn);
        Assert.Equal(0, Time.timeScale);
        game.Do("tap ColliderBigMap", "wait 1");
        Assert.False(map.bigMapOn);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TheSavedPositionAndSunAreWhereTheNextStartPutsThem()
    {
        var game = Drive();
        game.Do("move Player 10 0 20", "wait 31");
        Assert.Equal("coordenadas", PlayerPrefs.GetString("SpawnPointTruck1"));
        float degrees = PlayerPrefs.GetFloat("degrees");
        Assert.True(degrees > 55.5f);
        game = Drive(game.Restart());
        Assert.Equal(new Vector3(10, 0, 20), GameObject.Find("Player").transform.position);
        Assert.True(SceneKit.Get<SunManager>("LevelManager").degrees >= degrees);
    }

    [Fact]
    public void CrashesCostHealthHittingTrafficAndSpeedingAreFined()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "move Player -50 0 -54", "wait 1");
        Assert.Equal(90, Status.health);
        Assert.Equal(90, PlayerPrefs.GetInt("health1"));
        game.Do("move Player -100 0 -54", "wait 1");
        Assert.Equal(400, PlayerPrefs.GetInt("damageThirdParties"));
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelDamageThirdStatus);
        game.Do("move Player 0 0 -2800", "press acelerador", "wait 15", "move Player SpeedCheckTrigger", "wait 1");
        Assert.Equal(500, PlayerPrefs.GetInt("trafficTickets"));
    }

    [Fact]
    public void TheTopLimitReloadsTheLevelAndTheRiverWrecksTheTruckAndSendsItHome()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "move Player TopLimitTrigger", "wait 1");
        Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
        Assert.False(SceneKit.Get<DashboardManager>("Player").engineOn);
        game.Do("move Player WaterTrigger", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("health1"));
        Assert.False(Status.isAlive);
        game.Do("wait 4");
        Assert.True(GameObject.Find("Player").rigidbody.isKinematic);
        game.Do("wait 6");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("home", PlayerPrefs.GetString("SpawnPointTruck1"));
    }

    [Fact]
    public void TheSunGoesDownFromTheSavedAngleLampsLightAtNightAndTheTrucksModsApply()
    {
        var game = Drive(prefs: () =>
        {
            PlayerPrefs.SetFloat("degrees", 169.8f);
            PlayerPrefs.SetInt("truck1brakeAssist", 1);
            PlayerPrefs.SetFloat("truck1suspDistFront", 0.3f);
        });
        var sun = SceneKit.Get<SunManager>("LevelManager");
        Assert.True(sun.shadowOff);
        Assert.InRange(sun.degrees, 170, 171);
        Assert.Equal(Quaternion.Euler(sun.degrees, 0, 0), SceneKit.Get<Light>("Directional light").transform.rotation);
        Assert.False(SceneKit.Get<Light>("LampLight").enabled);
        game.Do("move Player StreetLamp", "wait 1");
        Assert.True(SceneKit.Get<Light>("LampLight").enabled);
        Assert.True(SceneKit.Get<BrakeAssist>("BrakeAssistSystem").autoBrakeEnabled);
        Assert.Equal(0.3f, SceneKit.Get<WheelCollider>("WheelFL").suspensionDistance);
    }

    [Fact]
    public void TheToolbarsOpenOnTapHideByThemselvesUnlessLockedAndAPanelButtonSwapsPanels()
    {
        var game = Drive();
        var panels = Status.GetComponent<PanelsManagerInGame>();
        game.Do("tap ButtonToolBar");
        Assert.True(panels.toolbarStatus);
        game.Do("wait 5");
        Assert.False(panels.toolbarStatus);
        game.Do("tap ButtonBottomToolBar1", "tap BotonLockBottomBar", "wait 3");
        Assert.True(panels.toolbarBottomStatus1);
        game.Do("tap BotonLockBottomBar", "wait 2");
        Assert.False(panels.toolbarBottomStatus1);
        Assert.Equal("52000", SceneKit.Get<UILabel>("LabelMoney").text);
        game.Do("tap BotonCloseAndOpenPanel");
        Assert.False(panels.panelHudStatus);
        Assert.True(panels.panelPauseStatus);
    }
}
