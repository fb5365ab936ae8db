// Stand-in for UnityEngine.Screen, SystemInfo and QualitySettings: the device's facts, which the host may set.
namespace UnityEngine
{
    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static float dpi = 320f;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static bool fullScreen = true;
        /// <summary>The device's own size, which each start of the game begins with; the host or a test sets it.</summary>
        public static int nativeWidth = 1280, nativeHeight = 720;

        internal static void Reset()
        {
            width = nativeWidth;
            height = nativeHeight;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        public static Resolution currentResolution { get { return new Resolution { width = width, height = height, refreshRate = 60 }; } }

        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }

        public static void SetResolution(int w, int h, bool full)
        {
            width = w;
            height = h;
            fullScreen = full;
        }

        public static void SetResolution(int w, int h, bool full, int refreshRate) { SetResolution(w, h, full); }
    }

    public static class SystemInfo
    {
        public static int graphicsMemorySize = 512;
        public static int systemMemorySize = 2048;
        public static bool supportsGyroscope = false;
        public static bool supportsAccelerometer = true;
        public static string deviceModel = "Stand-in device";
        public static string deviceUniqueIdentifier = "stand-in-device";
        public static string operatingSystem = "Android OS";
        public static int processorCount = 4;
    }

    public static class QualitySettings
    {
        static int level = 3;
        public static string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static float shadowDistance = 40f;
        public static int vSyncCount;
        public static int antiAliasing;
        public static int pixelLightCount = 2;
        public static int masterTextureLimit;

        public static int GetQualityLevel() { return level; }

        public static void SetQualityLevel(int index) { level = index; }

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }
}
