// Stand-in for the Unity 4 Input: one finger (mouse button 0) and key presses, set by the host frame by frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static bool pendingDown, down, wasDown;
        internal static Vector2 pendingPos;
        internal static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        public static bool multiTouchEnabled { get; set; }
        // As in Unity: the down frame also reports held; the up frame does not.
        public static bool GetMouseButtonDown(int button) { return button == 0 && down && !wasDown; }
        public static bool GetMouseButton(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !down && wasDown; }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        internal static void BeginFrame()
        {
            wasDown = down;
            down = pendingDown;
            mousePosition = pendingPos;
            keysUp = pendingKeys;
            pendingKeys = new HashSet<KeyCode>();
        }
        internal static void Reset()
        {
            pendingDown = down = wasDown = false;
            pendingPos = Vector2.zero;
            mousePosition = Vector3.zero;
            pendingKeys.Clear(); keysUp.Clear();
            multiTouchEnabled = true;
        }
    }
}
