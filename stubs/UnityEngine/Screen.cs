// Stand-in for UnityEngine.Screen, SystemInfo and QualitySettings: the device's facts, which the host may set.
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
        /// <summary>The device's own size, which each start of the game begins with; the host or a test sets it.</summary>
        public static int nativeWidth = 1280, nativeHeight = 720;

        internal static void Reset()
        {
            width = nativeWidth;
            height = nativeHeight;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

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
