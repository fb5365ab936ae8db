/*
 * Tests that drive the menu scene through GameRun, a scripted session that takes commands such as
 * "tap", "wait", "drag", "press" and "show". Each test then checks component state found by object
 * name, along with the values saved in PlayerPrefs. MenuRun holds the shared steps: Boot runs the
 * startup wait before any other command, Owner builds on Boot by buying and selecting the first
 * truck shown, and Get, Text and Message read components off active objects. Restart returns a new
 * session in which saved PlayerPrefs are still there, but it needs a fresh "wait 31" before menu
 * objects can be looked up. The money arithmetic in every test starts from the $52000 the menu
 * begins with.
 */
using UnityEngine;
using Xunit;

/// <summary>What the menu tests share: a boot into the menu, a component by object name, the text panel's number.</summary>
static class MenuRun
{
    /// <summary>
    /// Runs "wait 31" before the caller's commands so the menu scene is loaded when the tests look
    /// its objects up by name; the caller's commands then run in the order given.
    /// </summary>
    public static GameRun Boot(params string[] then)
    {
        var game = new GameRun();
        game.Do("wait 31");
        game.Do(then);
        return game;
    }

    /// <summary>Boots, buys the truck shown first (Truck4, $20000 of the $52000) and selects it.</summary>
    public static GameRun Owner(params string[] then)
    {
        // The first tap buys Truck4, and the wait of 6 lets the purchase message run; once the
        // truck is owned the same button reads "Select", so the second tap selects it. That leaves
        // 52000 - 20000 = 32000 for later steps.
        GameRun game = Boot("tap ButtonSelectTruck", "wait 6", "tap ButtonSelectTruck", "wait 1");
        game.Do(then);
        return game;
    }

    /// <summary>A skin image (a PNG's header, 64x32) on this machine, as a file:// address.</summary>
    public static string Skin()
    {
        // GetTempFileName creates an empty file with a unique name, which WriteAllBytes then
        // overwrites.
        string path = System.IO.Path.GetTempFileName();
        System.IO.File.WriteAllBytes(path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 0, 64, 0, 0, 0, 32 });
        return "file://" + path;
    }

    /// <summary>
    /// The default name is the object that holds PanelsManager, TruckSelection, JobManager and
    /// MenuManager in these tests. When FindActive finds no active object, the GetComponent call is
    /// made on null and the test fails with an exception.
    /// </summary>
    public static T Get<T>(string name = "LevelManager") where T : Component { return GameObject.FindActive(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<UILabel>(name).text; }

    /// <summary>The message shown in the generic text panel ("txt N").</summary>
    public static string Message { get { return Text("LabelGenericText"); } }
}

public class MenuTests
{
    [Fact]
    public void PanelButtonsOpenAndCloseTheirPanels()
    {
        // Opening the setup panel swaps the status flags, raises the panel alpha to 1 and hides
        // the truck model; closing it reverses all three.
        GameRun game = MenuRun.Boot("tap ButtonSetup", "wait 1");
        var panels = MenuRun.Get<PanelsManager>();
        Assert.True(panels.panelSetupStatus);
        Assert.False(panels.panelMenuStatus);
        Assert.Equal(1f, MenuRun.Get<UIPanel>("PanelSetup").alpha);
        Assert.Matches("open panels: .*PanelSetup", game.Do("show"));
        Assert.Null(GameObject.FindActive("Truck4"));
        game.Do("tap ButtonClosePanelSetup", "wait 1");
        Assert.False(panels.panelSetupStatus);
        Assert.True(panels.panelMenuStatus);
        Assert.Equal(0f, MenuRun.Get<UIPanel>("PanelSetup").alpha);
        Assert.NotNull(GameObject.FindActive("Truck4"));
    }

