// Stand-in for the Unity engine's Input and KeyCode (state set by the host); a plain stand-in, not the engine itself.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static bool mouseDown;

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKey(KeyCode key) => key == KeyCode.Mouse0 ? mouseDown : held.Contains(key);
        /// <summary>
        /// Only the left button is tracked, so buttons 1 and 2 always give false here, whereas
        /// Unity reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseDown;

        // STAND-IN: the host sets the input state.
        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (!isHeld) held.Remove(key);
            else held.Add(key);
        }
        public static void SetMouse(Vector3 screenPos, bool isDown)
        {
            mousePosition = screenPos;
            mouseDown = isDown;
        }

        internal static void Reset() { held.Clear(); mouseDown = false; mousePosition = Vector3.zero; }
    }
}
