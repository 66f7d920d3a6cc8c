// Stand-in for UnityEngine.Input: the keyboard and mouse state the host sets, with Unity's per-frame edges.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        internal static readonly HashSet<string> taps = new HashSet<string>();
        internal static readonly List<Action> pending = new List<Action>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Vector3 mouse;

        // A host change takes effect at the start of the next frame; a tap is let go after that frame.
        internal static void BeginFrame()
        {
            down.Clear();
            up.Clear();
            pending.ForEach(a => a());
            pending.Clear();
        }

        internal static void EndFrame()
        {
            foreach (string k in taps)
            {
                string key = k;
                pending.Add(() => Release(key));
            }
            taps.Clear();
        }

        internal static void Press(string key)
        {
            held.Add(key);
            down.Add(key);
        }

        internal static void Release(string key)
        {
            if (held.Remove(key))
            {
                up.Add(key);
            }
        }

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key.ToString());
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key.ToString());
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return up.Contains(key.ToString());
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (string k in down)
                {
                    if (Enum.IsDefined(typeof(KeyCode), k))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public static bool GetMouseButtonDown(int button)
        {
            return GetKeyDown(KeyCode.Mouse0 + button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return GetKeyUp(KeyCode.Mouse0 + button);
        }

        public static Vector3 mousePosition
        {
            get { return mouse; }
        }

        public static DeviceOrientation deviceOrientation
        {
            // Always Unknown here, whereas Unity reports the device's physical orientation on
            // handheld devices.
            get { return DeviceOrientation.Unknown; }
        }
    }
}
