/*
 * Moves the local player along a chain of waypoints one leg at a time. StartMoveTransport stores
 * the route minus its last two entries and subscribes to the local player's action changes and to
 * move-start events. When a jump or slip ends in idle, or a local-player move-start event arrives
 * with a time of zero or less, the next leg is flagged. Update then pops the last stored point and
 * starts an asynchronous path search with the saved target settings. The handlers unsubscribe once
 * the list is empty, a scene load clears the list, and instances come from a shared pool.
 */
using Action;
using Action.Base;
using Action.Controller;
using Action.SubAction;
using Logic;
using Logic.Component;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 大世界对传送移动 
/// </summary>
public class SceneTransportMoveComponent : ComponentBase
{
    public SceneTransportMoveComponent()
    {
        // Built once so each handler is added and removed with the same delegate instance.
        m_OnActionChanged   = new LogicalMessageNotifyCallback(OnActionChanged);
        m_OnMoveEventStart = new LogicalMessageNotifyCallback(OnMoveEventStart);
        m_ClickObject       = new LogicalMessageNotifyCallback(ClickObject);
        m_OnSceneLoadBegin  = new LogicalMessageNotifyCallback(OnSceneLoadBegin);
    }

    public static SceneTransportMoveComponent GetNewComp()
    {
        // The pool is created on the first request; Recovery called before that does nothing.
        if (null == s_pool)
        {
            s_pool = new SimpleObjectPoll<SceneTransportMoveComponent>();
        }
        return s_pool.GetNode();
    }

    public static void Recovery(ComponentBase comp)
    {
        if (null != s_pool)
        {
            // Anything that is not a SceneTransportMoveComponent reaches the pool as null.
            s_pool.RecoverNode(comp as SceneTransportMoveComponent);
        }
    }

    public bool IsRequestNextMove
    {
        get { return m_IsRequestNextMove; }
    }

