/*
 * Plays the level through typed commands on a GameRun and checks jobs, timing, fuel, tolls, tows
 * and houses by reading component fields, labels, cameras and PlayerPrefs afterwards. Each test
 * starts from LevelTests.Drive, optionally with a job, menu commands or a prefs setup run first.
 * Commands then alternate with waits so the simulated frames can act before the next check.
 * Hitched and Ahead build the shared starting state and the placement moves, and several money
 * checks count from the 32000 these runs begin with.
 */
using System;
using UnityEngine;
using Xunit;
using static LevelTests;

/// <summary>The level's jobs and services: deliveries, time, fuel, tolls, tows, repairs and houses.</summary>
public class LevelJobTests
{
    /// <summary>The menu's first delivery job taken and its trailer hitched: the truck stands 6 m ahead of it.</summary>
    static GameRun Hitched()
    {
        var game = Drive(job: true);
        // Each wait lets simulated frames run before the next command, so the hitch tap comes only
        // after the truck has settled in place.
        game.Do("tap LlaveArranque", "wait 3", Ahead("Acoplado", 6), "wait 1", "tap EngancheButton", "wait 2");
        return game;
    }

    /// <summary>The move that puts the truck dz metres ahead of the named object.</summary>
    static string Ahead(string name, float dz)
    {
        Vector3 p = GameObject.Find(name).transform.position;
        // Invariant formatting keeps a dot as the decimal separator whatever the machine's
        // culture: with the object at (10, 0, 2000) and dz 6 this gives "move Player 10 0 2006".
        return FormattableString.Invariant($"move Player {p.x} {p.y} {p.z + dz}");
    }

    [Fact]
    public void HitchingJoinsTheTrailerLowGearsAndTheRouteMapAndUnhitchingOutsideTheParkingLeavesIt()
    {
        var game = Hitched();
        Assert.True(SceneKit.Get<BotonEnganche>("EngancheButton").enganchado);
        Assert.True(SceneKit.Get<TruckSetup>("Player").baja);
        // Axles of the truck and the hitched trailer counted together.
        Assert.Equal(6, Status.totalAxles);
        game.Do("tap TrailerAxleLiftButton", "wait 3");
        Assert.True(SceneKit.Get<TrailerControl>("Acoplado").balancinL.transform.localPosition.y < 0); // the lifting axle lowered
        Assert.Equal("cam1", SceneKit.Get<CamaraManager>("LevelManager").currentCam);
        game.Do("move Player -900 0 606", "wait 1"); // the kingpin over the jump: its camera takes over
        Assert.True(SceneKit.Get<Camera>("CameraJump").enabled && !SceneKit.Get<CamaraManager>("LevelManager").cam1.enabled);
        game.Do("move Player 1000 0 2006", "wait 1");
        // The truck moved to z 2006 drags the trailer to z 2000, the same 6 m behind it as when
        // hitched.
        Assert.Equal(2000, GameObject.Find("Acoplado").transform.position.z);
        // Away from the jump, the jump camera gives way to cam1 again.
        Assert.True(!SceneKit.Get<Camera>("CameraJump").enabled && SceneKit.Get<CamaraManager>("LevelManager").cam1.enabled);
        // After unhitching, the truck drives on 100 m while the trailer stays put, and the job is
        // still open because this spot is not the parking zone.
        game.Do("tap EngancheButton", "wait 4", "move Player 1000 0 2100", "wait 1");
        Assert.False(SceneKit.Get<BotonEnganche>("EngancheButton").enganchado);
        Assert.False(SceneKit.Get<TruckSetup>("Player").baja);
        Assert.Equal(2000, GameObject.Find("Acoplado").transform.position.z);
        Assert.Equal(1, PlayerPrefs.GetInt("IsInMission"));
    }

