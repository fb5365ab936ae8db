using UnityEngine;
using Xunit;

/// <summary>The driving level, reached as the menu's "go driving" leaves it.</summary>
public class LevelTests
{
    /// <summary>Boots, writes what the menu's truck choice (and a job's choice, when travel is given) saves, and loads the level.</summary>
    internal static GameRun Drive(int truck = 1, int travel = 0, int trailer = 1)
    {
        var game = new GameRun();
        game.Do("wait 40");
        PlayerPrefs.SetInt("truck", truck);
        PlayerPrefs.SetInt("truck" + truck + "buyed", 1);
        PlayerPrefs.SetInt("health" + truck, 100);
        PlayerPrefs.SetFloat("fuel" + truck, 500);
        PlayerPrefs.SetFloat("truck" + truck + "km", 0);
        PlayerPrefs.SetString("SpawnPointTruck" + truck, "home");
        PlayerPrefsX.SetColor("truck" + truck + "FrontLigFull", Color.white);
        if (travel > 0)
        {
            PlayerPrefs.SetFloat("RestTime", 30);
            PlayerPrefs.SetInt("trailer", trailer);
            PlayerPrefs.SetInt("earnings", 3000);
            PlayerPrefs.SetInt("priceXKm", 10);
            PlayerPrefs.SetInt("travel", travel);
            PlayerPrefs.SetInt("IsInMission", 1);
            PlayerPrefs.SetInt("truckInMission", truck);
            PlayerPrefs.SetInt("winPoints", 100);
        }
        PlayerPrefs.Save();
        Application.LoadLevel("pruebaterreno3ds");
        game.Do("wait 3");
        return game;
    }

    [Fact]
    public void Scratch()
    {
        var game = Drive(travel: 1); game.Do("wait 5");
        System.IO.File.WriteAllText("/tmp/level.log", game.Log);
    }
}
