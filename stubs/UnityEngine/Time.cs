// Stand-in for UnityEngine.Time: simulated game time, a fixed frame length, timeScale.
namespace UnityEngine
{
    public static class Time
    {
        /// <summary>The stand-in's frame length in unscaled seconds.</summary>
        public const float frameDuration = 0.02f;
        public static float time { get; private set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = 0;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }

        /// <summary>
        /// Every frame lasts exactly frameDuration here, while Unity measures the real time each
        /// frame took.
        /// </summary>
        internal static void BeginFrame()
        {
            frameCount++;
            unscaledDeltaTime = frameDuration;
            realtimeSinceStartup += frameDuration;
            deltaTime = frameDuration * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }
    }
}
