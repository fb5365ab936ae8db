/*
 * Tests for the scenes reached from or around the menu. Each starts from a session that reaches
 * Menu after 30 seconds. SceneKit's Make and Get are imported statically: Make adds objects and
 * components to the running scene when it lacks them, and Get reads components by object name.
 * Environment variables, PlayerPrefs and Restart set up the cases where boot behaviour depends on
 * earlier saved state.
 */
using System;
using UnityEngine;
using Xunit;
using static SceneKit;

/// <summary>
/// The cloud save, the graphics test, the level choice ("selectCar") and the fireworks. Classes that sit
/// in a scene another builder makes are held by it when it does; otherwise a small fixture here makes them.
/// </summary>
public class OtherScenesTests
{
    static GameRun Menu()
    {
        var game = new GameRun();
        game.Do("wait 30");
        Assert.Equal("Menu", Application.loadedLevelName);
        return game;
    }

    /// <summary>From the menu: BotonFireworks, then the fireworks scene's way back to "selectCar".</summary>
    static void ToSelectCar(GameRun game)
    {
        // Waiting 6.1 seconds clears the fireworks scene's delay before switching, which the
        // fireworks test shows lies between 5.5 and 6.1 seconds after the tap.
        game.Do("tap BotonFireworks", "tap BotonMainMenu3D", "wait 6.1");
        Assert.Equal("selectCar", Application.loadedLevelName);
    }

    [Fact]
    public void TheCloudSaveFindsNoUserAndContinuingDropsThePendingSave()
    {
        var game = Menu();
        // "continue" drops the pending local save and asks LevelManager (no receiver) for the cloud data;
        // the other answers open the menu's "Trucks", which the Menu builder holds.
        PlayerPrefs.SetInt("ParseSavePendiente", 1);
        // (?s) lets ".*" match across the line breaks in the returned log.
        Assert.Matches("(?s)CONTINUE.*GetUserDataQuestion has no receiver", game.Do("tap ContinueGameGroup"));
        Assert.False(PlayerPrefs.HasKey("ParseSavePendiente"));

        // The level's ParseManagerInGame (on its LevelManager; nothing sends it SaveMoney while parseOn stays false).
        LevelTests.Drive(game);
        GameObject.Find("LevelManager").SendMessage("SaveMoney");
        Assert.Equal("No se puede salvar. Not Logged to Parse", Get<UILabel>("Debug").text);
    }

    [Fact]
    public void ABigScreenBootsAtALowerResolutionUnlessTheUserChoseOne()
    {
        // The screen size comes from these variables, which the finally block clears so later
        // tests get the default size.
        Environment.SetEnvironmentVariable("SCREEN_WIDTH", "2560");
        Environment.SetEnvironmentVariable("SCREEN_HEIGHT", "1440");
        try
        {
            var game = new GameRun();
            game.Do("wait 5");
            Assert.Equal("Lo", PlayerPrefs.GetString("resolution"));
            // -1 is Unity's SleepTimeout.NeverSleep value.
            Assert.Equal(-1, Screen.sleepTimeout);
            Make("Display", typeof(UILabel));
            Make("ResolutionManager", typeof(ResolutionManager));
            game.Do("wait 0.1");
            Assert.Equal("Resolucion 2560 x 1440", Get<UILabel>("Display").text);

            // Once ResoUserSaved is set, the user's saved "Hi" survives the boot instead of being
            // replaced by "Lo".
            PlayerPrefs.SetInt("ResoUserSaved", 1);
            PlayerPrefs.SetString("resolution", "Hi");
            game = game.Restart();
            game.Do("wait 5");
            Assert.Equal("Hi", PlayerPrefs.GetString("resolution"));
        }
        finally { Environment.SetEnvironmentVariable("SCREEN_WIDTH", null); Environment.SetEnvironmentVariable("SCREEN_HEIGHT", null); }
    }

