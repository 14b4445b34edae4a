/* Stand-in for Windows' user32.dll (a platform that is not rebuilt): the keyboard state and the cursor
   position that the game's InputWindowsHook and WindowsInputPlugin ask for, answered by the engine
   stand-in's Input (Platform/User32.cs hands the answers in). Built by UnityEngine.csproj. */
typedef int (*key_state_fn)(int virtualKey);
typedef void (*cursor_fn)(int *point);

static key_state_fn s_KeyState;
static cursor_fn s_Cursor;

void SetUser32Source(key_state_fn keyState, cursor_fn cursor)
{
    s_KeyState = keyState;
    s_Cursor = cursor;
}

int GetKeyState(int virtualKey)
{
    return s_KeyState ? s_KeyState(virtualKey) : 0;
}

int GetCursorPos(int *point)
{
    if (s_Cursor) s_Cursor(point);
    else point[0] = point[1] = 0;
    return 1;
}
