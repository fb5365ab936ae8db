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
