using UnityEngine;
using static SceneKit;

/// <summary>The scene builders, one a scene, registered in the build's level order.</summary>
public static partial class Scenes
{
    public static void Register()
    {
        EngineLoop.AddScene("SplashScreen", SplashScreen);
        EngineLoop.AddScene("Menu", Menu);
        EngineLoop.AddScene("level1", Level);
        EngineLoop.AddScene("pruebaterreno3ds", Level);
        EngineLoop.AddScene("Repair", Repair);
        EngineLoop.AddScene("selectCar", SelectCar);
        EngineLoop.AddScene("fireworks", Fireworks);
    }

    /// <summary>
    /// The boot scene: CargaPlayerPref, ReseteadorLoco, ScreenResolution (the first "resolution", read by the menu:
    /// "Hi", the native size, unless the screen is big) and NeverSleepScreen on "Main Camera", the intro panels, the
    /// low video memory notice (PanelLowMem, fading in), the version's label, a translated label.
    /// </summary>
    static void SplashScreen()
    {
        GameObject camera = Make("Main Camera", typeof(CargaPlayerPref), typeof(ReseteadorLoco), typeof(ScreenResolution), typeof(NeverSleepScreen));
        camera.tag = "MainCamera";
        camera.GetComponent<CargaPlayerPref>().version = "1.0";
        camera.GetComponent<CargaPlayerPref>().isServer = Server;
        camera.GetComponent<ScreenResolution>().resolution = "Hi";
        Make("Version", typeof(UILabel));
        var control = Make("SplashScreenControl", typeof(SplashScreenControl)).GetComponent<SplashScreenControl>();
        control.panelIXVARO = Make("PanelIXVARO", typeof(UIPanel)).GetComponent<UIPanel>();
        control.panelPulsar = Make("PanelPulsar", typeof(UIPanel), typeof(TweenScale)).GetComponent<UIPanel>();
        GameObject lowMem = Make("PanelLowMem", typeof(UIPanel), typeof(TweenAlpha));
        lowMem.GetComponent<UIPanel>().alpha = lowMem.GetComponent<TweenAlpha>().from = 0;
        var label = Make("LabelPulsar", typeof(UILabel), typeof(LabelTraductorSplash)).GetComponent<LabelTraductorSplash>();
        label.spanish = new[] { "Pulsa" };
        label.english = new[] { "Press" };
        label.portugues = new[] { "Toque" };
        label.german = new[] { "Tippen" };
        label.turkish = new[] { "Dokun" };
        label.french = new[] { "Appuyez" };
        label.italian = new[] { "Tocca" };
        label.polish = new[] { "Dotknij" };
    }
}