    [Fact]
    public void TheArrowsBrowseTheTrucksWithTheirData()
    {
        // The truck list wraps: the first shown truck is index 4, so "next" goes to index 0, whose
        // data is then checked.
        GameRun game = MenuRun.Boot("tap ButtonNextTruck", "wait 1.5");
        Assert.Equal(0, MenuRun.Get<TruckSelection>().currentTruck);
        Assert.Equal("Truck 0", MenuRun.Text("TruckName"));
        Assert.Equal("Price $ 30000", MenuRun.Text("TruckPrice"));
        Assert.Equal("Power 300 HP", MenuRun.Text("LabelHP"));
        Assert.Equal("Buy", MenuRun.Text("ButtonSelectTruck/Label"));
        // Two taps on "last" from index 0 go 0 → 4 → 3, which is why Truck 3 is expected. Browsing
        // buys nothing, so the money label still shows $52000.
        game.Do("tap ButtonLastTruck", "tap ButtonLastTruck", "wait 1.5");
        Assert.Equal("Truck 3", MenuRun.Text("TruckName"));
        Assert.Equal("$52000", MenuRun.Text("MoneyLabel"));
        Assert.Equal("licenseA", MenuRun.Get<UISprite>("LicenseSprite").spriteName);
    }

    [Fact]
    public void BuyingATruckTakesItsPriceAndAPricierOneOpensTheMoneyPanel()
    {
        // Buying Truck4 takes its $20000 and writes the per-truck keys with the truck number
        // appended: bought flag 1, health 100, fuel somewhere in 500–599 and spawn point "home".
        GameRun game = MenuRun.Boot("tap ButtonSelectTruck", "wait 6");
        Assert.Equal("txt 4", MenuRun.Message);
        Assert.Equal(32000, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("truck4buyed"));
        Assert.Equal(100, PlayerPrefs.GetInt("health4"));
        Assert.InRange(PlayerPrefs.GetFloat("fuel4"), 500, 599);
        Assert.Equal("home", PlayerPrefs.GetString("SpawnPointTruck4"));
        Assert.Equal("Select", MenuRun.Text("ButtonSelectTruck/Label"));
        // From index 4, two "next" taps wrap to 0 and then 1. Truck1 costs more than the $32000
        // left, so it shows message 24, and after the extra wait the money panel opens set to
        // return to "buyTruck" with nothing charged.
        game.Do("tap ButtonNextTruck", "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 1");
        Assert.Equal("txt 24", MenuRun.Message);
        game.Do("wait 4");
        Assert.True(MenuRun.Get<PanelsManager>().panelMoneyStatus);
        Assert.Equal("buyTruck", MenuRun.Get<ButtonClosePanelMoneyMenu>("ButtonCerrarBuyMoney").returnTo);
        Assert.Equal(32000, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("truck1buyed"));
    }

    [Fact]
    public void ATruckNeedsTheLicenceAndAGarageSpace()
    {
        // Two "last" taps go 4 → 3 → 2, and Truck 2 is refused with message 31.
        GameRun game = MenuRun.Boot("tap ButtonLastTruck", "tap ButtonLastTruck", "wait 1", "tap ButtonSelectTruck", "wait 1");
        Assert.Equal("Truck 2", MenuRun.Text("TruckName"));
        Assert.Equal("txt 31", MenuRun.Message);
        // After the wait, two "next" taps go 2 → 3 → 4 to buy Truck4 ($20000), then index 0 is
        // bought ($30000), then index 1 is tried. The money left is 52000 - 20000 - 30000 = 2000.
        game.Do("wait 9", "tap ButtonNextTruck", "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 6",
            "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 6", "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 1");
        Assert.Equal(2000, PlayerPrefs.GetInt("money"));
        // Truck1 is refused with message 32, not the money panel, and stays unbought.
        Assert.Equal("txt 32", MenuRun.Message);
        Assert.Equal(0, PlayerPrefs.GetInt("truck1buyed"));
    }

    [Fact]
    public void AnOwnedTruckIsSelectedThenDrivenToTheLevel()
    {
        // Owner leaves truck 4 saved as the selected truck and the button reading "Selected". A
        // further tap on it loads level1 within 3 seconds and saves truck 4's front light colour
        // as white.
        GameRun game = MenuRun.Owner();
        Assert.Equal(4, PlayerPrefs.GetInt("truck"));
        Assert.Equal("Selected", MenuRun.Text("ButtonSelectTruck/Label"));
        game.Do("tap ButtonSelectTruck", "wait 3");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.Equal(4, PlayerPrefs.GetInt("truck"));
        Assert.Equal(Color.white, PlayerPrefsX.GetColor("truck4FrontLigFull"));
    }
}

