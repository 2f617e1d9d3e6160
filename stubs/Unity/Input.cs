// Stand-in for UnityEngine.Input: the mouse (touch) and keys, set by the player before each frame
// through Host.Mouse and Host.Key.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Vector3 s_nextPosition;
        static bool s_nextHeld, s_held, s_down, s_up;
        static readonly HashSet<KeyCode> s_nextKeys = new HashSet<KeyCode>(), s_keys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is tracked, so these three always give false for any other button, whereas
        /// Unity also reports the right (1) and middle (2) buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
        public static bool GetMouseButton(int button) { return button == 0 && s_held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
        // true while a key or mouse button is held
        public static bool anyKey { get { return s_held || s_keys.Count > 0; } }

        internal static void Set(Vector3 position, bool held) { s_nextPosition = position; s_nextHeld = held; }
        internal static void Press(KeyCode key) { s_nextKeys.Add(key); }

        internal static void BeginFrame()
        {
            mousePosition = s_nextPosition;
            s_down = s_nextHeld && !s_held;
            s_up = !s_nextHeld && s_held;
            s_held = s_nextHeld;
            s_keys.Clear();
            s_keys.UnionWith(s_nextKeys);
            s_nextKeys.Clear();
        }
        internal static void EndFrame() { s_keys.Clear(); }
    }

    public enum KeyCode { Escape = 27 }
}
