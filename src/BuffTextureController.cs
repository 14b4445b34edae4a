/*
 * Runs pooled buff texture objects frame by frame through the updater that Init registers, and
 * Init also points the static completion callback of BuffTextureObject here. AddBuffTexture takes
 * an object from the pool, fills it with SetData and appends it to m_RunList. A finishing object
 * is only queued by RemoveBuffTexture. Each Update first drops queued objects from m_RunList and
 * returns them to the pool, then updates the rest, so an object that completes inside its own
 * Update never shrinks m_RunList mid-loop.
 */
using UnityEngine;
using System.Collections.Generic;
using Updater;
using System;

public class BuffTextureController : CoreSingleton<BuffTextureController>
{
    //顺序不能变  
    private List<BuffTextureObject> m_RunList = new List<BuffTextureObject>();
    /// <summary>
    /// Objects waiting to leave m_RunList; it is emptied at the start of each Update.
    /// </summary>
    private List<BuffTextureObject> m_RemoveList = new List<BuffTextureObject>();
    /// <summary>
    /// GetObject recreates the pool if it has been set to null.
    /// </summary>
    SimpleObjectPoll<BuffTextureObject> m_pool = new SimpleObjectPoll<BuffTextureObject>();

    /// <summary>
    /// 初始化  
    /// </summary>
    public void Init()
	{
	    BuffTextureObject.m_OnComplete = CompleteBuffTexture;
	    UpdaterManager.Instance.RegisterUpdater(Update, "BuffTextureController");
	}

	private void CompleteBuffTexture (BuffTextureObject data)
	{
		RemoveBuffTexture (data);
	}
	
	/// <summary>
	/// The object is not added to m_RunList here, so a caller using this directly must hand it back
	/// through Recovery itself.
	/// </summary>
	public BuffTextureObject GetObject(LogicObjectBase lo, string path, Vector2 scale, Color color, float duration)
    {
        if (m_pool == null)
        {
            m_pool = new SimpleObjectPoll<BuffTextureObject>();
        }
        BuffTextureObject obj = m_pool.GetNode();
        obj.SetData(lo, path, scale, color, duration);
        return obj;
    }

    /// <summary>
    /// Free runs even when the pool is gone, so the object is still released but simply not pooled.
    /// </summary>
    public void Recovery(BuffTextureObject obj)
    {
        obj.Free();
        //保护条件,可能已经释放了
        if (m_pool != null)
        {
            m_pool.RecoverNode(obj);
        }
    }

    /// <summary>
    /// 可以添加特效需要绑定主角
    /// </summary>
    public BuffTextureObject AddBuffTexture(LogicObjectBase ob, string path, Vector2 scale, Color color, float fDuration)
    {
        BuffTextureObject bto = GetObject(ob, path, scale, color, fDuration);
        m_RunList.Add(bto);
        return bto;
    }

    /// <summary>
    /// 添加或删除等类似的特效  
    /// </summary>
    public void RemoveBuffTexture(BuffTextureObject bto)
    {
        //避免错误引起的重复加入问题
        if (m_RemoveList.IndexOf(bto) >= 0)
        {
            return;
        }
        // The object is only queued here. One that finishes during the update loop is removed and
        // recycled at the next Update, before that frame's updates run.
        m_RemoveList.Add(bto);
    }

    private void Update()
    {
        for (int i = 0; i < m_RemoveList.Count; i++)
        {
			m_RunList.Remove(m_RemoveList[i]);
            Recovery(m_RemoveList[i]);
        }
        m_RemoveList.Clear();

        // Count is reread on each pass, so an object added by another object's Update is also
        // updated in the same frame.
        for (int i = 0; i < m_RunList.Count; i++)
        {
            m_RunList[i].Update();
        }
    }

	public void ClearMemory()
	{
		m_pool.Clear ();
		// Setting Capacity to Count trims each list's spare storage without touching the objects
		// still running.
		m_RunList.Capacity = m_RunList.Count;
		m_RemoveList.Capacity = m_RemoveList.Count;
	}
}