public class MenuJobTests
{
    [Fact]
    public void ADeliveryJobIsBrowsedAndTakenWithTheSelectedTruck()
    {
        // The jobs board opens only because Owner selected a truck; the test without a selected
        // truck gets message 7 instead.
        GameRun game = MenuRun.Owner("tap BotonJobs", "wait 1");
        var panels = MenuRun.Get<PanelsManager>();
        Assert.True(panels.panelMenuJobsStatus && panels.panelSelectJobsStatus);
        Assert.NotNull(GameObject.FindActive("JobButtons"));
        // Next, next, last is a net move of one job forward, ending on job 2. Its reward sits at
        // a_reward[1], one below the job number.
        game.Do("tap ButtonNextJob", "tap ButtonNextJob", "tap ButtonLastJob", "wait 1");
        var jobs = MenuRun.Get<JobManager>();
        Assert.Equal(2, jobs.currentJob);
        Assert.Equal(jobs.a_reward[1], jobs.reward);
        Assert.Equal("Earnings $" + jobs.reward, MenuRun.Text("JobEarnings"));
        Assert.Equal(jobs.to, MenuRun.Text("LabelJobTo"));
        Assert.NotNull(GameObject.FindActive("Trailer" + jobs.trailerNumber));
        // Taking the job writes the mission keys from JobManager's fields, with truckInMission set
        // to the selected truck, 4. It also switches the route map sprite and enables the panel
        // for that route while PanelTravel0 stays disabled.
        game.Do("tap BotonSelectJob", "wait 1");
        Assert.Equal("txt 6", MenuRun.Message);
        Assert.Equal(1, PlayerPrefs.GetInt("IsInMission"));
        Assert.Equal(jobs.travel, PlayerPrefs.GetInt("travel"));
        Assert.Equal(jobs.reward, PlayerPrefs.GetInt("earnings"));
        Assert.Equal(jobs.trailerNumber, PlayerPrefs.GetInt("trailer"));
        Assert.Equal(4, PlayerPrefs.GetInt("truckInMission"));
        Assert.Equal(jobs.timeLimit, PlayerPrefs.GetFloat("RestTime"));
        Assert.Equal(jobs.from + " -> " + jobs.to, MenuRun.Text("LabelCurrentJob"));
        Assert.Equal("Mapa512_travel" + jobs.travel, MenuRun.Get<UISprite>("MapReal").spriteName);
        Assert.True(MenuRun.Get<UIPanel>("PanelTravel" + jobs.travel).enabled && !MenuRun.Get<UIPanel>("PanelTravel0").enabled);
        game = game.Restart(); // in the mission the board shows the job taken, without its buttons
        // While IsInMission is set, the board opens without its select button, so tapping it
        // leaves the saved earnings and time limit as they were.
        game.Do("wait 31", "tap BotonJobs", "wait 1", "tap BotonSelectJob", "wait 1");
        Assert.Equal(jobs.reward, PlayerPrefs.GetInt("earnings"));
        Assert.Equal(jobs.timeLimit, PlayerPrefs.GetFloat("RestTime"));
        Assert.Null(GameObject.FindActive("BotonSelectJob"));
    }