    public override void Added()
    {
        base.Added();
        // m_Co stays null when the owner is not a CreatureObject.
        m_Co = Owner as CreatureObject;

        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.ClickObject,    m_ClickObject, null);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, m_OnSceneLoadBegin, null);
    }


    public override void Removed()
    {
        base.Removed();

        // Resets the target settings, handlers and route so a pooled instance starts clean on
        // reuse.
        m_NeedMoveNext = false;

        m_IsRequestNextMove = false;
        m_OffDis = 0;
        m_TargerId = 0;
        m_EndFunc = null;
        m_EndCallParam = null;
        m_AttachObj = null;

        LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.ClickObject, m_ClickObject);
        LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.SceneLoadBegin, m_OnSceneLoadBegin);

        PlayerObject.LocalPlayer.RemoveNotify("ActionChanged", m_OnActionChanged);
        LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StarMoveEvent, m_OnMoveEventStart);
        m_TransportPath.Clear();
        m_Co = null;
    }

    /// <summary>
    /// Routes with fewer than two points are ignored, and any earlier route and settings stay in
    /// place.
    /// </summary>
    public void StartMoveTransport(List<Vector3> m_list, float offDis = 0, ulong targerId = 0,
            Action.SubAction.MovementActionEndCallBack endFunc = null, object endCallParam = null, object attachObj = null)
    {
        if (m_list == null || m_list.Count < 2)
        {
            return;
        }

        m_OffDis = offDis;
        m_TargerId = targerId;
        m_EndFunc = endFunc;
        m_EndCallParam = endCallParam;
        m_AttachObj = attachObj;

        m_TransportPath.Clear();

        for (int i = 0; i < m_list.Count; i++)
        {
            m_TransportPath.Add(m_list[i]);
        }

        // Drops the final two entries. For example, a 5-point route keeps indices 0 to 2, which
        // Update consumes from index 2 down to 0. A 2-point route keeps nothing, so the handlers
        // are unsubscribed.
        m_TransportPath.RemoveRange(m_list.Count - 2, 2);

        if (m_TransportPath.Count > 0)
        {
            PlayerObject.LocalPlayer.AddNotify("ActionChanged", m_OnActionChanged, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StarMoveEvent, m_OnMoveEventStart, null);
        }
        else
        {
            PlayerObject.LocalPlayer.RemoveNotify("ActionChanged", m_OnActionChanged);
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StarMoveEvent, m_OnMoveEventStart);
        }
    }


    /// <summary>
    /// Only raises a flag, so the search runs in the next Update rather than inside a notification
    /// handler.
    /// </summary>
    private void MoveNext()
    {
        if (m_TransportPath.Count > 0)
        {
            m_NeedMoveNext = true;
        }
    }

    public override void Update()
    {
        base.Update();
        if (m_NeedMoveNext)
        {
            m_NeedMoveNext = false;

            if (m_TransportPath.Count > 0)
            {
                // Points are taken from the end of the list, so the stored route is walked in
                // reverse index order.
                int count = m_TransportPath.Count;
                Vector3 pos = m_TransportPath[count - 1];
                m_TransportPath.RemoveAt(count - 1);

                //根据指定位置进行寻路
                m_IsRequestNextMove = true;
                // m_IsRequestNextMove is true only during this call, so IsRequestNextMove lets
                // code reached from it tell a chained leg from a fresh request.
                SearchPathManager.Instance.StartAsyncFindPath(m_Co, pos, m_TargerId, m_OffDis,
                    m_EndFunc, m_EndCallParam, m_AttachObj, false);
                m_IsRequestNextMove = false;
            }
        }
    }


    void OnMoveEventStart(object value, object param)
    {
        // The event value is expected to be a LogicSourceNotifyData1.
        var data = value as LogicSourceNotifyData1;
        //自己的绿色单位走到时候检查
        if (data.Owner == PlayerObject.LocalPlayer && data.time <= 0f)
        {
            MoveNext();
        }

        // Unsubscribing when nothing is left stops later move events from flagging further legs.
        if (m_TransportPath.Count == 0)
        {
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StarMoveEvent, m_OnMoveEventStart);
        }
    }


    private void OnActionChanged(object value, object param)
    {

        LogicNotifyData5 logicdata = value as LogicNotifyData5;
        IObjectAction nowAction = logicdata.nowAction;

        IObjectAction newAction = logicdata.newAction;

        //如果是跳转，则等待跳转到邻接的cell之后,继续寻路
        if (nowAction is JumpAction || nowAction is SlipAction)
        {
            //跳转结束
            if (newAction is IdleAction)
            {
                // A jump or slip that ends in idle means the player has landed, so the next leg
                // can be searched.
                MoveNext();
            }
        }

        if (m_TransportPath.Count == 0)
        {
            PlayerObject.LocalPlayer.RemoveNotify("ActionChanged", m_OnActionChanged);
        }
    }

    private void ClickObject(object value, object attachParam)
    {
        if (m_Co == PlayerObject.LocalPlayer)
        {
        }
    }

    void OnSceneLoadBegin(object value, object attachParam)
    {
        // Clearing the route stops further legs. The handlers then unsubscribe on their next
        // event, because each one sees an empty list.
        ClearTransportPath();
    }

    public void ClearTransportPath()
    {
        if (m_TransportPath != null)
        {
            m_TransportPath.Clear();
        }
    }


    public static string CompName = "SceneTransportMove";

    static SimpleObjectPoll<SceneTransportMoveComponent> s_pool;

    protected CreatureObject m_Co;

    protected LogicalMessageNotifyCallback m_ClickObject;
    protected LogicalMessageNotifyCallback m_OnSceneLoadBegin;

    private LogicalMessageNotifyCallback m_OnActionChanged;

    private LogicalMessageNotifyCallback m_OnMoveEventStart;

    //--相关的信息
    private bool m_NeedMoveNext;
    private float m_OffDis = 0;
    private ulong m_TargerId = 0;
    private Action.SubAction.MovementActionEndCallBack m_EndFunc = null;
    private object m_EndCallParam = null;
    private object m_AttachObj = null;
    private bool m_IsRequestNextMove;       //是否请求下一次寻路中

    /// <summary>
    /// Holds copies of the route points, so the caller's list is never modified.
    /// </summary>
    private List<Vector3> m_TransportPath = new List<Vector3>();
}
