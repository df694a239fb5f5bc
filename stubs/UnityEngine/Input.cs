// Stand-in for the Unity engine (not Unity's code): input that the host sets each frame. A
// virtual button is down while the key that the game's input settings put it on is down.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, Space, Return, Escape, LeftShift, E, F, G, M, P, R, T, V }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static Dictionary<string, float> axes = new Dictionary<string, float>();

        // The game's input settings: button name to key.
        public static Dictionary<string, KeyCode> buttons = new Dictionary<string, KeyCode>();

        public static void SetKey(KeyCode key, bool down)
        {
            if (down) held.Add(key);
            else held.Remove(key);
        }
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        internal static void EndFrame() => before = new HashSet<KeyCode>(held);
        internal static void Clear()
        {
            held.Clear();
            before.Clear();
            axes.Clear();
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetButton(string buttonName) => buttons.TryGetValue(buttonName, out KeyCode k) && GetKey(k);
        public static bool GetButtonDown(string buttonName) => buttons.TryGetValue(buttonName, out KeyCode k) && GetKeyDown(k);
        public static bool GetButtonUp(string buttonName) => buttons.TryGetValue(buttonName, out KeyCode k) && GetKeyUp(k);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }
}
