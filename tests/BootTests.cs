using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstBootWritesTheDefaultsAndLoadsTheMenuOnceTheIntroHasPlayed()
    {
        var game = new GameRun();
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        game.Do("wait 20");
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        Assert.Equal(52000, PlayerPrefs.GetInt("money"));
        game.Do("wait 10");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("a", PlayerPrefs.GetString("license"));
        Assert.Equal(-1, PlayerPrefs.GetInt("truck"));
        Assert.Equal(-1, PlayerPrefs.GetInt("travel"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1280, PlayerPrefs.GetInt("nativeWidth"));
    }

    [Fact]
    public void ALaterBootKeepsThePrefsAndDeletesTheKeyboardFlag()
    {
        var game = new GameRun();
        game.Do("wait 30");
        PlayerPrefs.SetInt("money", 1234);
        PlayerPrefs.SetInt("isKeyboard", 1);
        PlayerPrefs.Save();
        game = game.Restart();
        game.Do("wait 1");
        Assert.False(PlayerPrefs.HasKey("isKeyboard"));
        game.Do("wait 30");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1234, PlayerPrefs.GetInt("money"));
        Assert.Contains("not First boot", game.Log);
    }

    [Fact]
    public void TheSplashLabelShowsTheTextOfTheSystemLanguage()
    {
        Application.systemLanguage = SystemLanguage.Spanish;
        try
        {
            var game = new GameRun();
            Assert.Contains("LabelPulsar: Pulsa", game.Do("wait 1", "show"));
        }
        finally { Application.systemLanguage = SystemLanguage.English; }
    }

    [Fact]
    public void PrefsWithoutALicenceAreWipedAndTheSplashStartsAgainAsAFirstBoot()
    {
        var game = new GameRun();
        game.Do("wait 30");
        PlayerPrefs.SetInt("money", 1234);
        PlayerPrefs.DeleteKey("license");
        PlayerPrefs.Save();
        game = game.Restart();
        string log = game.Do("wait 1");
        Assert.Contains("[scene] SplashScreen", log);
        Assert.Contains("First boot", log);
        Assert.Equal(52000, PlayerPrefs.GetInt("money"));
        Assert.Equal("a", PlayerPrefs.GetString("license"));
    }
}