    [Fact]
    public void TheShadowsTestMeasuresBothWaysSavesItsChoiceAndTheNextTestGoesStraightToTheLevel()
    {
        var game = Menu();
        // The labels are assigned before any wait so the test has somewhere to write. After 17.5
        // seconds both measurements are shown; 0.6 seconds later the test saves its choice and
        // loads selectCar.
        var test = Make("SetShadowsFalla", typeof(SetShadowsFalla)).GetComponent<SetShadowsFalla>();
        test.guiInfo = Make("LabelInfo", typeof(UILabel)).GetComponent<UILabel>();
        test.guiNoShadows = Make("LabelNoShadows", typeof(UILabel)).GetComponent<UILabel>();
        test.guiWithShadows = Make("LabelWithShadows", typeof(UILabel)).GetComponent<UILabel>();
        game.Do("wait 17.5");
        Assert.False(test.guiInfo.enabled);
        Assert.Equal("FPS with Shadows 50", test.guiWithShadows.text);
        Assert.Equal("FPS no Shadows 50", test.guiNoShadows.text);
        Assert.Equal("Menu", Application.loadedLevelName);
        game.Do("wait 0.6");
        Assert.Equal("selectCar", Application.loadedLevelName);
        Assert.Equal("on", PlayerPrefs.GetString("shadows"));
        Assert.Equal("done", PlayerPrefs.GetString("shadowstest"));

        var again = Make("SetShadows", typeof(SetShadows), typeof(GUIText)).GetComponent<SetShadows>();
        // Both labels point at one GUIText. With "shadowstest" already "done", SetShadows loads
        // the level within 0.1 seconds.
        again.guiNoShadows = again.guiWithShadows = again.GetComponent<GUIText>();
        game.Do("wait 0.1");
        Assert.Equal("pruebaterreno3ds", Application.loadedLevelName);
    }

    [Fact]
    public void TheFireworksFadeBackToTheLevelChoiceSixSecondsAfterTheTouch()
    {
        var game = Menu();
        game.Do("tap BotonFireworks", "wait 2");
        Assert.Equal("fireworks", Application.loadedLevelName);
        // The fade panel sits on LevelManager: it starts at alpha 0, reaches 1 by 5.5 seconds
        // after the tap, and the scene changes only afterwards.
        UIPanel fade = Get<UIPanel>("LevelManager");
        Assert.Equal(0f, fade.alpha);
        game.Do("tap BotonMainMenu3D", "wait 5.5");
        Assert.Equal(1f, fade.alpha);
        Assert.Equal("fireworks", Application.loadedLevelName);
        game.Do("wait 0.6");
        Assert.Equal("selectCar", Application.loadedLevelName);
    }

    [Fact]
    public void ATouchOnAPlateMovesTheCameraThereAndAQuickSecondTouchDrivesAgainstItsRival()
    {
        var game = Menu();
        // Coins, the selected car and level 2's status are saved before entering, so selectCar
        // shows them on load.
        PlayerPrefs.SetInt("coins", 700);
        PlayerPrefs.SetString("selectedCar", "BMW135i");
        PlayerPrefs.SetString("level2Status", "complete");
        ToSelectCar(game);
        game.Do("tap placaLevel3", "wait 1");
        Assert.Equal("700", Get<UILabel>("QtyCoins").text);
        Assert.True(Get<UISprite>("miniBMW135i").enabled);
        Assert.False(Get<UISprite>("mini500abarth").enabled);
        var levels = Get<LevelsControl>("LevelsControl");
        Assert.True(levels.level2Status);
        Assert.False(levels.level1Status || levels.unlockLevels);
        // The first tap on a plate only moves the camera, to x ≈ 6 checked to one decimal place.
        Assert.Equal(6f, Get<Camera>("Main Camera").transform.position.x, 1);

        // A second tap one second later still does not start the race; the immediate next tap
        // does, loading the level with the selected car's name plus "AI" as the rival.
        game.Do("tap placaLevel3", "wait 1", "tap placaLevel3");
        Assert.Equal("selectCar", Application.loadedLevelName);
        game.Do("tap placaLevel3");
        Assert.Equal("pruebaterreno3ds", Application.loadedLevelName);
        Assert.Equal("BMW135iAI", PlayerPrefs.GetString("selectedRival"));
    }

    [Fact]
    public void TheRaceButtonLaunchesTheChallengeAndTheGenericButtonGoesBack()
    {
        var game = Menu();
        ToSelectCar(game);
        // botonGenerico returns to the Menu. ButtonRace loads level1 and saves challenge 1's time
        // limit, coin reward and three-star target.
        game.Do("tap botonGenerico");
        Assert.Equal("Menu", Application.loadedLevelName);
        ToSelectCar(game);
        game.Do("tap ButtonRace");
        Assert.Equal("level1", Application.loadedLevelName);
        Assert.Equal(60f, PlayerPrefs.GetFloat("timeLimit"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChallengeNro"));
        Assert.Equal(300, PlayerPrefs.GetInt("RewardCoins"));
        Assert.Equal(50f, PlayerPrefs.GetFloat("Target3Stars"));
    }
}