    [Fact]
    public void ParkingTheTrailerAndUnhitchingDeliversWithPayPointsAndANewLicence()
    {
        var game = Hitched();
        // The job's pay and points, read before delivery so the later totals can be checked
        // against them.
        int pay = PlayerPrefs.GetInt("earnings"), points = PlayerPrefs.GetInt("winPoints");
        // The rig's five parking checks lie from 3 m ahead of the truck to 11 m behind it: 4 m ahead of the zone's middle they all fit.
        game.Do(Ahead("TriggerPZ", 4), "wait 25");
        Assert.True(Status.parked);
        // After 25 seconds in place the parking bar is full and the top camera is on.
        Assert.Equal(1, SceneKit.Get<UISlider>("ParkingBar").value);
        Assert.True(SceneKit.Get<Camera>("CameraTop").enabled);
        game.Do("tap EngancheButton", "wait 20");
        Assert.True(Status.winned);
        // The run's starting 32000 plus the job's pay.
        Assert.Equal(32000 + pay, PlayerPrefs.GetInt("money"));
        Assert.Equal(points + 200, PlayerPrefs.GetInt("points")); // the job's points and the bonus for parking within the marks
        // The delivery moves the licence from a to b.
        Assert.Equal("b", PlayerPrefs.GetString("license"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsInMission"));
        Assert.Equal("$ " + pay, SceneKit.Get<UILabel>("LabelTotalNumber").text);
        game.Do("tap ButtonCloseResults", "wait 3");
        // The new-licence panel appears only after the results panel is closed.
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelNewLicenseStatus);
        Assert.Equal("License B", SceneKit.Get<UILabel>("LabelNewLicense").text);
    }

    [Fact]
    public void AChassisJobLoadsTheTruckAtTheCargoZoneAndDeliversItParkedWithTheEngineOff()
    {
        // Truck 0 carries the chassis loads: bought beside Truck 4 and selected, it takes its first job from the board.
        var game = Drive(menu: new[] { "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 6", "tap ButtonSelectTruck", "wait 1",
            "tap BotonJobs", "wait 1", "tap BotonSelectJob", "wait 1" });
        var panels = Status.GetComponent<PanelsManagerInGame>();
        Assert.True(Status.onlyChasisJob);
        int pay = PlayerPrefs.GetInt("earnings");
        // The truck's five checks lie from 1 m ahead of it to 7 m behind: 3 m ahead of a zone's middle they all fit.
        game.Do("tap LlaveArranque", "wait 3", Ahead("TriggerCargo", 3), "wait 25");
        // Parked at the cargo zone, the level asks for the engine to stop before loading.
        Assert.True(Status.parked && panels.stopEngineCargoStatus);
        // Tapping LlaveArranque here stops the engine; the 28 seconds cover the loading.
        game.Do("tap LlaveArranque", "wait 28");
        Assert.True(Status.truckLoaded);
        Assert.Equal(1, PlayerPrefs.GetInt("truck0loaded"));
        // The cargo zone is gone once the truck is loaded.
        Assert.Null(GameObject.FindActive("TriggerCargo"));
        game.Do("tap LlaveArranque", "wait 3", Ahead("TriggerPZ", 3), "wait 25");
        Assert.True(Status.parked && panels.stopEngineJobStatus);
        game.Do("tap LlaveArranque", "wait 25");
        Assert.True(Status.winned);
        Assert.Equal(2000 + pay, PlayerPrefs.GetInt("money"));
        // Delivery removes the loaded flag for truck 0.
        Assert.False(PlayerPrefs.HasKey("truck0loaded"));
    }

    [Fact]
    public void RunningOutOfTimeStopsTheTruckExtraTimeStaysLockedAndCancellingChargesTheBreach()
    {
        var game = Drive(job: true, prefs: () => PlayerPrefs.SetFloat("RestTime", 0.5f)); // the job's time nearly spent
        // Half of the job's earnings, rounded down by integer division: earnings of 3001 give a
        // breach of 1500.
        int breach = PlayerPrefs.GetInt("earnings") / 2;
        game.Do("wait 20");
        // With 20 seconds gone the clock shows seven seconds left.
        Assert.Equal("00:07", SceneKit.Get<UILabel>("LabelTime").text);
        game.Do("wait 12");
        Assert.True(Status.isTimeOut);
        // Out of time the game freezes with a time scale of 0.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelOutOfTimeStatus);
        game.Do("tap BotonBuyExtraTime");
        // Buying extra time leaves the time-out in place.
        Assert.True(Status.isTimeOut);
        game.Do("tap BotonCancelJob", "wait 20");
        // Cancelling unfreezes the game and charges the breach.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(32000 - breach, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsInMission"));
        // The results show the loss as a negative total.
        Assert.Equal("$ -" + breach, SceneKit.Get<UILabel>("LabelTotalNumber").text);
        game.Do("tap ButtonCloseResults", "wait 3");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void AtThePumpTheFuelPanelWaitsForTheEngineToStopThenHoldingThePumpFillsTheTank()
    {
        var game = Drive(prefs: () => PlayerPrefs.SetFloat("fuel4", 70)); // a tank near empty
        var dash = SceneKit.Get<DashboardManager>("Player");
        var panels = Status.GetComponent<PanelsManagerInGame>();
        game.Do("tap LlaveArranque", "wait 3");
        Assert.True(dash.isReserveFuel);
        game.Do("move Player NaftaTrigger", "wait 1");
        Assert.True(Status.inFuelArea);
        // Inside the fuel area the panel stays closed while the engine runs; the next tap on
        // LlaveArranque stops it and the panel opens.
        Assert.False(panels.panelNaftaStatus);
        game.Do("tap LlaveArranque", "wait 1");
        Assert.True(panels.panelNaftaStatus);
        game.Do("press BotonCargaNafta", "wait 15", "release BotonCargaNafta", "wait 1");
        // 70 litres plus the 530 filled make 600; the upper bound leaves room for a fraction more.
        Assert.InRange(Status.fuel, 600, 601);
        Assert.Equal(Status.fuel, PlayerPrefs.GetFloat("fuel4"));
        Assert.Equal(32000 - 2 * 530, PlayerPrefs.GetInt("money")); // 530 litres at the menu's price of 2
        game.Do("tap LlaveArranque", "wait 3");
        // Refilled, the tank is out of reserve, and starting the engine closes the fuel panel.
        Assert.False(dash.isReserveFuel);
        Assert.False(panels.panelNaftaStatus);
        game.Do("move Player AutoTollTrigger", "wait 1"); // the pump's cash sound has ended: the toll opens its panel
        Assert.True(panels.panelTollStatus);
    }

    [Fact]
    public void StoppingAtTheTollOpensItsPanelAndPayingFortyAnAxleRaisesTheBarrier()
    {
        var game = Drive();
        var toll = SceneKit.Get<AutoTollTrigger>("AutoTollTrigger");
        game.Do("tap LlaveArranque", "wait 3", "move Player AutoTollTrigger", "wait 1");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelTollStatus);
        game.Do("tap TollButton", "wait 4");
        // 40 for each of the truck's three axles: 32000 - 120 = 31880.
        Assert.Equal(32000 - 40 * 3, PlayerPrefs.GetInt("money"));
        Assert.True(toll.greenLight.activeSelf);
        // Four seconds after paying, the barrier has risen to between -80 and -70.
        Assert.InRange(SceneKit.Get<BarreraControl>("AutoTollTrigger/Barrera").valor, -80, -70);
        game.Do("move Player PeajeTrigger", "wait 3");
        // The second toll's barrier opens when the truck comes to it.
        Assert.True(SceneKit.Get<BarreraControl>("PeajeTrigger/Barrera").valor < -70);
        game.Do("move Player 600 0 20", "wait 3");
        // Once the truck has driven on, that barrier falls back above -10 and its light shows red.
        Assert.True(SceneKit.Get<BarreraControl>("PeajeTrigger/Barrera").valor > -10);
        Assert.Equal("Red", SceneKit.Get<SemaforoController>("SemaforoController").semaforo1Status);
    }

    [Fact]
    public void OutOfFuelTheFreeWaitStartsAndAPaidTowRefuelsAndReloads()
    {
        var game = Drive(prefs: () => PlayerPrefs.SetFloat("fuel4", 0.01f)); // the last drops
        game.Do("tap LlaveArranque", "wait 4");
        // Starting the engine burns the last drops: the truck dies and the start of the free wait
        // is stored.
        Assert.False(Status.isAlive);
        Assert.True(PlayerPrefs.HasKey("initTimeFuel4"));
        // A few seconds in, the free wait counts down from 14:59.
        Assert.Equal("14:59", SceneKit.Get<UILabel>("LabelGruaTimeFuel").text);
        game.Do("tap LlaveArranque", "wait 3");
        // A second tap on LlaveArranque opens the panel that offers the tow.
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelPedirGruaFuelStatus);
        game.Do("tap BotonPedirGrua", "wait 2");
        // The tow costs 2500: 32000 - 2500 = 29500.
        Assert.Equal(29500, PlayerPrefs.GetInt("money"));
        Assert.Equal(300, PlayerPrefs.GetFloat("fuel4"));
        // The paid tow refuels to 300 and removes the stored wait start.
        Assert.False(PlayerPrefs.HasKey("initTimeFuel4"));
        game.Do("wait 2");
        // The level takes up the 300 litres two seconds later.
        Assert.Equal(300, Status.fuel);
    }

