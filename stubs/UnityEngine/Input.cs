// Stand-in for UnityEngine.Input and UnityEngine.KeyCode (Unity engine): the keys that the host
// or a test presses are down for one frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Menu = 319,
        JoystickButton0 = 330,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> sPressed = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> sDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> sUp = new HashSet<KeyCode>();

        // Not in Unity: the host's remote. The key is down during the next frame only.
        public static void Press(KeyCode key)
        {
            sPressed.Add(key);
        }

        internal static void BeginFrame()
        {
            sUp.Clear();
            sUp.UnionWith(sDown);
            sDown.Clear();
            sDown.UnionWith(sPressed);
            sPressed.Clear();
        }

        internal static void Reset()
        {
            sPressed.Clear();
            sDown.Clear();
            sUp.Clear();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return sDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return sDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return sUp.Contains(key);
        }
    }
}
