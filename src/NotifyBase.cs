using System.Collections.Generic;

/// <summary>
/// Named notifications for C# listeners. AddNotify keys a listener by its delegate (a second add of
/// the same delegate is ignored); AddNotify2 keys it by the id it returns.
/// </summary>
public class NotifyBase
{
    protected Dictionary<string, List<NotifyData>> m_NotifyDic = new Dictionary<string, List<NotifyData>>();
    protected IDCreator m_IDCreator = new IDCreator();

    public void AddNotify(string funcType, LogicalMessageNotifyCallback func, object attachObj = null)
    {
        if (func == null || string.IsNullOrEmpty(funcType))
            return;
        List<NotifyData> list = GetList(funcType);
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id < 0 && list[i].callback == func)
                return;
        }
        NotifyData nd;
        nd.id = -1;
        nd.callback = func;
        nd.attachObj = attachObj;
        list.Add(nd);
    }

    public void RemoveNotify(string funcType, LogicalMessageNotifyCallback func)
    {
        List<NotifyData> list;
        if (func == null || string.IsNullOrEmpty(funcType) || !m_NotifyDic.TryGetValue(funcType, out list))
            return;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id < 0 && list[i].callback == func)
            {
                list.RemoveAt(i);
                return;
            }
        }
    }

    /// <summary>
    /// Returns -1 for a null callback or empty name; the same delegate may be added more than once.
    /// </summary>
    public int AddNotify2(string funcType, LogicalMessageNotifyCallback func, object attachObj = null)
    {
        if (func == null || string.IsNullOrEmpty(funcType))
            return -1;
        NotifyData nd;
        nd.id = m_IDCreator.GetID();
        nd.callback = func;
        nd.attachObj = attachObj;
        GetList(funcType).Add(nd);
        return nd.id;
    }

    public void RemoveNotify2(string funcType, int id)
    {
        List<NotifyData> list;
        if (id < 0 || string.IsNullOrEmpty(funcType) || !m_NotifyDic.TryGetValue(funcType, out list))
            return;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                list.RemoveAt(i);
                m_IDCreator.RecoverID(id);
                return;
            }
        }
    }

    /// <summary>
    /// Listeners run last added first, each with the attach object it was added with; a listener
    /// may remove itself while it runs.
    /// </summary>
    public void Notify(string funcType, object value = null)
    {
        List<NotifyData> list;
        if (string.IsNullOrEmpty(funcType) || !m_NotifyDic.TryGetValue(funcType, out list))
            return;
        for (int i = list.Count - 1; i >= 0; --i)
        {
            if (i >= list.Count)
                continue;
            NotifyData nd = list[i];
            nd.callback(value, nd.attachObj);
        }
    }

    /// <summary>
    /// Drops the names nobody listens to and trims the lists.
    /// </summary>
    public void ClearMemory()
    {
        List<string> empty = new List<string>();
        foreach (KeyValuePair<string, List<NotifyData>> pair in m_NotifyDic)
        {
            if (pair.Value.Count == 0)
                empty.Add(pair.Key);
            else
                pair.Value.Capacity = pair.Value.Count;
        }
        for (int i = 0; i < empty.Count; i++)
            m_NotifyDic.Remove(empty[i]);
    }

    /// <summary>
    /// Forgets every listener.
    /// </summary>
    public virtual void Release()
    {
        m_NotifyDic.Clear();
        m_IDCreator.Clear();
    }

    List<NotifyData> GetList(string funcType)
    {
        List<NotifyData> list;
        if (!m_NotifyDic.TryGetValue(funcType, out list))
        {
            list = new List<NotifyData>();
            m_NotifyDic[funcType] = list;
        }
        return list;
    }
}
