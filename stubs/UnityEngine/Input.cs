// Stand-in for Unity's UnityEngine.Input (not the real engine): state fed by the host (mouse, keys, touches,
// gyroscope); "down" and "up" flags last for one frame.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32,
        A = 97, D = 100, O = 111, S = 115, X = 120,
        Mouse0 = 323,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int fingerId { get; set; }
    }

    public class Gyroscope
    {
        public bool enabled { get; set; }
        public float updateInterval { get; set; }
        public Quaternion attitude { get; set; } = Quaternion.identity;
    }

    public static class Input
    {
        static bool s_Held, s_Down, s_Up;
        static readonly HashSet<KeyCode> s_KeysDown = new HashSet<KeyCode>();
        static Touch[] s_Touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }
        public static Gyroscope gyro { get; private set; } = new Gyroscope();

        /// <summary>
        /// Only the left button (0) is modelled, so asking for button 1 or 2 is always false here;
        /// Unity reports those buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && s_Held;
        public static bool GetMouseButtonDown(int button) => button == 0 && s_Down;
        public static bool GetMouseButtonUp(int button) => button == 0 && s_Up;
        public static bool GetKeyDown(KeyCode key) => s_KeysDown.Contains(key) || (key == KeyCode.Mouse0 && s_Down);
        public static bool GetKeyDown(string name) =>
            Enum.TryParse(name, true, out KeyCode key) ? GetKeyDown(key) : throw new ArgumentException("Input Key named: " + name + " is unknown");

        public static int touchCount => s_Touches.Length;
        public static Touch GetTouch(int index) => s_Touches[index];
        public static Touch[] touches => (Touch[])s_Touches.Clone();

        // ---- host side ----
        public static void PressMouse() { s_Held = true; s_Down = true; }
        public static void ReleaseMouse() { s_Held = false; s_Up = true; }
        public static void PressKey(KeyCode key) => s_KeysDown.Add(key);
        public static void SetTouches(params Touch[] touches) => s_Touches = touches == null ? new Touch[0] : (Touch[])touches.Clone();

        internal static void EndFrame()
        {
            s_Down = false;
            s_Up = false;
            s_KeysDown.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_Held = false;
            s_Touches = new Touch[0];
            mousePosition = Vector3.zero;
            gyro = new Gyroscope();
        }
    }
}
