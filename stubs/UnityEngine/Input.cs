// Stand-in for UnityEngine.Input: a state that the start program sets each frame (axes and buttons
// by name, keys, the mouse, touches, joypad names); the Down/Up calls follow from the frame before.
// As on a phone, the first finger also stands for the mouse.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304, LeftControl = 306,
        Mouse0 = 323, Mouse1, Mouse2,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
        JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14, JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19,
        Joystick1Button0 = 350, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6, Joystick1Button7, Joystick1Button8, Joystick1Button9,
        Joystick1Button10, Joystick1Button11, Joystick1Button12, Joystick1Button13, Joystick1Button14, Joystick1Button15, Joystick1Button16, Joystick1Button17, Joystick1Button18, Joystick1Button19,
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
        public static readonly HashSet<string> Buttons = new HashSet<string>();
        public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode>();
        public static readonly bool[] MouseButtons = new bool[3];
        public static readonly List<Touch> Touches = new List<Touch>();
        public static string[] JoystickNames = new string[0];

        private static readonly HashSet<string> sButtonsBefore = new HashSet<string>();
        private static readonly HashSet<KeyCode> sKeysBefore = new HashSet<KeyCode>();
        private static readonly bool[] sMouseBefore = new bool[3];

        private static Vector3 sMousePosition;
        private static bool sTouchingBefore;

        /// <summary>As on a phone, the first finger also moves the mouse and holds its left button.</summary>
        public static Vector3 mousePosition
        {
            get { return Touches.Count > 0 ? (Vector3)Touches[0].position : sMousePosition; }
            // Unity's Input.mousePosition is read-only. Here the start program sets it, and any
            // touch overrides it.
            set { sMousePosition = value; }
        }
        private static bool mouse(int button) { return MouseButtons[button] || (button == 0 && Touches.Count > 0); }
        private static bool mouseBefore(int button) { return sMouseBefore[button] || (button == 0 && sTouchingBefore); }

        /// <summary>
        /// An axis that was never set reads 0 and is not smoothed. Unity throws for an axis that is
        /// not set up and eases keyboard axes toward their target. Unknown button names likewise
        /// give false here, where Unity throws.
        /// </summary>
        public static float GetAxis(string axisName) { return Axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetButton(string buttonName) { return Buttons.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return Buttons.Contains(buttonName) && !sButtonsBefore.Contains(buttonName); }
        public static bool GetButtonUp(string buttonName) { return !Buttons.Contains(buttonName) && sButtonsBefore.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode key) { return Keys.Contains(key) && !sKeysBefore.Contains(key); }
        public static bool GetMouseButton(int button) { return mouse(button); }
        public static bool GetMouseButtonDown(int button) { return mouse(button) && !mouseBefore(button); }
        public static bool GetMouseButtonUp(int button) { return !mouse(button) && mouseBefore(button); }
        public static int touchCount { get { return Touches.Count; } }
        public static Touch GetTouch(int index) { return Touches[index]; }
        public static string[] GetJoystickNames() { return JoystickNames; }

        public static bool anyKeyDown
        {
            get
            {
                foreach (KeyCode k in Keys) if (!sKeysBefore.Contains(k)) return true;
                foreach (string b in Buttons) if (!sButtonsBefore.Contains(b)) return true;
                for (int i = 0; i < 3; i++) if (GetMouseButtonDown(i)) return true;
                return false;
            }
        }

        internal static void endFrame()
        {
            sButtonsBefore.Clear(); sButtonsBefore.UnionWith(Buttons);
            sKeysBefore.Clear(); sKeysBefore.UnionWith(Keys);
            for (int i = 0; i < 3; i++) sMouseBefore[i] = MouseButtons[i];
            sTouchingBefore = Touches.Count > 0;
            // A finger that went down or moved this frame stands still until it moves again.
            for (int i = 0; i < Touches.Count; i++)
            {
                Touch t = Touches[i];
                // Touches that are Ended or Canceled stay in the list until the start program
                // removes them, whereas Unity drops them after their frame.
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved) { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; Touches[i] = t; }
            }
        }
    }
}