    [Fact]
    public void JobsNeedASelectedTruckAndTheOlderBoardRedraws()
    {
        // Without a selected truck, the jobs button shows message 7 and the jobs panel stays
        // closed. The board's reward labels are still read and must change on BotonMoreJobs.
        GameRun game = MenuRun.Boot("tap BotonJobs", "wait 1");
        Assert.Equal("txt 7", MenuRun.Message);
        Assert.False(MenuRun.Get<PanelsManager>().panelMenuJobsStatus);
        string before = MenuRun.Text("t1Reward") + MenuRun.Text("t2Reward") + MenuRun.Text("t3Reward");
        game.Do("tap BotonMoreJobs");
        Assert.NotEqual(before, MenuRun.Text("t1Reward") + MenuRun.Text("t2Reward") + MenuRun.Text("t3Reward"));
        // Ordinal ordering keeps the set in the same order as the literal array, because
        // Assert.Equal compares the two sequences element by element.
        var loads = new System.Collections.Generic.SortedSet<string>(System.StringComparer.Ordinal);
        // Twenty refreshes of three slots give 60 samples: every load name must show up among
        // them, and no slot may show the Trailer0 sprite.
        for (int i = 0; i < 20; i++)
        {
            game.Do("tap BotonMoreJobs");
            foreach (string job in new[] { "1", "2", "3" })
            {
                loads.Add(MenuRun.Text("t" + job + "Carga"));
                Assert.NotEqual("Trailer0", MenuRun.Get<UISprite>("Trailer" + job + "Job").spriteName);
            }
        }
        Assert.Equal(new[] { "Load Cars", "Load Cows", "Load Fuel", "Load Sand", "Load Steel", "Load Wood" }, loads);
    }
}

public class RepairTests
{
    [Fact]
    public void StoppingTheEngineInTheLevelsRepairAreaOpensTheRepairSceneWhichPaysTheDamageAndGoesBackToTheMenu()
    {
        GameRun game = LevelTests.Drive();
        // With the engine stopped, the drive to the repair trigger leaves truck 4 at health 90.
        // Turning the key again inside the area loads the Repair scene after 4 seconds.
        game.Do("tap LlaveArranque", "wait 3", "move Player -50 0 -54", "wait 1", "move Player RepairTrigger", "wait 1");
        Assert.Equal(90, PlayerPrefs.GetInt("health4"));
        Assert.True(LevelTests.Status.inRepairArea);
        game.Do("tap LlaveArranque", "wait 4");
        Assert.Equal("Repair", Application.loadedLevelName);
        game.Do("wait 2", "drag CamSwipeMenuRepair 100 0", "wait 0.5");
        Assert.NotEqual(0f, GameObject.FindActive("Trucks").transform.eulerAngles.z); // the swipe turns the truck
        game.Do("tap repairButton", "wait 0.1");
        Assert.Equal("txt 27", MenuRun.Message);
        // The repair charges 200 of the 32000 left after Truck4's purchase, restores health to 100
        // and sets the label to $0.
        Assert.Equal(32000 - 200, PlayerPrefs.GetInt("money"));
        Assert.Equal(100, PlayerPrefs.GetInt("health4"));
        Assert.Equal("$0", MenuRun.Text("LabelRepair"));
        game.Do("tap ButtonGoMenu", "wait 1.5");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.DoesNotContain("LabelRepair", game.Do("show")); // the menu has no repair label
        Assert.DoesNotContain("Exception", game.Log);
    }
}

