using UnityEngine;
using Xunit;
using static LevelTests;

/// <summary>The level's jobs and services: deliveries, time, fuel, tolls, tows, repairs and houses.</summary>
public class LevelJobTests
{
    /// <summary>A delivery on route 1: its trailer waits at (1000, 0, 0), the truck hitches 6 m ahead of it, the parking lies at z 5000.</summary>
    static GameRun Hitched()
    {
        var game = Drive(travel: 1);
        game.Do("tap LlaveArranque", "wait 3", "move Player 1000 0 6", "wait 1", "tap EngancheButton", "wait 2");
        return game;
    }

    [Fact]
    public void HitchingJoinsTheTrailerLowGearsAndTheRouteMapAndUnhitchingOutsideTheParkingLeavesIt()
    {
        var game = Hitched();
        Assert.True(SceneKit.Get<BotonEnganche>("EngancheButton").enganchado);
        Assert.True(SceneKit.Get<TruckSetup>("Player").baja);
        Assert.Equal(6, Status.totalAxles);
        Assert.Equal("cam1", SceneKit.Get<CamaraManager>("LevelManager").currentCam);
        game.Do("move Player 1000 0 2006", "wait 1");
        Assert.Equal(2000, GameObject.Find("Acoplado").transform.position.z);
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
        game.Do("move Player 1000 0 5004", "wait 25");
        Assert.True(Status.parked);
        Assert.Equal(1, SceneKit.Get<UISlider>("ParkingBar").value);
        game.Do("tap EngancheButton", "wait 20");
        Assert.True(Status.winned);
        Assert.Equal(55000, PlayerPrefs.GetInt("money"));
        Assert.Equal(100, PlayerPrefs.GetInt("points"));
        Assert.Equal("b", PlayerPrefs.GetString("license"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsInMission"));
        Assert.Equal("$ 3000", SceneKit.Get<UILabel>("LabelTotalNumber").text);
        game.Do("tap ButtonCloseResults", "wait 3");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelNewLicenseStatus);
        Assert.Equal("License B", SceneKit.Get<UILabel>("LabelNewLicense").text);
    }

    [Fact]
    public void RunningOutOfTimeStopsTheTruckExtraTimeStaysLockedAndCancellingChargesTheBreach()
    {
        var game = Drive(travel: 1, minutes: 0.5f);
        game.Do("wait 20");
        Assert.Equal("00:07", SceneKit.Get<UILabel>("LabelTime").text);
        game.Do("wait 12");
        Assert.True(Status.isTimeOut);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelOutOfTimeStatus);
        game.Do("tap BotonBuyExtraTime");
        Assert.True(Status.isTimeOut);
        game.Do("tap BotonCancelJob", "wait 20");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(50500, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsInMission"));
        Assert.Equal("$ -1500", SceneKit.Get<UILabel>("LabelTotalNumber").text);
        game.Do("tap ButtonCloseResults", "wait 3");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void AtThePumpTheFuelPanelWaitsForTheEngineToStopThenHoldingThePumpFillsTheTank()
    {
        var game = Drive(fuel: 70);
        var dash = SceneKit.Get<DashboardManager>("Player");
        var panels = Status.GetComponent<PanelsManagerInGame>();
        game.Do("tap LlaveArranque", "wait 3");
        Assert.True(dash.isReserveFuel);
        game.Do("move Player NaftaTrigger", "wait 1");
        Assert.True(Status.inFuelArea);
        Assert.False(panels.panelNaftaStatus);
        game.Do("tap LlaveArranque", "wait 1");
        Assert.True(panels.panelNaftaStatus);
        game.Do("press BotonCargaNafta", "wait 15", "release BotonCargaNafta", "wait 1");
        Assert.InRange(Status.fuel, 600, 601);
        Assert.Equal(Status.fuel, PlayerPrefs.GetFloat("fuel1"));
        Assert.Equal(52000 - 2 * 530, PlayerPrefs.GetInt("money")); // 530 litres at the menu's price of 2
        game.Do("tap LlaveArranque", "wait 3");
        Assert.False(dash.isReserveFuel);
        Assert.False(panels.panelNaftaStatus);
    }

    [Fact]
    public void StoppingAtTheTollOpensItsPanelAndPayingFortyAnAxleRaisesTheBarrier()
    {
        var game = Drive();
        var toll = SceneKit.Get<AutoTollTrigger>("AutoTollTrigger");
        game.Do("tap LlaveArranque", "wait 3", "move Player AutoTollTrigger", "wait 1");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelTollStatus);
        game.Do("tap TollButton", "wait 4");
        Assert.Equal(52000 - 40 * 3, PlayerPrefs.GetInt("money"));
        Assert.True(toll.greenLight.activeSelf);
        Assert.InRange(SceneKit.Get<BarreraControl>("AutoTollTrigger/Barrera").valor, -80, -70);
        game.Do("move Player PeajeTrigger", "wait 3");
        Assert.True(SceneKit.Get<BarreraControl>("PeajeTrigger/Barrera").valor < -70);
        game.Do("move Player 600 0 20", "wait 3");
        Assert.True(SceneKit.Get<BarreraControl>("PeajeTrigger/Barrera").valor > -10);
        Assert.Equal("Red", SceneKit.Get<SemaforoController>("SemaforoController").semaforo1Status);
    }

    [Fact]
    public void OutOfFuelTheFreeWaitStartsAndAPaidTowRefuelsAndReloads()
    {
        var game = Drive(fuel: 0.01f);
        game.Do("tap LlaveArranque", "wait 4");
        Assert.False(Status.isAlive);
        Assert.True(PlayerPrefs.HasKey("initTimeFuel1"));
        Assert.Equal("29:59", SceneKit.Get<UILabel>("LabelGruaTimeFuel").text);
        game.Do("tap LlaveArranque", "wait 3");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelPedirGruaFuelStatus);
        game.Do("tap BotonPedirGrua", "wait 2");
        Assert.Equal(49500, PlayerPrefs.GetInt("money"));
        Assert.Equal(300, PlayerPrefs.GetFloat("fuel1"));
        Assert.False(PlayerPrefs.HasKey("initTimeFuel1"));
        game.Do("wait 2");
        Assert.Equal(300, Status.fuel);
    }

