/*
 * Tracks keyboard state on Windows by polling the user32 GetKeyState function and mapping Unity
 * KeyCode values to Windows virtual-key codes. InstallHook must run first to clear both state
 * arrays and build the mapping; until then every entry maps to 0. HookFrameUpdate is then called
 * once per frame to move the current snapshot into the previous one. HookGetKeyDown and
 * HookGetKeyUp compare those two snapshots, while HookGetKey reads the live state.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class InputWindowsHook
{
    /// <summary>
    /// Size of all three arrays; KeyCode values below 0 or at or above this size are rejected by
    /// the query methods.
    /// </summary>
    const int KEY_MAX_LENGTH = 512;

    [DllImport("user32.dll")]
    public static extern int GetKeyState(int nVirtKey);
    int[] m_PreKeyState = new int[KEY_MAX_LENGTH];   //上一帧键盘状态,通过 KeyCode 索引
    int[] m_NowKeyState = new int[KEY_MAX_LENGTH];   //当前帧键盘状态
    int[] m_UnityKeyCodeToVirtyKey = new int[KEY_MAX_LENGTH];        //Unity KeyCode  索引到 虚拟按键

    private void UnityKeyCodeMappedVirtyKey()
    {
        // Identity by default, so any code whose Unity and Windows values already agree needs no
        // explicit entry below.
        for(int i=0;i<KEY_MAX_LENGTH;++i)
        {
            m_UnityKeyCodeToVirtyKey[i] = i;
        }
        
        // Unity uses lowercase character values for letters, so KeyCode.A (97) maps to 65 and
        // KeyCode.Z (122) maps to 90.
        for(int i = (int)KeyCode.A;i<= (int)KeyCode.Z;i++)
        {
            m_UnityKeyCodeToVirtyKey[i] = 65 + (i - (int)KeyCode.A);
        }

        m_UnityKeyCodeToVirtyKey[(int)KeyCode.Insert] = 0x2d;   //插入键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.Delete] = 0x2e;    //删除键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.Home] = 0x24;     //home , 
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.End] = 0x23;     //end ,
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.PageUp] = 0x21;    //向上翻页
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.PageDown] = 0x22;  //向下翻页
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.UpArrow] = 0x26;   //向上箭头
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.DownArrow] = 0x28;   //向下箭头
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.RightArrow] = 0x27;   //向右箭头
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.LeftArrow] = 0x25;   //向左箭头

        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F1] = 0x70;     //F1按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F2] = 0x71;     //F2按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F3] = 0x72;     //F3按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F4] = 0x73;     //F4按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F5] = 0x74;     //F5按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F6] = 0x75;     //F6按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F7] = 0x76;     //F7按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F8] = 0x77;     //F8按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F9] = 0x78;     //F9按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F10] = 0x79;     //F10按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F11] = 0x7a;     //F11按键
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.F12] = 0x7b;     //F12按键

        m_UnityKeyCodeToVirtyKey[(int)KeyCode.LeftShift] = 0xA0;     
        m_UnityKeyCodeToVirtyKey[(int)KeyCode.LeftControl] = 0xA2;
    }

    public void InstallHook()
    {
        for (int i = 0; i < KEY_MAX_LENGTH; i++)
        {
            m_PreKeyState[i] = m_NowKeyState[i] = 0;
        }

        UnityKeyCodeMappedVirtyKey();
    }

    public bool HookGetKeyDown(int iKeyCode)
    {
        if(iKeyCode<0||iKeyCode>= KEY_MAX_LENGTH)
        {
            return false;
        }

        int iVirtyKey  = m_UnityKeyCodeToVirtyKey[iKeyCode];

        // Bit 0x8000 of a GetKeyState result is set while the key is held; a press is reported
        // only in the frame where the current snapshot has the bit and the previous one does not.
        if(iVirtyKey>=0 && iVirtyKey < 255)
        {
            if ((m_NowKeyState[iVirtyKey] & 0x8000)>0 && ( m_PreKeyState[iVirtyKey] & 0x8000) == 0)
            {
                return true;
            }
        }

        return false;
    }

    public bool HookGetKeyUp(int iKeyCode)
    {
        if (iKeyCode < 0 || iKeyCode >= KEY_MAX_LENGTH)
        {
            return false;
        }
        
        int iVirtyKey = m_UnityKeyCodeToVirtyKey[iKeyCode];

        if (iVirtyKey >= 0 && iVirtyKey < 255)
        {
            // Mirror of HookGetKeyDown: the key was held in the previous snapshot and is released
            // in the current one.
            if ( (m_NowKeyState[iVirtyKey] & 0x8000) == 0 && (m_PreKeyState[iVirtyKey] & 0x8000) > 0 )
            {
                return true;
            }
        }

        return false;
    }

    public bool HookGetKey(int iKeyCode)
    {
        if (iKeyCode < 0 || iKeyCode >= KEY_MAX_LENGTH)
        {
            return false;
        }

        int iVirtyKey = m_UnityKeyCodeToVirtyKey[iKeyCode];

        if (iVirtyKey >= 0 && iVirtyKey < 255)
        {
            // Queries Windows directly, so within one frame the answer can differ from the
            // snapshots used by the up and down checks.
            return (GetKeyState(iVirtyKey) & 0x8000) > 0;
        }

        return false;
    }


    public void HookFrameUpdate()
    {
        for (int i = 0; i < KEY_MAX_LENGTH; i++)
        {
            m_PreKeyState[i] = m_NowKeyState[i];
            // Snapshots are indexed by virtual-key code, not by KeyCode.
            m_NowKeyState[i] = GetKeyState(i);
        }
    }

}
