// Stand-in for the Unity engine (a host that is not rebuilt): Input, whose state the host or a test sets through EngineHost
// (SetKey, SetMouseButton, SetMousePosition, ScrollMouse, SetTouches, TypeText); the Down/Up edges are computed once a frame
// at the start of EngineHost.Frame. Also Touch, TouchPhase and Cursor.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
    public enum TouchType { Direct = 0, Indirect = 1, Stylus = 2 }
    public enum CursorMode { Auto = 0, ForceSoftware = 1 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public float deltaTime { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
        public float radius { get; set; }
    }

    public static class Input
    {
        static readonly object s_Lock = new object();
        // What the host set (s_Held...) and what this frame reports (s_Now, with the edges against s_Prev).
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static HashSet<KeyCode> s_Now = new HashSet<KeyCode>(), s_Prev = new HashSet<KeyCode>();
        static Vector3 s_MouseHeld, s_Mouse;
        static Vector2 s_ScrollPending, s_Scroll;
        static Touch[] s_TouchesHeld = new Touch[0], s_Touches = new Touch[0];
        static string s_TextPending = "", s_Text = "";

        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static Vector2 mouseScrollDelta { get { return s_Scroll; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static string inputString { get { return s_Text; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= s_Touches.Length) throw new ArgumentException("Index out of bounds.");
            return s_Touches[index];
        }

        public static bool GetKey(KeyCode key) { return s_Now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Now.Contains(key) && !s_Prev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Now.Contains(key) && s_Prev.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyFromName(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyFromName(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyFromName(name)); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        static KeyCode KeyFromName(string name)
        {
            string n = name.Replace(" ", "");
            if (n.Length == 1 && char.IsLetter(n[0])) return KeyCode.A + (char.ToLowerInvariant(n[0]) - 'a');
            if (n.Length == 1 && char.IsDigit(n[0])) return KeyCode.Alpha0 + (n[0] - '0');
            if (Enum.TryParse(n, true, out KeyCode k)) return k;
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        /// <summary>Takes the host's state as this frame's and computes the edges against the last frame.</summary>
        internal static void BeginFrame()
        {
            lock (s_Lock)
            {
                s_Prev = s_Now;
                s_Now = new HashSet<KeyCode>(s_Held);
                s_Mouse = s_MouseHeld;
                s_Scroll = s_ScrollPending; s_ScrollPending = Vector2.zero;
                s_Text = s_TextPending; s_TextPending = "";
                s_Touches = (Touch[])s_TouchesHeld.Clone();
            }
        }
        internal static void Reset()
        {
            lock (s_Lock)
            {
                s_Held.Clear(); s_Now.Clear(); s_Prev.Clear();
                s_MouseHeld = s_Mouse = Vector3.zero; s_ScrollPending = s_Scroll = Vector2.zero;
                s_TouchesHeld = s_Touches = new Touch[0]; s_TextPending = s_Text = "";
            }
        }
        internal static void SetKey(KeyCode key, bool down) { lock (s_Lock) { if (down) s_Held.Add(key); else s_Held.Remove(key); } }
        internal static void SetMouse(Vector3 p) { lock (s_Lock) s_MouseHeld = p; }
        internal static void Scroll(Vector2 d) { lock (s_Lock) s_ScrollPending += d; }
        internal static void SetTouches(Touch[] t) { lock (s_Lock) s_TouchesHeld = t == null ? new Touch[0] : (Touch[])t.Clone(); }
        internal static void Type(string text) { lock (s_Lock) s_TextPending += text; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        /// <summary>The last SetCursor arguments, for the host to inspect.</summary>
        public static Texture2D texture { get; private set; }
        public static Vector2 hotspot { get; private set; }
        public static CursorMode cursorMode { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture; Cursor.hotspot = hotspot; Cursor.cursorMode = cursorMode;
        }
    }

    public static partial class EngineHost
    {
        /// <summary>Holds a key down (or lets it go); GetKeyDown/GetKeyUp report the change on the next frame.</summary>
        public static void SetKey(KeyCode key, bool down) { Input.SetKey(key, down); }
        /// <summary>Holds mouse button 0 (left), 1 (right) or 2 (middle) down or lets it go, from the next frame on.</summary>
        public static void SetMouseButton(int button, bool down) { Input.SetKey(KeyCode.Mouse0 + button, down); }
        /// <summary>Moves the mouse (pixels from the bottom left), from the next frame on.</summary>
        public static void SetMousePosition(Vector3 position) { Input.SetMouse(position); }
        /// <summary>Turns the wheel: mouseScrollDelta reports it for the next frame only.</summary>
        public static void ScrollMouse(Vector2 delta) { Input.Scroll(delta); }
        /// <summary>The touches (with the phases the host gives) reported from the next frame on; none to lift every finger.</summary>
        public static void SetTouches(params Touch[] touches) { Input.SetTouches(touches); }
        /// <summary>Text typed: Input.inputString reports it for the next frame only.</summary>
        public static void TypeText(string text) { Input.Type(text); }
    }
}
