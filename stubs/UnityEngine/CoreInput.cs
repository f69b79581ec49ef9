// Stand-in for UnityEngine: Input, read from the keys and mouse motion the host sets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
        static readonly Dictionary<string, KeyCode[]> axes = new Dictionary<string, KeyCode[]>();     // positive, negative
        static readonly Dictionary<string, KeyCode[]> buttons = new Dictionary<string, KeyCode[]>();
        static float mouseX, mouseY;

        // ---- host side ----
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }

        public static void AddMouseDelta(float dx, float dy) { mouseX += dx; mouseY += dy; }

        public static void DefineAxis(string name, KeyCode positive, KeyCode negative) => axes[name] = new[] { positive, negative };

        public static void DefineButton(string name, params KeyCode[] keys) => buttons[name] = keys;

        public static Vector2 mouseDelta => new Vector2(mouseX, mouseY);

        internal static void EndFrame() { down.Clear(); up.Clear(); mouseX = 0f; mouseY = 0f; }

        internal static void Reset() { held.Clear(); axes.Clear(); buttons.Clear(); EndFrame(); }

        // ---- Unity side ----
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        static KeyCode[] ButtonKeys(string name)
        {
            if (buttons.TryGetValue(name, out KeyCode[] keys)) return keys;
            if (axes.TryGetValue(name, out keys)) return keys;
            throw new ArgumentException("Input Button " + name + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
        }

        public static bool GetButton(string buttonName) => Array.Exists(ButtonKeys(buttonName), held.Contains);
        public static bool GetButtonDown(string buttonName) => Array.Exists(ButtonKeys(buttonName), down.Contains);

        public static float GetAxisRaw(string axisName)
        {
            if (axes.TryGetValue(axisName, out KeyCode[] k))
                return (held.Contains(k[0]) ? 1f : 0f) - (held.Contains(k[1]) ? 1f : 0f);
            if (axisName == "Mouse X") return mouseX;
            if (axisName == "Mouse Y") return mouseY;
            if (buttons.TryGetValue(axisName, out KeyCode[] b)) return Array.Exists(b, held.Contains) ? 1f : 0f;
            throw new ArgumentException("Input Axis " + axisName + " is not setup.\n To change the input settings use: Edit -> Settings -> Input");
        }

        /// <summary>
        /// No smoothing: the same as GetAxisRaw, unlike Unity, whose GetAxis eases key axes toward
        /// their target.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);
    }
}
