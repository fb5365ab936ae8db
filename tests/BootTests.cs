/*
 * Boots new game runs, each starting on its own temporary data folder, and checks the
 * splash-to-menu sequence by advancing simulated seconds with wait commands, then reading the
 * loaded scene name, PlayerPrefs and logged text. Two tests set an environment variable before
 * creating the run and reset it in finally, so later tests boot without it. Two others play once,
 * change and save prefs, then Restart, which quits the session and opens a new one on the same
 * folder, to see how the next boot treats the prefs already there.
 */
using System;
using UnityEngine;
using Xunit;

public class BootTests
{
    [Fact]
    public void FirstBootWritesTheDefaultsAndLoadsTheMenuOnceTheIntroHasPlayed()
    {
        var game = new GameRun();
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        Assert.Contains("  Version: beta 1.0", game.Do("wait 20", "show")); // a player always gets the beta intro (CargaPlayerPref.Awake)
        Assert.Equal("SplashScreen", Application.loadedLevelName);
        // The defaults are already written while the splash is still showing, before the menu
        // loads.
        Assert.Equal(52000, PlayerPrefs.GetInt("money"));
        // 30 seconds in all since boot reach the menu.
        game.Do("wait 10");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("a", PlayerPrefs.GetString("license"));
        Assert.Equal(-1, PlayerPrefs.GetInt("truck"));
        Assert.Equal(-1, PlayerPrefs.GetInt("travel"));
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.Equal(1280, PlayerPrefs.GetInt("nativeWidth"));
        Assert.Equal("Hi", PlayerPrefs.GetString("resolution"));
    }

    [Fact]
    public void LowVideoMemoryShowsItsNoticeAndSetsTheLowestQualityAndLowTextures()
    {
        Environment.SetEnvironmentVariable("VIDEO_MEMORY", "64");
        try
        {
            var game = new GameRun();
            // After 27 seconds the low-memory notice is open, and only 4 more are needed to reach
            // the menu.
            Assert.Matches("open panels: .*PanelLowMem", game.Do("wait 27", "show"));
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal("Lo", PlayerPrefs.GetString("textures"));
            game.Do("wait 4");
            Assert.Equal("Menu", Application.loadedLevelName);
        }
        finally { Environment.SetEnvironmentVariable("VIDEO_MEMORY", null); }
    }

    [Fact]
    public void ALaterBootKeepsThePrefsAndDeletesTheKeyboardFlag()
    {
        var game = new GameRun();
        game.Do("wait 30");
        PlayerPrefs.SetInt("money", 1234);
        PlayerPrefs.SetInt("isKeyboard", 1);
        // Saved before Restart, because the next session reads the same data folder.
        PlayerPrefs.Save();
        game = game.Restart();
        game.Do("wait 1");
        // One second into the second boot the keyboard flag is already gone.
        Assert.False(PlayerPrefs.HasKey("isKeyboard"));
        game.Do("wait 30");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(1234, PlayerPrefs.GetInt("money"));
        // Log belongs to the restarted run only, so the first session's output cannot satisfy this
        // check.
        Assert.Contains("not First boot", game.Log);
    }

    [Fact]
    public void TheSplashLabelShowsTheTextOfTheSystemLanguage()
    {
        // The current value is kept so the finally block can put it back.
        string lang = Environment.GetEnvironmentVariable("LANG");
        Environment.SetEnvironmentVariable("LANG", "es_ES.UTF-8");
        try
        {
            var game = new GameRun();
            Assert.Contains("LabelPulsar: Pulsa", game.Do("wait 1", "show"));
        }
        finally { Environment.SetEnvironmentVariable("LANG", lang); }
    }

    [Fact]
    public void PrefsWithoutALicenceAreWipedAndTheSplashStartsAgainAsAFirstBoot()
    {
        var game = new GameRun();
        game.Do("wait 30");
        PlayerPrefs.SetInt("money", 1234);
        // Prefs with money but no licence are what the next boot must treat as a first boot.
        PlayerPrefs.DeleteKey("license");
        PlayerPrefs.Save();
        game = game.Restart();
        string log = game.Do("wait 1");
        Assert.Contains("[scene] SplashScreen", log);
        Assert.Contains("First boot", log);
        // The changed money does not survive: the wipe brings back the default of 52000.
        Assert.Equal(52000, PlayerPrefs.GetInt("money"));
        Assert.Equal("a", PlayerPrefs.GetString("license"));
    }
}
