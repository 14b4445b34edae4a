/*
 * Input plugin for Windows that answers key queries through an InputWindowsHook and measures mouse
 * movement from the Win32 cursor position. LateUpdate must run every frame so the hook's key
 * snapshots advance.
 */
using UnityEngine;
using System.Runtime.InteropServices;


class WindowsInputPlugin:InputSystem.InputPlugin
{
    public struct stPoint
    {
        public int ix;
        public int iy;
    };

    protected Vector3 m_vLastMousePosition;
    protected Vector3 m_vLastCursorPostion = Vector3.zero;

    protected InputWindowsHook m_hook;
    
    protected float m_fMouseWheelDelta;

    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    static extern bool GetCursorPos(ref stPoint lpPoint);

    public WindowsInputPlugin() 
	{
        m_vLastMousePosition = Input.mousePosition;
        m_vLastCursorPostion = Input.mousePosition;

        m_hook = new InputWindowsHook();
        m_hook.InstallHook();
	}

    public void SetMouseWheelDelta(float delta)
    {
        m_fMouseWheelDelta = delta;
    }

    public float GetMouseWheelDelta()
    {
        // Read-and-clear: a delta set once is returned by the next call only, and later calls
        // return 0.
        float t = m_fMouseWheelDelta;
        m_fMouseWheelDelta = 0;
        return t;
    }

    public void LateUpdate()
    {
        m_hook.HookFrameUpdate();
    }

    public bool GetKey(int iKeyCode)
    {
        return m_hook.HookGetKey(iKeyCode);
    }

    public bool GetKeyUp(int iKeyCode)
    {
        return m_hook.HookGetKeyUp(iKeyCode);
    }

    public bool GetKeyDown(int iKeyCode)
    {
        return m_hook.HookGetKeyDown(iKeyCode);
    }

    public Vector3 GetMouseMoveDelta()
    {
        stPoint p = new stPoint();
        GetCursorPos(ref p);

        // Windows screen y grows downward, so subtracting the new y from the old makes upward
        // motion positive: moving from (100,300) to (110,280) gives (10,20,0).
        Vector3 mouseDeltaMove = new Vector3(p.ix - m_vLastCursorPostion.x, m_vLastCursorPostion.y - p.iy, 0);
        m_vLastCursorPostion = new Vector3(p.ix,p.iy,0);
        m_vLastMousePosition = Input.mousePosition;
        return mouseDeltaMove;
        
    }

    public void Destory()
    {
    }
}
