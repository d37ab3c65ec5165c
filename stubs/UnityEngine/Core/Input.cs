// Stand-in for Unity's Input: keys, mouse buttons, mouse position, axes and scroll, as the host set them for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressedNext = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> releasedNext = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mousePositionValue;
        internal static Vector2 scroll;
        static Vector2 scrollThisFrame;
        static Vector3 lastMouse;

        public static Vector3 mousePosition { get { return mousePositionValue; } }
        public static Vector2 mouseScrollDelta { get { return scrollThisFrame; } }
        public static bool anyKey { get { return held.Count > 0; } }
        public static bool anyKeyDown { get { return down.Count > 0; } }
        /// <summary>
        /// Touch is never reported here: touchCount stays 0 and touches is empty, whereas Unity
        /// reports real touches on devices that have them.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool touchSupported { get { return false; } }
        public static bool mousePresent { get { return true; } }
        public static bool multiTouchEnabled { get; set; }
        public static Touch[] touches { get { return new Touch[0]; } }

        public static Touch GetTouch(int index)
        {
            throw new System.ArgumentException("Index out of bounds.");
        }

        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
        public static bool GetMouseButton(int button) { return held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return up.Contains(KeyCode.Mouse0 + button); }

        public static float GetAxis(string axisName)
        {
            if (axes.TryGetValue(axisName, out float value))
                return value;
            if (axisName == "Mouse X")
                return (mousePositionValue.x - lastMouse.x) * 0.1f;
            if (axisName == "Mouse Y")
                return (mousePositionValue.y - lastMouse.y) * 0.1f;
            if (axisName == "Mouse ScrollWheel")
                return scrollThisFrame.y * 0.1f;
            // An axis that was neither set by the host nor one of the three mouse names gives 0 in
            // this stub, while Unity throws an ArgumentException for an axis that is not set up.
            return 0f;
        }

        public static float GetAxisRaw(string axisName)
        {
            // Gives the same value as GetAxis, whereas Unity's GetAxisRaw skips the smoothing that
            // GetAxis applies to keyboard and joystick axes.
            return GetAxis(axisName);
        }

        internal static void Press(KeyCode key) { pressedNext.Add(key); }
        internal static void Release(KeyCode key) { releasedNext.Add(key); }

        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            foreach (KeyCode k in pressedNext)
                if (held.Add(k))
                    down.Add(k);
            foreach (KeyCode k in releasedNext)
                if (held.Remove(k) || down.Contains(k))
                    up.Add(k);
            pressedNext.Clear();
            releasedNext.Clear();
            scrollThisFrame = scroll;
            scroll = Vector2.zero;
        }

        internal static void EndFrame()
        {
            lastMouse = mousePositionValue;
        }

        internal static void Reset()
        {
            held.Clear();
            pressedNext.Clear();
            releasedNext.Clear();
            down.Clear();
            up.Clear();
            axes.Clear();
            mousePositionValue = Vector3.zero;
            lastMouse = Vector3.zero;
            scroll = Vector2.zero;
            scrollThisFrame = Vector2.zero;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
}
