using System;
using UnityEngine;
using Xunit;

public class MenuDriverTests
{
    [Fact]
    public void ADriverIsHiredSentOnAJobPaidAndFired()
    {
        GameRun game = MenuRun.Owner("tap DriverButton", "wait 1", "press DrvGroupC", "wait 1", "release DrvGroupC", "wait 0.1");
        var drivers = MenuRun.Get<DriversManager>();
        Assert.True(MenuRun.Get<PanelsManager>().panelDriversStatus);
        int driver = drivers.drvSelected;
        Assert.Equal("Ana", drivers.drvsNames[driver]);
        Assert.True(drivers.drvSelection[driver].enabled);
        game.Do("tap ButtonHireDrv", "wait 6");
        Assert.Equal("txt 33", MenuRun.Message);
        Assert.Equal(30500, PlayerPrefs.GetInt("money"));
        Assert.Equal(4, PlayerPrefs.GetInt("driver" + driver));
        Assert.Equal(-1, PlayerPrefs.GetInt("truck"));
        game.Do("tap BotonJobs", "wait 1", "tap ButtonNextJob", "wait 1", "tap BotonSelectJob", "wait 1");
        Assert.Equal("txt 39", MenuRun.Message);
        Assert.Equal(1, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Equal("driving", drivers.drvStatus);
        // The player comes back hours later: the job has run its time.
        PlayerPrefs.SetString("initJobTime" + driver, DateTime.Now.AddHours(-3).ToBinary().ToString());
        game = game.Restart();
        game.Do("wait 32");
        drivers = MenuRun.Get<DriversManager>();
        Assert.Equal(4, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Equal("jobDone", drivers.drvStatus);
        int pay = drivers.drvReward, money = PlayerPrefs.GetInt("money");
        game.Do("tap ButtonGetPaid", "wait 0.1");
        Assert.Equal(money + pay, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("drv" + driver + "status"));
        Assert.Null(GameObject.FindActive("ButtonGetPaid"));
        game.Do("tap DriverButton", "wait 1", "tap FireButton", "wait 1");
        Assert.Equal("txt 37", MenuRun.Message);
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
        GameRun game = MenuRun.Owner("tap PaintButton", "wait 1", "type InputURL " + MenuRun.Skin(), "tap GetFileButton", "wait 4");
        Assert.True(MenuRun.Get<PanelsManager>().panelModsStatus);
        Assert.Equal("Skin_0.jpg", MenuRun.Text("LabelMods2"));
        Assert.True(System.IO.File.Exists(game.DataPath + "/truck4/Skin_0.jpg"));
        Assert.Null(GameObject.FindActive("ButtonApplyMods"));
        game.Do("tap ButtonSelectSlot2");
        var mods = MenuRun.Get<ModsManagerMenu>();
        Assert.Equal(64, mods.bodyMats[4].mainTexture.width);
        game.Do("tap ButtonApplyMods", "wait 0.1");
        Assert.Equal("txt 11", MenuRun.Message);
        Assert.Equal("Skin_0.jpg", PlayerPrefs.GetString("Truck4Tex"));
        Assert.Equal(30000, PlayerPrefs.GetInt("money"));
        game.Do("wait 4", "tap ButtonDelTexture2", "wait 1");
        Assert.False(System.IO.File.Exists(game.DataPath + "/truck4/Skin_0.jpg"));
        Assert.Equal("GTS Default Texture", PlayerPrefs.GetString("Truck4Tex"));
        game.Do("tap ButtonModsBack", "wait 1");
        Assert.True(MenuRun.Get<PanelsManager>().panelMenuStatus);
        Assert.DoesNotContain("Exception", game.Log);
        System.IO.File.Copy(MenuRun.Skin().Substring(7), game.DataPath + "/truck4/glass/glass.png");
        game = game.Restart();
        game.Do("wait 31");
        Assert.Equal(64, MenuRun.Get<GlassModManager>().matOriginal[4].mainTexture.width);
    }

    [Fact]
    public void ATrailerSkinIsDownloadedChosenAndPaidFor()
    {
        GameRun game = MenuRun.Owner("tap BotonJobs", "wait 1", "tap ButtonNextJob", "wait 1", "tap PaintTrailerButton", "wait 1",
            "type InputURLTrailer " + MenuRun.Skin(), "tap GetFileTrailerButton", "wait 4", "tap ButtonSelectSlotTrailer2", "tap ButtonApplyModsTrailer", "wait 0.1");
        int trailer = MenuRun.Get<JobManager>().trailerNumber;
        Assert.Equal("txt 25", MenuRun.Message);
        Assert.Equal("Skin_0.jpg", PlayerPrefs.GetString("Trailer" + trailer + "Tex"));
        Assert.Equal(30500, PlayerPrefs.GetInt("money"));
        Assert.Equal(64, MenuRun.Get<ModsManagerTrailerMenu>().bodyMats[trailer].mainTexture.width);
        game.Do("wait 4", "tap ButtonModsTrailerBack", "wait 1");
        Assert.True(MenuRun.Get<PanelsManager>().panelSelectJobsStatus);
        Assert.DoesNotContain("Exception", game.Log);
    }
}
