/*
 * Menu shop tests for drivers, truck and trailer skins, suspension, lights, turbo and brake
 * assist, each run through MenuRun with opening taps. After each purchase a test checks the panel
 * flags on PanelsManager, the text number held in MenuRun.Message, the PlayerPrefs keys for truck
 * 4 and the remaining money. Most start from MenuRun.Owner; the turbo test uses MenuRun.Boot to
 * show the shops closed before truck 4 is bought. Each test ends by checking that the game log
 * holds no "Exception".
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// A hired driver runs a job whose start time the test backdates, so the menu sees it finished
/// after a restart.
/// </summary>
public class MenuDriverTests
{
    [Fact]
    public void ADriverIsHiredSentOnAJobPaidAndFired()
    {
        GameRun game = MenuRun.Owner("tap DriverButton", "wait 1", "press DrvGroupC", "wait 1", "release DrvGroupC", "wait 0.1");
        var drivers = MenuRun.Get<DriversManager>();
        Assert.True(MenuRun.Get<PanelsManager>().panelDriversStatus);
        // The selected index builds every driver key below: "driver" + i, "drv" + i + "status" and
        // "initJobTime" + i.
        int driver = drivers.drvSelected;
        Assert.Equal("Ana", drivers.drvsNames[driver]);
        Assert.True(drivers.drvSelection[driver].enabled);
        Assert.True(SceneKit.Get<UISprite>("DrvSelectionC").enabled); // the highlight is on the group tapped
        game.Do("tap ButtonHireDrv", "wait 6");
        Assert.Contains("refused: ButtonHireDrv", game.Do("tap ButtonHireDrv", "wait 1")); // hired: its collider is off
        Assert.Equal("txt 33", MenuRun.Message);
        Assert.Equal(30500, PlayerPrefs.GetInt("money"));
        // The driver's key holds 4, the truck number used throughout, and the player's own saved
        // truck becomes -1.
        Assert.Equal(4, PlayerPrefs.GetInt("driver" + driver));
        Assert.Equal(-1, PlayerPrefs.GetInt("truck"));
        // ButtonNextJob comes before BotonSelectJob, so the job handed to the driver is the second
        // one listed.
        game.Do("tap BotonJobs", "wait 1", "tap ButtonNextJob", "wait 1", "tap BotonSelectJob", "wait 1");
        Assert.Equal("txt 39", MenuRun.Message);
        Assert.Equal(1, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Equal("driving", drivers.drvStatus);
        // The player comes back hours later: the job has run its time.
        PlayerPrefs.SetString("initJobTime" + driver, DateTime.Now.AddHours(-3).ToBinary().ToString());
        game = game.Restart();
        game.Do("wait 32");
        // The DriversManager is fetched again, because the one from before the restart belonged to
        // the previous run.
        drivers = MenuRun.Get<DriversManager>();
        Assert.Equal(4, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Equal("jobDone", drivers.drvStatus);
        // The reward and the balance are read before the tap, so the check does not depend on the
        // reward's size.
        int pay = drivers.drvReward, money = PlayerPrefs.GetInt("money");
        game.Do("tap ButtonGetPaid", "wait 0.1");
        Assert.Equal(money + pay, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Null(GameObject.FindActive("ButtonGetPaid"));
        game.Do("tap DriverButton", "wait 1", "tap FireButton", "wait 1");
        Assert.Equal("txt 37", MenuRun.Message);
        // Firing takes 2500 from the balance after payment and removes the driver's key
        // altogether.
        Assert.Equal(money + pay - 2500, PlayerPrefs.GetInt("money"));
        Assert.False(PlayerPrefs.HasKey("driver" + driver));
        Assert.DoesNotContain("Exception", game.Log);
    }
}

public class MenuPaintTests
{
    [Fact]
    public void ATruckSkinIsDownloadedChosenPaidForAndDeleted()
    {
        // The same URL is fetched twice into two slots; the first file, Skin_0.jpg, is the one
        // slot 2 shows and the one stored in truck4's folder.
        GameRun game = MenuRun.Owner("tap PaintButton", "wait 1", "type InputURL " + MenuRun.Skin(), "tap GetFileButton", "wait 4",
            "type InputURL " + MenuRun.Skin(), "tap GetFileButton", "wait 4");
        Assert.True(MenuRun.Get<PanelsManager>().panelModsStatus);
        Assert.Equal("Skin_0.jpg", MenuRun.Text("LabelMods2"));
        Assert.True(System.IO.File.Exists(game.DataPath + "/truck4/Skin_0.jpg"));
        // The apply button appears only after a slot is chosen.
        Assert.Null(GameObject.FindActive("ButtonApplyMods"));
        game.Do("tap ButtonSelectSlot2");
        var mods = MenuRun.Get<ModsManagerMenu>();
        // The chosen skin is loaded into body material 4, whose texture width is 64 like the
        // downloaded image.
        Assert.Equal(64, mods.bodyMats[4].mainTexture.width);
        game.Do("tap ButtonApplyMods", "wait 0.1");
        Assert.Equal("txt 11", MenuRun.Message);
        // Applying saves the file name under Truck4Tex and leaves 30000.
        Assert.Equal("Skin_0.jpg", PlayerPrefs.GetString("Truck4Tex"));
        Assert.Equal(30000, PlayerPrefs.GetInt("money"));
        game.Do("wait 4", "tap ButtonDelTexture3", "wait 1"); // an unused skin: the paid one stays
        Assert.Equal("Skin_0.jpg", PlayerPrefs.GetString("Truck4Tex"));
        game.Do("tap ButtonDelTexture2", "wait 1");
        // Deleting the applied skin removes its file and resets Truck4Tex to the default texture's
        // name.
        Assert.False(System.IO.File.Exists(game.DataPath + "/truck4/Skin_0.jpg"));
        Assert.Equal("GTS Default Texture", PlayerPrefs.GetString("Truck4Tex"));
        game.Do("tap ButtonModsBack", "wait 1");
        Assert.True(MenuRun.Get<PanelsManager>().panelMenuStatus);
        Assert.DoesNotContain("Exception", game.Log);
        // Substring(7) removes the URL's first seven characters to leave a path File.Copy can
        // read; the glass file is put in place before the restart.
        System.IO.File.Copy(MenuRun.Skin().Substring(7), game.DataPath + "/truck4/glass/glass.png");
        game = game.Restart();
        game.Do("wait 31");
        // On the next boot the glass manager's original material 4 carries the 64-wide image
        // copied above.
        Assert.Equal(64, MenuRun.Get<GlassModManager>().matOriginal[4].mainTexture.width);
    }

    [Fact]
    public void ATrailerSkinIsDownloadedChosenAndPaidFor()
    {
        GameRun game = MenuRun.Owner("tap BotonJobs", "wait 1", "tap ButtonNextJob", "wait 1", "tap PaintTrailerButton", "wait 1",
            "type InputURLTrailer " + MenuRun.Skin(), "tap GetFileTrailerButton", "wait 4", "tap ButtonSelectSlotTrailer2", "tap ButtonApplyModsTrailer", "wait 0.1");
        // The trailer number comes from the job shown, so the texture key and body material index
        // follow whichever trailer the job uses.
        int trailer = MenuRun.Get<JobManager>().trailerNumber;
        Assert.Equal("txt 25", MenuRun.Message);
        Assert.Equal("Skin_0.jpg", PlayerPrefs.GetString("Trailer" + trailer + "Tex"));
        Assert.Equal(30500, PlayerPrefs.GetInt("money"));
        Assert.Equal(64, MenuRun.Get<ModsManagerTrailerMenu>().bodyMats[trailer].mainTexture.width);
        game.Do("wait 4", "tap ButtonModsTrailerBack", "wait 1");
        // Leaving the trailer paint shop returns to the job panel it was opened from, not to the
        // main menu.
        Assert.True(MenuRun.Get<PanelsManager>().panelSelectJobsStatus);
        Assert.DoesNotContain("Exception", game.Log);
    }
}

public class MenuTuningTests
{
    [Fact]
    public void TheSuspensionIsTunedTestedAndBought()
    {
        GameRun game = MenuRun.Owner("tap BotonSusp", "wait 1");
        Assert.True(MenuRun.Get<PanelsManager>().panelSuspStatus);
        // The apply button stays hidden until a setting differs.
        Assert.Null(GameObject.FindActive("ButtonApplySusp"));
        Assert.Equal(0.5f, MenuRun.Get<UISlider>("SliderFrontHeight").value, 3);
        game.Do("slide SliderFrontHeight 1", "wait 0.1");
        // The slider at 1 gives a front wheel distance of 0.5 and the label 100%; the default
        // button below gives 0.3.
        Assert.Equal(0.5f, MenuRun.Get<WheelCollider>("Truck4/WheelFL").suspensionDistance, 3);
        Assert.Equal("100%", MenuRun.Text("SliderFrontHeight/Label"));
        float y = GameObject.FindActive("Truck4").transform.position.y;
        game.Do("tap BotonTestSusp");
        // The test button lifts the truck model by exactly 0.8.
        Assert.Equal(y + 0.8f, GameObject.FindActive("Truck4").transform.position.y, 3);
        game.Do("tap ButtonApplySusp", "wait 0.1");
        Assert.Equal("txt 9", MenuRun.Message);
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("truck4suspDistFront"), 3);
        // The purchase leaves 31000 and saves the front distance of 0.5.
        Assert.Equal(31000, PlayerPrefs.GetInt("money"));
        game.Do("wait 4", "tap BotonDefaultSusp", "wait 0.1");
        Assert.Equal(0.3f, MenuRun.Get<WheelCollider>("Truck4/WheelFL").suspensionDistance, 3);
        game.Do("tap BotonSuspBack", "wait 0.1");
        // Back restores the bought 0.5, undoing the default preview that was never applied.
        Assert.Equal(0.5f, MenuRun.Get<WheelCollider>("Truck4/WheelFL").suspensionDistance, 3);
        Assert.True(MenuRun.Get<PanelsManager>().panelMenuStatus);
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void LightColoursArePickedPricedAndBought()
    {
        GameRun game = MenuRun.Owner("tap botonBulbs", "wait 0.1", "tap ButtonCabLights", "wait 0.1");
        Assert.True(MenuRun.Get<PanelsManager>().panelLightsStatus);
        // The cab lights button shows the cab background and not the front one.
        Assert.True(GameObject.FindActive("FondoCab") != null && GameObject.FindActive("FondoFront") == null);
        game.Do("tap BulbFront1", "tap BulbCab2");
        // Two bulb picks are priced together at $700 on the apply button, and the cab preview
        // turns blue at once.
        Assert.Equal("$700", MenuRun.Text("ButtonApplyLights/Label"));
        Assert.Equal(Color.blue, MenuRun.Get<MeshRenderer>("Truck4/CabinLights").material.GetColor("_TintColor"));
        game.Do("tap ButtonApplyLights", "wait 0.1");
        Assert.Equal("txt 13", MenuRun.Message);
        Assert.Equal(1, PlayerPrefs.GetInt("truck4c_frontLight"));
        // The cab colour is saved as a colour through PlayerPrefsX, while the front light is saved
        // as the int 1.
        Assert.Equal(Color.blue, PlayerPrefsX.GetColor("truck4c_cabLight"));
        // The asserted 31300, with the $700 shown, puts the balance before the purchase at 32000.
        Assert.Equal(31300, PlayerPrefs.GetInt("money"));
        game.Do("wait 4", "tap ButtonLightsBack", "wait 0.1");
        Assert.Equal(1f, MenuRun.Get<Light>("Spotlight").intensity);
        Assert.DoesNotContain("Exception", game.Log);
    }

    [Fact]
    public void TheTurboAndTheBrakeAssistAreInstalledAndRemoved()
    {
        // Truck 4 not bought yet: its shops are out of reach.
        GameRun game = MenuRun.Boot("tap PaintButton", "tap BotonSusp", "tap botonBulbs", "tap TurboButton", "tap BrakeAssistButton", "wait 1");
        var panels = MenuRun.Get<PanelsManager>();
        Assert.False(panels.panelModsStatus || panels.panelSuspStatus || panels.panelLightsStatus || panels.panelTurboStatus || panels.panelBrakeAssistStatus);
        // The same two ButtonSelectTruck taps Drive uses come first, after which TurboButton opens
        // the turbo shop.
        game.Do("tap ButtonSelectTruck", "wait 6", "tap ButtonSelectTruck", "wait 1", "tap TurboButton", "tap PenteTestSound", "tap ButtonApplyTurbo", "wait 4");
        Assert.Equal(1, PlayerPrefs.GetInt("truck4pente"));
        Assert.Equal("PenteNaTurbinaOut", MenuRun.Get<UISprite>("SpritePente").spriteName);
        // Testing and applying a second time takes the part off: the saved flag goes back to 0.
        game.Do("tap PenteTestSound", "tap ButtonApplyTurbo", "wait 0.1");
        Assert.Equal("txt 18", MenuRun.Message);
        Assert.Equal(0, PlayerPrefs.GetInt("truck4pente"));
        game.Do("wait 4", "tap ButtonTurboBack", "tap BrakeAssistButton", "tap ButtonBA", "tap ButtonApplyBrakeAssist", "wait 0.1");
        Assert.Equal("txt 20", MenuRun.Message);
        Assert.Equal(1, PlayerPrefs.GetInt("truck4brakeAssist"));
        // A second apply of the brake assist removes it in the same way.
        game.Do("wait 4", "tap ButtonBA", "tap ButtonApplyBrakeAssist", "wait 4", "tap ButtonBrakeAssistBack");
        Assert.Equal(0, PlayerPrefs.GetInt("truck4brakeAssist"));
        // 21000 is 32000 less 6000 and 5000; both removals leave it unchanged.
        Assert.Equal(32000 - 6000 - 5000, PlayerPrefs.GetInt("money"));
        Assert.Null(GameObject.FindActive("ButtonApplyBrakeAssist"));
        Assert.DoesNotContain("Exception", game.Log);
    }
}