public class MenuSettingsTests
{
    [Fact]
    public void MoneyIsAddedAndTheMoneyPanelReturnsToTheTruckItWasOpenedFor()
    {
        // From Truck4, two "next" taps reach Truck1 (4 → 0 → 1), which is beyond the $32000 left,
        // so the money panel opens.
        GameRun game = MenuRun.Owner("tap ButtonNextTruck", "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 5");
        Assert.True(MenuRun.Get<PanelsManager>().panelMoneyStatus);
        // Buying money adds 10000 (32000 → 42000). Closing then returns to truck selection with
        // Truck1 still shown, following the panel's "buyTruck" return target.
        game.Do("tap BotonBuyMoneyMenu", "wait 1.5");
        Assert.Equal(42000, PlayerPrefs.GetInt("money"));
        Assert.Equal("$42000", MenuRun.Text("MoneyLabel"));
        var panels = MenuRun.Get<PanelsManager>();
        Assert.True(panels.panelMenuStatus && panels.panelSelectTruckStatus);
        Assert.NotNull(GameObject.FindActive("Truck1"));
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void SettingsChangedByTheTogglesAndButtonsAreSavedOnClose()
    {
        // The toggles take effect at once (screen width 832, quality level 1, music stopped), but
        // nothing is saved until the panel closes; the textures key is still "Hi" before the
        // close.
        GameRun game = MenuRun.Boot("tap ButtonSetup", "tap ToggleResoLow", "tap ToggleTexMed", "tap ToggleMusic", "tap ToggleFog",
            "tap ToggleLightsLow", "tap ToggleFPS", "tap ButtonSteerControl", "tap ButtonCamCockpit");
        Assert.Equal(832, Screen.width);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Assert.False(MenuRun.Get<AudioSource>("Music").isPlaying);
        Assert.False(MenuRun.Get<UIToggle>("ToggleResoHigh").value);
        Assert.Equal("accelerometerButtonBig", MenuRun.Get<UISprite>("ButtonSteerControl/Sprite").spriteName);
        Assert.Equal("Hi", PlayerPrefs.GetString("textures"));
        game.Do("tap ButtonClosePanelSetup");
        Assert.Equal("Lo", PlayerPrefs.GetString("resolution"));
        Assert.Equal("Med", PlayerPrefs.GetString("textures"));
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.Equal(0, PlayerPrefs.GetInt("fogOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("lightsOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("limitedFPS"));
        Assert.Equal("tilt", PlayerPrefs.GetString("Direccion"));
        Assert.Equal("tilt", PlayerPrefs.GetString("CamCockpitControl"));
        // The saved settings are reloaded after the restart, so the low-resolution toggle is on
        // and the menu music stays silent until botonMusic turns it on and saves 1.
        game = game.Restart();
        game.Do("wait 31");
        Assert.True(MenuRun.Get<UIToggle>("ToggleResoLow").value);
        Assert.False(MenuRun.Get<UIToggle>("ToggleMusic").value);
        Assert.False(MenuRun.Get<AudioSource>("CatoLoop").isPlaying);
        game.Do("tap botonMusic");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(MenuRun.Get<AudioSource>("CatoLoop").isPlaying && MenuRun.Get<UISprite>("musicOn").enabled);
        Assert.DoesNotContain("Exception", game.Log);
    }
}

public class MenuLookTests
{
    [Fact]
    public void TheCockpitViewTheSwipeAndTheHiddenLongPresses()
    {
        // CameraButton switches between the cockpit camera and the main camera, and the main
        // camera comes back at (0, 3, -9).
        GameRun game = MenuRun.Boot("tap CameraButton");
        Assert.True(MenuRun.Get<Camera>("CockpitCamera").enabled && !MenuRun.Get<Camera>("Main Camera").enabled);
        game.Do("tap CameraButton");
        Assert.True(MenuRun.Get<Camera>("Main Camera").enabled);
        Assert.Equal(new Vector3(0, 3, -9), GameObject.FindActive("Main Camera").transform.position);
        game.Do("drag CamSwipeMenu -100 0", "wait 0.5");
        Assert.NotEqual(0f, GameObject.FindActive("Trucks").transform.eulerAngles.y);
        // The hidden buttons act only on a long press. Held 6 seconds, the first saves pcVersion
        // and turns on soft shadows; the second deletes the saved keys and loads SplashScreen.
        game.Do("press ButtonHiddenPcVersion", "wait 6", "release ButtonHiddenPcVersion");
        Assert.Equal(1, PlayerPrefs.GetInt("pcVersion"));
        Assert.Equal(LightShadows.Soft, MenuRun.Get<Light>("Directional light").shadows);
        game.Do("press ButtonHiddenReset", "wait 6");
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        Assert.False(PlayerPrefs.HasKey("pcVersion"));
    }

    [Fact]
    public void TheRouteMapShowsTheCityNamesOfTheTerrainFolder()
    {
        GameRun game = MenuRun.Boot();
        Assert.Equal("Mapa512_travel0", MenuRun.Get<UISprite>("MapReal").spriteName);
        // Log1 shows its built-in city name until a city1_Name.txt file in the terrain folder
        // under DataPath gives another. After a restart that name is shown and saved as City1Name,
        // while Log2 keeps its own built-in name.
        Assert.Equal("Mombuca", MenuRun.Text("Log1"));
        System.IO.File.WriteAllText(game.DataPath + "/terrain/city1_Name.txt", "Springfield");
        game = game.Restart();
        game.Do("wait 31");
        Assert.Equal("Springfield", MenuRun.Text("Log1"));
        Assert.Equal("Springfield", PlayerPrefs.GetString("City1Name"));
        Assert.Equal("Cardeal", MenuRun.Text("Log2"));
    }

    [Fact]
    public void TheFreeRefuelAndRepairWaitsCountDown()
    {
        GameRun game = MenuRun.Owner();
        // The fuel wait is backdated an hour, so on the next boot it has run out: fuel becomes 350
        // and its start key is deleted. The health wait starts now, so after the 32-second boot
        // its countdown still reads 19 minutes.
        PlayerPrefs.SetFloat("fuel4", 0);
        PlayerPrefs.SetString("initTimeFuel4", System.DateTime.Now.AddHours(-1).ToBinary().ToString());
        PlayerPrefs.SetString("initTimeHealth4", System.DateTime.Now.ToBinary().ToString());
        game = game.Restart();
        game.Do("wait 32");
        Assert.Equal(350f, PlayerPrefs.GetFloat("fuel4"));
        Assert.False(PlayerPrefs.HasKey("initTimeFuel4"));
        Assert.Equal(350f, MenuRun.Get<MenuManager>().fuelCurrent);
        Assert.StartsWith("19:", MenuRun.Text("LabelTimeHealth"));
        Assert.True(MenuRun.Get<TimeManagerMenu>().timerOnHealth);
        game.Do("tap BotonJobs", "wait 1");
        Assert.True(MenuRun.Get<PanelsManager>().panelMenuJobsStatus); // the refuelled truck takes jobs
        // A fuel-empty truck that has been refuelled this way starts the level at (200, 0, 0), not
        // at its usual spawn point.
        game.Do("tap ButtonSelectTruck", "wait 3");
        Assert.Equal(new Vector3(200, 0, 0), GameObject.Find("Player").transform.position); // refuelled at the station
    }

    [Fact]
    public void TheLinksOpenTheirAddresses()
    {
        GameRun game = MenuRun.Boot();
        // Each link tap writes an "OpenURL" line to the returned log. The final wait of 1.1
        // seconds lets a delayed link open before the log is read.
        string log = game.Do("tap YouTubeHelpGenericText", "tap FbLinkButton", "tap ButtonGames", "tap LinkCartel", "wait 1.1");
        Assert.Contains("OpenURL https://www.youtube.com/watch?v=help0", log);
        Assert.Contains("OpenURL https://www.facebook.com/", log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example", log);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=example.truck", log);
        // Opening the help panel with a last argument of 1 switches which help video its link
        // opens.
        MenuRun.Get<PanelsManager>().OpenPanel("PanelYouTubeHelpGenericText", 0, 0, 1);
        Assert.Contains("OpenURL https://www.youtube.com/watch?v=help1", game.Do("tap YouTubeHelpGenericText"));
        Assert.Equal("moreGames+", MenuRun.Get<UISprite>("ButtonGames/Sprite").spriteName);
    }

    [Fact]
    public void TheLegacyButtonsResetTheProgressAndSwitchTheTruck()
    {
        // Two "next" taps go 4 → 0 → 1. Without Truck4 bought, the $52000 covers Truck1, and the
        // second tap selects it.
        GameRun game = MenuRun.Boot("tap ButtonNextTruck", "tap ButtonNextTruck", "wait 1", "tap ButtonSelectTruck", "wait 6", "tap ButtonSelectTruck", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("truck"));
        game.Do("tap BotonChangeTruck", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("truck"));
        // A double tap on credits resets money to 350 and travel to -1, then reloads the Menu,
        // where the money label shows $350.
        game.Do("doubletap BotonCredits", "wait 1");
        Assert.Equal(350, PlayerPrefs.GetInt("money"));
        Assert.Equal(-1, PlayerPrefs.GetInt("travel"));
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("$350", MenuRun.Text("MoneyLabel"));
        Assert.DoesNotContain("Exception", game.Log);
    }
}
