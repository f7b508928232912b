// Stands in for UnityEngine.Input: touches and keys are fed by the host (EngineHost).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only three phases are defined here; Unity's TouchPhase also has Stationary (2) and Canceled
    /// (4).
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Ended = 3,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        static Touch[] s_Touches = new Touch[0];
        static Touch[] s_PendingTouches = new Touch[0];
        static HashSet<KeyCode> s_KeysUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_PendingKeysUp = new HashSet<KeyCode>();
        static Vector3 s_MousePosition;

        internal static void Reset()
        {
            s_Touches = new Touch[0];
            s_PendingTouches = new Touch[0];
            s_KeysUp = new HashSet<KeyCode>();
            s_PendingKeysUp = new HashSet<KeyCode>();
            s_MousePosition = Vector3.zero;
        }

        internal static void SetTouches(Touch[] touches) { s_PendingTouches = touches ?? new Touch[0]; }

        internal static void PressKeyUp(KeyCode key) { s_PendingKeysUp.Add(key); }

        internal static void BeginFrame()
        {
            s_Touches = s_PendingTouches;
            s_KeysUp = s_PendingKeysUp;
            s_PendingKeysUp = new HashSet<KeyCode>();
            if (s_Touches.Length > 0) s_MousePosition = new Vector3(s_Touches[0].position.x, s_Touches[0].position.y, 0f);
        }

        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new UnityException("Index out of bounds.");
            return s_Touches[index];
        }

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }
    }
}
