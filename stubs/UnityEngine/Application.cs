// Stand-in for UnityEngine.Application: scene loads through the host's builders, the data folder, the platform facts (the language read at each start from the machine's LANG), OpenURL.
using System;
using System.Globalization;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17,
        WP8Player = 20, BlackBerryPlayer = 22, MetroPlayerX86 = 18
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = "";
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>The platform the game sees, and the machine's language, read at each start.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static int targetFrameRate = -1;
        public static bool quitRequested;

        /// <summary>The machine's language: LANG's language code by its English name ("es_ES.UTF-8" is Spanish); C, POSIX or none is English.</summary>
        internal static SystemLanguage MachineLanguage()
        {
            string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('_', '.', '@')[0];
            if (code == "" || code == "C" || code == "POSIX") return SystemLanguage.English;
            return Enum.TryParse(new CultureInfo(code).EnglishName.Split(' ')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
        }

        public static void LoadLevel(string name) { EngineLoop.RequestLevel(name); }

        public static void LoadLevel(int index) { EngineLoop.RequestLevel(EngineLoop.LevelName(index) ?? index.ToString()); }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }
}
