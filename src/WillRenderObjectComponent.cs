/*
 * Tracks which of a model's renderers are currently being drawn by attaching a WillRenderObj to
 * each one. The owner's SaveOrignalMatData and ClearOrignalMatData notifications add and remove
 * renderers, and IsRender reads their flags. The first save with exactly one renderer fills a
 * single-renderer slot; later saves go into two lists, one of renderers and one of their
 * WillRenderObj, kept index-aligned.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic.Mono;
using Logic.Component;
 
public class WillRenderObjectComponent : ComponentBase
{
    public static string CompName = "WillRenderObject";

    private static SimpleObjectPoll<WillRenderObjectComponent> s_pool;

    private Renderer m_Render = null;
    private WillRenderObj m_WrSc = null;
    /// <summary>
    /// Only the first save can use the single slot; any save after it, whatever its size, goes to
    /// the lists.
    /// </summary>
    private bool m_FirstSetRender = true;
    private List<Renderer> m_RenderList = new List<Renderer>();
    private List<WillRenderObj> m_WrScList = new List<WillRenderObj>();

	protected ModelObject m_mo;
	
    private LogicalMessageNotifyCallback m_OnSaveOrignalMatData;
	private LogicalMessageNotifyCallback m_OnClearOrignalMatData;
    

    public WillRenderObjectComponent()
	{
		m_OnSaveOrignalMatData = new LogicalMessageNotifyCallback(OnSaveOrignalMatData);
        m_OnClearOrignalMatData = new LogicalMessageNotifyCallback(OnClearOrignalMatData);
	}
	
	public static WillRenderObjectComponent GetNewComp()
	{
        if (s_pool == null)
        {
            s_pool = new SimpleObjectPoll<WillRenderObjectComponent>();
        }
        return s_pool.GetNode();
	}
	
	public static void Recovery(WillRenderObjectComponent comp)
	{
        if (s_pool != null)
        {
            s_pool.RecoverNode(comp);
        }
	}
	
	public static void Clear()
	{
        if (s_pool != null)
        {
            s_pool.Clear();
        }
	}

    /// <summary>
    /// A null value clears everything. Otherwise each listed renderer is removed from both lists at
    /// the same index and from the single slot if it is held there.
    /// </summary>
    private void OnClearOrignalMatData(object value, object attachParam)
    {
        if (value == null)
        {
            m_RenderList.Clear();
            m_WrScList.Clear();
            m_Render = null;
            m_WrSc = null;
        }
        else
        {
            LogicNotifyData6 lnd = value as LogicNotifyData6;
            Renderer[] rs = lnd.renderers;
            int index = -1;
            for (int i = 0; i < rs.Length; i++)
            {
                index = m_RenderList.IndexOf(rs[i]);
                if (index >= 0)
                {
                    m_RenderList.RemoveAt(index);
                    m_WrScList.RemoveAt(index);
                }
                if (m_Render == rs[i])
                {
                    m_Render = null;
                    m_WrSc = null;
                }
            }
        }
    }
	
	private void OnSaveOrignalMatData(object value, object attachParam)
    {
        if (value == null)
        {
            return;
        }
        LogicNotifyData6 lnd = value as LogicNotifyData6;
        Renderer[] rs = lnd.renderers;
        if (rs.Length == 1 && m_FirstSetRender == true)
        {
            m_FirstSetRender = false;
    		m_Render = rs[0];
    		m_WrSc = rs[0].gameObject.GetComponent<WillRenderObj>();
    		if (m_WrSc == null)
    		{
    			m_WrSc = rs[0].gameObject.AddComponent<WillRenderObj>();
    		}
    		// Flags start false, so a renderer is reported as not drawn until its WillRenderObj
    		// sets the flag.
    		m_WrSc.IsRender = false;
            return;
        }
        m_FirstSetRender = false;
		WillRenderObj wrObj;
        int index = -1;
		for (int i = 0; i < rs.Length; i++)
		{
            // Renderers already tracked are skipped, so saving the same body twice adds no
            // duplicates.
            index = m_RenderList.IndexOf(rs[i]);
            if (index < 0)
            {
                wrObj = rs[i].gameObject.GetComponent<WillRenderObj>();
                if (wrObj == null)
                {
                    wrObj = rs[i].gameObject.AddComponent<WillRenderObj>();
                }
                wrObj.IsRender = false;
                m_RenderList.Add(rs[i]);
                m_WrScList.Add(wrObj);
            }
		}
    }
    
    public override void Added()
	{
		m_mo = Owner as ModelObject;
		
		m_mo.AddNotify("SaveOrignalMatData", m_OnSaveOrignalMatData, null);
        m_mo.AddNotify("ClearOrignalMatData", m_OnClearOrignalMatData, null);
	}
	
    /// <summary>
    /// Checks the single slot first and then the lists; an unknown renderer counts as not drawn.
    /// </summary>
    public bool IsRender(Renderer r)
	{
		if (r == m_Render)
		{
			return m_WrSc.IsRender;
		}
        int index = -1;
        index = m_RenderList.IndexOf(r);
        if (index < 0)
        {
            return false;
        }
        WillRenderObj wr = m_WrScList[index];
        if (wr != null)
        {
            return wr.IsRender;
        }
        return false;
	}

    /// <summary>
    /// When the single slot is set, only its flag is returned and the lists are not consulted;
    /// otherwise any drawn renderer in the lists makes it true.
    /// </summary>
    public bool IsRender()
    {
        if (m_WrSc != null)
        {
            return (m_WrSc.IsRender);
        }
        for (int i = 0; i < m_WrScList.Count; i++)
        {
            if (m_WrScList[i].IsRender)
            {
                return true;
            }
        }
        return false;
    }
    
	public override void Update ()
	{

    }
	
	public override void Removed()
	{
        m_mo.RemoveNotify("SaveOrignalMatData", m_OnSaveOrignalMatData);
        m_mo.RemoveNotify("ClearOrignalMatData", m_OnClearOrignalMatData);
        
        m_RenderList.Clear();
        // Capacity is dropped to zero so a pooled instance does not keep large arrays, and the
        // first-save rule is re-armed for its next owner.
        m_RenderList.Capacity = 0;
        m_WrScList.Clear();
        m_WrScList.Capacity = 0;
        m_FirstSetRender = true;
        m_Render = null;
        m_WrSc = null;
		Recovery(this);
	}
}
