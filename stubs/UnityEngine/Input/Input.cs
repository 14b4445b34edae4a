// Stand-in for the Unity engine (a host that is not rebuilt): Input, whose keys, buttons and mouse position the host or a test sets
// through EngineHost (SetKey, SetMouseButton, SetMousePosition; no wheel, touches or typed text arrive); the Down/Up edges are
// computed once a frame at the start of EngineHost.Frame. Also Touch, TouchPhase and Cursor.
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

        public static Vector3 mousePosition { get { return s_Mouse; } }
        public static Vector2 mouseScrollDelta { get { return Vector2.zero; } }
        public static bool multiTouchEnabled { get; set; } = true;
        public static string inputString { get { return ""; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }

        public static bool GetKey(KeyCode key) { return s_Now.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Now.Contains(key) && !s_Prev.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !s_Now.Contains(key) && s_Prev.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        /// <summary>Takes the host's state as this frame's and computes the edges against the last frame.</summary>
        internal static void BeginFrame()
        {
            lock (s_Lock)
            {
                s_Prev = s_Now;
                s_Now = new HashSet<KeyCode>(s_Held);
                s_Mouse = s_MouseHeld;
            }
        }
        internal static void Reset()
        {
            lock (s_Lock)
            {
                s_Held.Clear(); s_Now.Clear(); s_Prev.Clear();
                s_MouseHeld = s_Mouse = Vector3.zero;
            }
        }
        internal static void SetKey(KeyCode key, bool down) { lock (s_Lock) { if (down) s_Held.Add(key); else s_Held.Remove(key); } }
        internal static void SetMouse(Vector3 p) { lock (s_Lock) s_MouseHeld = p; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        /// <summary>The last SetCursor arguments, for the host to inspect.</summary>
        public static Texture2D texture { get; private set; }
        public static Vector2 hotspot { get; private set; }
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            Cursor.texture = texture; Cursor.hotspot = hotspot;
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
    }
}
