/*
 * Routes logical messages by name to registered C# callbacks, and on Notify also to the Lua side
 * through CoreScript. A lazily created singleton holds the message names built from
 * ELogicalMessageType. Each enum overload turns its value into that name by index before calling
 * the string overload. Registration and removal are delegated to one NotifyBase, and AddNotify2
 * returns an id that RemoveNotify2 later takes in place of the callback.
 */
using System.Collections.Generic;
using UnityEngine;

class LogicalMessageNotify
{
    static LogicalMessageNotify s_Instance = null;
    public static LogicalMessageNotify Instance
    {
        get
        {
            // Created on first access and then kept.
            if (s_Instance == null)
            {
                s_Instance = new LogicalMessageNotify();
            }

            return s_Instance;
        }
    }

    protected List<string> m_list = new List<string>();
    protected NotifyBase m_notify = new NotifyBase();

    public LogicalMessageNotify()
    {
        // Index i holds the name of enum value i, so m_list[(int)x] maps an enum value back to its
        // name. This relies on the members being numbered 0 to Count-1, since Enum.GetName returns
        // null for a value with no member.
        for (int i = 0, iMax = (int)ELogicalMessageType.Count; i < iMax; i++)
        {
            m_list.Add(System.Enum.GetName(typeof(ELogicalMessageType), i));
        }
    }

    public void AddNotify(ELogicalMessageType funcType, LogicalMessageNotifyCallback func, object value = null)
    {
        // A value at or above ELogicalMessageType.Count is out of range for m_list and throws
        // ArgumentOutOfRangeException.
        AddNotify(m_list[(int)funcType], func, value);
    }
    public void AddNotify(string funcType, LogicalMessageNotifyCallback func, object value = null)
    {
        LogSystem.Instance.Assert(m_list.Contains(funcType) == true, funcType);
		// An empty name or null callback is logged first. Reading Length on a null string then
		// throws NullReferenceException, so the call ends here and nothing is registered.
		if(string.IsNullOrEmpty(funcType) || func == null)
        {
            LogSystem.Instance.LogError("Logic message add notify param error.");
            Debug.Log((null as string).Length);
        }

        m_notify.AddNotify(funcType, func, value);
    }
    public void RemoveNotify(ELogicalMessageType funcType, LogicalMessageNotifyCallback func)
    {
        RemoveNotify(m_list[(int)funcType], func);
    }
    public void RemoveNotify(string funcType, LogicalMessageNotifyCallback func)
    {
        LogSystem.Instance.Assert(m_list.Contains(funcType) == true, funcType);
        if (string.IsNullOrEmpty(funcType) || func == null)
        {
            LogSystem.Instance.LogError("Logic message remove notify param error.");
            LogSystem.Instance.Log((null as string).Length.ToString());
        }

        m_notify.RemoveNotify(funcType, func);
    }

    public int AddNotify2(ELogicalMessageType funcType, LogicalMessageNotifyCallback func, object value = null)
    {
        return AddNotify2(m_list[(int)funcType], func, value);
    }
    public void RemoveNotify2(ELogicalMessageType funcType, int id)
    {
        RemoveNotify2(m_list[(int)funcType], id);
    }
    /// <summary>
    /// Returns the id from NotifyBase.AddNotify2. Keep it, because RemoveNotify2 identifies the
    /// entry by that id together with the message name.
    /// </summary>
    public int AddNotify2(string funcType, LogicalMessageNotifyCallback func, object value = null)
    {
        LogSystem.Instance.Assert(m_list.Contains(funcType) == true, funcType);
        if (string.IsNullOrEmpty(funcType) || func == null)
        {
            LogSystem.Instance.LogError("Logic message add notify2 param error.");
            Debug.Log((null as string).Length);
        }

        return m_notify.AddNotify2(funcType, func, value);
    }
    public void RemoveNotify2(string funcType, int id)
    {
        LogSystem.Instance.Assert(m_list.Contains(funcType) == true, funcType);
        // Only the name is checked; the id is passed on unchanged.
        if (string.IsNullOrEmpty(funcType))
        {
            LogSystem.Instance.LogError("Logic message remove notify2 param error.");
            Debug.Log((null as string).Length);
        }

        m_notify.RemoveNotify2(funcType, id);
    }

    /// <summary>
    /// Reaches the C# listeners only; Notify calls this and then the Lua side.
    /// </summary>
    public void NotifyCS(string funcType, object value = null)
    {
        LogSystem.Instance.Assert(m_list.Contains(funcType) == true, funcType);
        if (string.IsNullOrEmpty(funcType))
        {
            LogSystem.Instance.LogError("Logic message notify param error");
            LogSystem.Instance.Log((null as string).Length.ToString());
            return;
        }

        m_notify.Notify(funcType, value);
    }
    public void Notify(ELogicalMessageType funcType, object value = null)
    {
        Notify(m_list[(int)funcType], value);
    }
    public void Notify(string funcType, object value = null)
    {
        NotifyCS(funcType, value);
        // C# listeners are notified first, then the same name and value go to Lua.
        CoreScript.LogicalMessageNotifyLua(funcType, value);
    }
    public void ClearMemory()
    {
        // Trims spare list capacity; the names stay, so enum lookups keep working.
        m_list.Capacity = m_list.Count;
        m_notify.ClearMemory();
    }
}
