// Stand-in for UnityEngine.Debug: log lines to the host's output.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { EngineLoop.Out.WriteLine(message); }
        public static void LogError(object message) { EngineLoop.Out.WriteLine("Error: " + message); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
