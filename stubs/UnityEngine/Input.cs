// Stand-in for UnityEngine.Input, Touch, TouchPhase and Gyroscope: what the device reports, as fields the host's typed commands set (touches with their moves, tilt, pad axes; the mouse, gyro and keyboard text stay idle); cleared at each engine reset.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        /// <summary>The move since the last frame.</summary>
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        /// <summary>The fingers on the screen this frame.</summary>
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        /// <summary>Held mouse buttons: 0 left, 1 right, 2 middle.</summary>
        public static bool[] mouseButtons = new bool[3];
        /// <summary>The device's tilt, in g.</summary>
        public static Vector3 acceleration;
        public static Gyroscope gyro = new Gyroscope();
        /// <summary>The characters typed this frame.</summary>
        public static string inputString = "";
        /// <summary>The value of each named axis; an axis not set reads 0.</summary>
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        static Input() { EngineLoop.OnReset += Clear; }

        static void Clear()
        {
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            mouseButtons = new bool[3];
            acceleration = Vector3.zero;
            gyro = new Gyroscope();
            inputString = "";
            axes.Clear();
        }

        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        public static bool GetMouseButton(int button) { return button >= 0 && button < mouseButtons.Length && mouseButtons[button]; }

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
    }
}
