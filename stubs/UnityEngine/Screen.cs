// Stand-in for UnityEngine.Screen, SystemInfo and QualitySettings: the device's facts, the screen size and video memory read at each start from the machine's settings SCREEN_WIDTH, SCREEN_HEIGHT and VIDEO_MEMORY (1280x720 and 512 MB without them).
using System;

namespace UnityEngine
{
    public static class SleepTimeout
    {
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        /// <summary>Each start of the game begins at the device's own size, with its video memory.</summary>
        internal static void Reset()
        {
            width = Setting("SCREEN_WIDTH", 1280);
            height = Setting("SCREEN_HEIGHT", 720);
            SystemInfo.graphicsMemorySize = Setting("VIDEO_MEMORY", 512);
            QualitySettings.SetQualityLevel(3);
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        static int Setting(string name, int unset) { return int.TryParse(Environment.GetEnvironmentVariable(name), out int v) ? v : unset; }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
        }
    }

    public static class SystemInfo
    {
        public static int graphicsMemorySize = 512;
        public static int systemMemorySize = 2048;
        public static bool supportsGyroscope = false;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { level = index; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
