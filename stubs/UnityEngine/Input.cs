// Plain stand-in for Unity's Input (UnityEngine): the keys, mouse buttons and mouse position the host sets for this frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        private static readonly bool[,] mouseButtons = new bool[3, 3];

        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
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
            get { return keysDown.Count > 0 || mouseButtons[0, 0] || mouseButtons[1, 0] || mouseButtons[2, 0]; }
        }

        // Host side: what the key did this frame (went down, is held, went up).
        public static void SetKey(KeyCode key, bool down, bool held, bool up)
        {
            Set(keysDown, key, down);
            Set(keysHeld, key, held);
            Set(keysUp, key, up);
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
            keysDown.Clear();
            keysHeld.Clear();
            keysUp.Clear();
            System.Array.Clear(mouseButtons);
        }

        private static void Set(HashSet<KeyCode> keys, KeyCode key, bool value)
        {
            if (value)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }
    }
}
