// Stands in for UnityEngine.Input: touches and keys are fed by the host (EngineHost).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public enum TouchType
    {
        Direct = 0,
        Indirect = 1,
        Stylus = 2
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public float pressure { get; set; }
        public float maximumPossiblePressure { get; set; }
        public TouchType type { get; set; }
        public float altitudeAngle { get; set; }
        public float azimuthAngle { get; set; }
        public float radius { get; set; }
        public float radiusVariance { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Clear = 12,
        Return = 13,
        Pause = 19,
        Escape = 27,
        Space = 32,
        Alpha0 = 48,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        Alpha4 = 52,
        Alpha5 = 53,
        Alpha6 = 54,
        Alpha7 = 55,
        Alpha8 = 56,
        Alpha9 = 57,
        A = 97,
        B = 98,
        C = 99,
        D = 100,
        E = 101,
        F = 102,
        G = 103,
        H = 104,
        I = 105,
        J = 106,
        K = 107,
        L = 108,
        M = 109,
        N = 110,
        O = 111,
        P = 112,
        Q = 113,
        R = 114,
        S = 115,
        T = 116,
        U = 117,
        V = 118,
        W = 119,
        X = 120,
        Y = 121,
        Z = 122,
        Delete = 127,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        End = 279,
        F1 = 282,
        F2 = 283,
        F3 = 284,
        F4 = 285,
        F5 = 286,
        F6 = 287,
        F7 = 288,
        F8 = 289,
        F9 = 290,
        F10 = 291,
        F11 = 292,
        F12 = 293,
        RightShift = 303,
        LeftShift = 304,
        RightControl = 305,
        LeftControl = 306,
        RightAlt = 307,
        LeftAlt = 308,
        Menu = 319,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325,
        Mouse3 = 326,
        Mouse4 = 327,
        Mouse5 = 328,
        Mouse6 = 329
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
            multiTouchEnabled = true;
            simulateMouseWithTouches = true;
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

        public static bool multiTouchEnabled { get; set; } = true;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static bool touchSupported { get { return true; } }
        public static bool mousePresent { get { return false; } }
        public static bool anyKey { get { return s_Touches.Length > 0; } }
        public static bool anyKeyDown { get { return s_KeysUp.Count > 0 || GetMouseButtonDown(0); } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static string inputString { get { return ""; } }
        public static string compositionString { get { return ""; } }
        public static int touchCount { get { return s_Touches.Length; } }

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new UnityException("Index out of bounds.");
            return s_Touches[index];
        }

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        static bool Touching { get { return s_Touches.Length > 0 && s_Touches[0].phase != TouchPhase.Ended && s_Touches[0].phase != TouchPhase.Canceled; } }

        public static bool GetMouseButton(int button) { return button == 0 && Touching; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && s_Touches.Length > 0 && s_Touches[0].phase == TouchPhase.Began; }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && s_Touches.Length > 0 && (s_Touches[0].phase == TouchPhase.Ended || s_Touches[0].phase == TouchPhase.Canceled);
        }

        public static bool GetKeyUp(KeyCode key) { return s_KeysUp.Contains(key); }

        public static bool GetKeyUp(string name) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }

        public static bool GetKeyDown(string name) { return false; }

        public static bool GetKey(KeyCode key) { return false; }

        public static bool GetKey(string name) { return false; }

        public static bool GetButton(string buttonName) { return false; }

        public static bool GetButtonDown(string buttonName) { return false; }

        public static bool GetButtonUp(string buttonName) { return false; }

        public static float GetAxis(string axisName) { return 0f; }

        public static float GetAxisRaw(string axisName) { return 0f; }

        public static void ResetInputAxes() { }
    }
}
