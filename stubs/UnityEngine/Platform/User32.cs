// Stand-in for Windows' user32.dll (a platform that is not rebuilt): hands the Input stand-in's keys and
// mouse to the native user32.dll built from user32.c, so GetKeyState and GetCursorPos answer from them.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    static unsafe class User32
    {
        [DllImport("user32.dll")]
        static extern void SetUser32Source(delegate* unmanaged<int, int> keyState, delegate* unmanaged<int*, void> cursor);

        [ModuleInitializer]
        internal static void Install()
        {
            try { SetUser32Source(&KeyState, &CursorPos); }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }

        /// <summary>Windows' GetKeyState: bit 0x8000 set while the key of that virtual-key code is held.</summary>
        [UnmanagedCallersOnly]
        static int KeyState(int virtualKey) { return Input.GetKey(FromVirtualKey(virtualKey)) ? 0x8000 : 0; }

        /// <summary>Windows' GetCursorPos: screen pixels from the top left.</summary>
        [UnmanagedCallersOnly]
        static void CursorPos(int* point)
        {
            Vector3 p = Input.mousePosition;
            point[0] = (int)p.x;
            point[1] = Screen.height - 1 - (int)p.y;
        }

        static KeyCode FromVirtualKey(int vk)
        {
            if (vk >= 0x41 && vk <= 0x5A) return KeyCode.A + (vk - 0x41);
            if (vk >= 0x70 && vk <= 0x7B) return KeyCode.F1 + (vk - 0x70);
            switch (vk)
            {
                case 0x21: return KeyCode.PageUp;
                case 0x22: return KeyCode.PageDown;
                case 0x23: return KeyCode.End;
                case 0x24: return KeyCode.Home;
                case 0x25: return KeyCode.LeftArrow;
                case 0x26: return KeyCode.UpArrow;
                case 0x27: return KeyCode.RightArrow;
                case 0x28: return KeyCode.DownArrow;
                case 0x2D: return KeyCode.Insert;
                case 0x2E: return KeyCode.Delete;
                case 0xA0: return KeyCode.LeftShift;
                case 0xA2: return KeyCode.LeftControl;
                default: return (KeyCode)vk;
            }
        }
    }
}
