using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
    /// <summary>
    /// The level choice: SelectLevelCamera on "Directional light" moves "Main Camera" to pos1..pos4,
    /// botonTouch takes the touches on the plates placaLevel1..4 (3D, one in front of each spot),
    /// ChallengesControl launches challenge `challengeSelected` through "ButtonRace" (its LoadGameScene;
    /// the button's click is linked to ChallengesControl.Refresh), LevelsControl reads the progress,
    /// botonGenerico goes back to the menu.
    /// </summary>
    static void SelectCar()
    {
        Make("Main Camera", typeof(Camera), typeof(botonTouch)).tag = "MainCamera";
        Make("Directional light", typeof(Light), typeof(SelectLevelCamera));
        for (int i = 1; i <= 4; i++)
        {
            Make("pos" + i).transform.position = new Vector3(3 * (i - 1), 0, 0);
            Make("placaLevel" + i, typeof(BoxCollider)).transform.position = new Vector3(3 * (i - 1), 0, 10);
        }
        Make("QtyCoins", typeof(UILabel));
        Make("QtyXp", typeof(UILabel));
        foreach (string car in new[] { "mini500abarth", "miniMiniCooper", "miniBMW135i", "miniFiesta" }) Make(car, typeof(UISprite));
        var challenges = Make("ChallengesControl", typeof(ChallengesControl)).GetComponent<ChallengesControl>();
        challenges.challengeSelected = 1;
        Make("ButtonRace", typeof(LoadGameScene), typeof(UIButton)).GetComponent<UIButton>().onClick = challenges.Refresh;
        Make("LevelsControl", typeof(LevelsControl));
        Make("botonGenerico", typeof(botonGenerico)).GetComponent<botonGenerico>().scene = "Menu";
    }

    /// <summary>The fireworks scene: the fade panel (FadePanel on "LevelManager") and the 3D button BotonMainMenu3D back to "selectCar".</summary>
    static void Fireworks()
    {
        Make("LevelManager", typeof(UIPanel), typeof(FadePanel));
        Make("BotonMainMenu3D", typeof(BoxCollider), typeof(AudioSource), typeof(BotonMainMenu3D));
    }
}