    [Fact]
    public void TheTowIsRefusedWithoutMoneyAndOffersTheMoneyPanel()
    {
        var game = Drive(fuel: 0.01f, money: 2000);
        game.Do("tap LlaveArranque", "wait 4", "tap LlaveArranque", "wait 3", "tap BotonPedirGrua", "wait 2");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelBuyMoneyStatus);
        Assert.Equal(2000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetFloat("fuel1"));
    }

    [Fact]
    public void AStuckTruckPausesOnTheStuckPanelAndTheStuckTowTakesItHomeForThreeHundred()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "move Player 50 0 50", "press freno", "press acelerador", "wait 8");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelStuckStatus);
        Assert.Equal(0, Time.timeScale);
        game.Do("release acelerador", "release freno", "tap ButtonClosePanelStuck", "wait 1");
        Assert.Equal(1, Time.timeScale);
        game.Do("press freno", "press acelerador", "wait 8", "release acelerador", "release freno", "tap BotonGruaStuck", "wait 6");
        Assert.Equal(51700, PlayerPrefs.GetInt("money"));
        Assert.Equal("home", PlayerPrefs.GetString("SpawnPointTruck1"));
        Assert.Equal(Vector3.zero, GameObject.Find("Player").transform.position);
    }

    [Fact]
    public void StoppingTheEngineInTheRepairAreaOpensTheRepairScene()
    {
        var game = Drive();
        game.Do("tap LlaveArranque", "wait 3", "move Player RepairTrigger", "wait 1");
        Assert.True(Status.inRepairArea);
        game.Do("tap LlaveArranque", "wait 4");
        Assert.Equal("Repair", Application.loadedLevelName);
    }

    [Fact]
    public void AHouseForSaleIsRefusedWithoutTheMoneyAndBoughtWithIt()
    {
        var game = Drive(money: 30000);
        game.Do("move Player HomeTrigger2", "wait 1");
        Assert.Equal("40000", SceneKit.Get<UILabel>("LabelPriceBuyHome").text);
        game.Do("tap ButtonBuyHome", "wait 1");
        Assert.True(Status.GetComponent<PanelsManagerInGame>().panelBuyMoneyStatus);
        Assert.Equal(0, PlayerPrefs.GetInt("house2"));
        game.Do("move Player HomeTrigger1", "wait 1", "tap ButtonBuyHome", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("house1"));
        Assert.Equal(10000, PlayerPrefs.GetInt("money"));
        Assert.Null(GameObject.FindActive("House1"));
        Assert.Equal("text 6", SceneKit.Get<UILabel>("LabelGenericText").text);
    }
}
