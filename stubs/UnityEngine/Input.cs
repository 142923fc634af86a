// Plain stand-in for Unity's Input (UnityEngine): the keys, mouse buttons and mouse position the host sets for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        // Per key, as per mouse button: went down, is held, went up.
        private static readonly Dictionary<KeyCode, bool[]> keys = new Dictionary<KeyCode, bool[]>();
        private static readonly bool[,] mouseButtons = new bool[3, 3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return Key(key, 0);
        }

        public static bool GetKey(KeyCode key)
        {
            return Key(key, 1);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return mouseButtons[button, 0];
        }

        public static bool GetMouseButton(int button)
        {
            return mouseButtons[button, 1];
        }

        public static bool GetMouseButtonUp(int button)
        {
            return mouseButtons[button, 2];
        }

        public static bool anyKeyDown
        {
            get
            {
                foreach (bool[] states in keys.Values)
                {
                    if (states[0])
                    {
                        return true;
                    }
                }
                return mouseButtons[0, 0] || mouseButtons[1, 0] || mouseButtons[2, 0];
            }
        }

        // Host side: what the key did this frame (went down, is held, went up).
        public static void SetKey(KeyCode key, bool down, bool held, bool up)
        {
            keys[key] = new bool[] { down, held, up };
        }

        public static void SetMouseButton(int button, bool down, bool held, bool up)
        {
            mouseButtons[button, 0] = down;
            mouseButtons[button, 1] = held;
            mouseButtons[button, 2] = up;
        }

        // Host side: forgets this frame's keys and buttons (the mouse position stays); Host.Frame calls it at its end.
        public static void ClearFrame()
        {
            keys.Clear();
            System.Array.Clear(mouseButtons);
        }

        private static bool Key(KeyCode key, int state)
        {
            bool[] states;
            return keys.TryGetValue(key, out states) && states[state];
        }
    }
}