    [Fact]
    public void AFreeWaitRunOutInTheLevelRefuelsTheTruckAtTheStation()
    {
        // Out of fuel, its free wait begun an hour ago.
        var game = Drive(prefs: () => { PlayerPrefs.SetFloat("fuel4", 0); PlayerPrefs.SetString("initTimeFuel4", DateTime.Now.AddHours(-1).ToBinary().ToString()); });
        game.Do("wait 3");
        Assert.Equal(350, Status.fuel);
        // Besides the refuel, the truck is moved to the station at (200, 0, 0).
        Assert.Equal(new Vector3(200, 0, 0), GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void TheTowIsRefusedWithoutMoneyAndOffersTheMoneyPanel()
    {
        var game = Drive(prefs: () => { PlayerPrefs.SetFloat("fuel4", 0.01f); PlayerPrefs.SetInt("money", 2000); }); // no fuel, little money
        game.Do("tap LlaveArranque", "wait 4", "tap LlaveArranque", "wait 3", "tap BotonPedirGrua", "wait 2");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelBuyMoneyStatus);
        // A refused tow charges nothing and leaves the tank empty.
        Assert.Equal(2000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetFloat("fuel4"));
    }

    [Fact]
    public void AStuckTruckPausesOnTheStuckPanelAndTheStuckTowTakesItHomeForThreeHundred()
    {
        var game = Drive();
        // Brake and accelerator held together for 8 seconds leave the truck stuck, which opens the
        // stuck panel and freezes the game.
        game.Do("tap LlaveArranque", "wait 3", "move Player 50 0 50", "press freno", "press acelerador", "wait 8");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelStuckStatus);
        Assert.Equal(0, Time.timeScale);
        // Both pedals are released first, then closing the panel lets time run again.
        game.Do("release acelerador", "release freno", "tap ButtonClosePanelStuck", "wait 1");
        Assert.Equal(1, Time.timeScale);
        // The same stuck state is built again so the stuck tow can be taken: 32000 - 300 = 31700.
        game.Do("press freno", "press acelerador", "wait 8", "release acelerador", "release freno", "tap BotonGruaStuck", "wait 6");
        Assert.Equal(31700, PlayerPrefs.GetInt("money"));
        Assert.Equal("home", PlayerPrefs.GetString("SpawnPointTruck4"));
        // Home is the origin, where the truck now stands.
        Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void AHouseForSaleIsRefusedWithoutTheMoneyAndBoughtWithIt()
    {
        var game = Drive();
        game.Do("move Player HomeTrigger2", "wait 1");
        Assert.Equal("40000", SceneKit.Get<UILabel>("LabelPriceBuyHome").text);
        // 40000 is more than the 32000 on hand, so the purchase is refused and house2 stays
        // unbought.
        game.Do("tap ButtonBuyHome", "wait 1");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelBuyMoneyStatus);
        Assert.Equal(0, PlayerPrefs.GetInt("house2"));
        game.Do("move Player HomeTrigger1", "wait 1");
        Assert.EndsWith(" 4", SceneKit.Get<UILabel>("LabelCapacityBuyHome").text); // the space the menu counts for house1
        game.Do("tap ButtonBuyHome", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("house1"));
        // Buying house1 takes 20000: 32000 - 20000 = 12000.
        Assert.Equal(12000, PlayerPrefs.GetInt("money"));
        // The bought house's object is no longer active.
        Assert.Null(GameObject.FindActive("House1"));
        Assert.Equal("text 6", SceneKit.Get<UILabel>("LabelGenericText").text);
    }
}
