/*
 * 描述:场景事件触发通知中心
 * 功能：
 * 1.增加监听事件
 * 2.事件通知
 * 3.池子复用
 * */
using System.Collections.Generic;
/// <summary>
/// Keeps two separate listener registries per event name, one keyed by callback
/// (AddNotify/RemoveNotify) and one keyed by id (AddNotify2/RemoveNotify2); Notify fires both.
/// </summary>
public class ScenceEventTriggerNotify
{
    static private ScenceEventTriggerNotify s_Instance = null;
    /// <summary>
    /// Created lazily on first access.
    /// </summary>
    static public ScenceEventTriggerNotify Instance
    {
        get { 
            if(s_Instance == null)
            {
                s_Instance = new ScenceEventTriggerNotify();
            }
            return s_Instance;
        }
    }
    /// <summary>
    /// Stores attachObject at the same index as func in a parallel list; a callback already present
    /// is ignored, so its first attachObject is kept.
    /// </summary>
    public void AddNotify(string eventName,SceneEventTriggerNotifyCallback func, object attachObject)
    {
        List<SceneEventTriggerNotifyCallback> list = null;
        m_NotifyFunDic.TryGetValue(eventName, out list);
        List<object> paramList = null;
        m_NotifyParamDic.TryGetValue(eventName, out paramList);
        // Both lists are created together, which lets RemoveNotify and Notify index
        // m_NotifyParamDic directly once the callback list exists.
        if(list == null)
        {
            list = new List<SceneEventTriggerNotifyCallback>();
            m_NotifyFunDic[eventName] = list;
            paramList = new List<object>();
            m_NotifyParamDic[eventName] = paramList;
        }
        if (!list.Contains(func))
        {
            list.Add(func);
            paramList.Add(attachObject);
        }
    }
    public void RemoveNotify(string eventName,SceneEventTriggerNotifyCallback func)
    {
        List<SceneEventTriggerNotifyCallback> list = null;
        m_NotifyFunDic.TryGetValue(eventName, out list);
        if(list != null)
        {
            int index = list.IndexOf(func);
            List<object> paramList = m_NotifyParamDic[eventName];
            if(index >= 0)
            {
                list.RemoveAt(index);
                // Removing the same index from both lists keeps each callback paired with its
                // attach object.
                paramList.RemoveAt(index);
            }
        }
    }
    /// <summary>
    /// Unlike AddNotify, the same callback may be registered several times, each entry with its own
    /// id from m_idCreator for RemoveNotify2; a null callback or empty name returns -1.
    /// </summary>
    public int AddNotify2(string eventName, SceneEventTriggerNotifyCallback func, object value = null)
    {
        if (func == null || string.IsNullOrEmpty(eventName))
        {
            return -1;
        }

        NotifyData nd = m_pool.GetNode();

        nd.id = m_idCreator.GetID();
        nd.attachObj = value;
        nd.callback = func;

        List<NotifyData> list = null;
        m_NotifyFunDic2.TryGetValue(eventName, out list);
        if (list == null)
        {
            list = new List<NotifyData>();
            m_NotifyFunDic2[eventName] = list;
        }

        list.Add(nd);
        return nd.id;
    }

    public void RemoveNotify2(string funcType, int id)
    {
        // Contains is true for an id outside 0..m_iMaxID-1 or one held in m_IDCache, and such ids
        // return with nothing removed.
        if (m_idCreator.Contains(id) || string.IsNullOrEmpty(funcType))
        {
            return ;
        }

        List<NotifyData> list = null;
        m_NotifyFunDic2.TryGetValue(funcType, out list);

        if (list == null)
        {
            return ;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id == id)
            {
                // Only the first entry with this id is removed; its node goes back to the pool and
                // the id back to m_idCreator.
                m_pool.RecoverNode(list[i]);
                list.RemoveAt(i);

                m_idCreator.RecoverID(id);
                return ;
            }
        }
    }

    public void Notify(string eventName,LogicObjectBase ob,ESceneEventState state)
    {
        List<SceneEventTriggerNotifyCallback> list = null;
        m_NotifyFunDic.TryGetValue(eventName, out list);
        if(list != null)
        {
            List<object> paramList = m_NotifyParamDic[eventName];
            // Walking from the end calls the newest registration first, lets a callback remove its
            // own entry without shifting those still to visit, and skips entries added during this
            // pass.
            for(int i = list.Count - 1; i >= 0; --i)
            {
                list[i].Invoke(ob, state, paramList[i]);
            }
        }
        // Callback-keyed listeners all run before id-keyed ones.
        List<NotifyData> list2 = null;
        m_NotifyFunDic2.TryGetValue(eventName, out list2);
        if (list2 != null)
        {
            for (int i = list2.Count - 1; i >= 0; --i)
            {
                list2[i].callback.Invoke(ob, state, list2[i].attachObj);
            }
        }
    }

    /// <summary>
    /// Treats out-of-range ids like cached ones, so RemoveNotify2 needs a single check.
    /// </summary>
    private class IDCreatorScenceEventNotify : IDCreator
    {
        public bool Contains(int id)
        {
            if (id < 0 || id >= m_iMaxID)
            {
                return true;
            }
            return m_IDCache.Contains(id);
        }
    }

    struct NotifyData
    {
        public int id;
        public object attachObj;
        public SceneEventTriggerNotifyCallback callback;
    }

    private IDCreatorScenceEventNotify m_idCreator = new IDCreatorScenceEventNotify();

    private SimpleObjectPoll<NotifyData> m_pool = new SimpleObjectPoll<NotifyData>();

    private Dictionary<string, List<SceneEventTriggerNotifyCallback>> m_NotifyFunDic = new Dictionary<string, List<SceneEventTriggerNotifyCallback>>();
    private Dictionary<string, List<NotifyData>> m_NotifyFunDic2 = new Dictionary<string, List<NotifyData>>();
    private Dictionary<string, List<object>> m_NotifyParamDic = new Dictionary<string, List<object>>();
}
