/*
 * Connects the movement controller to pathfinding. Init creates the two search processes and the
 * shared synchronous result item, hooks this class's callbacks into MoveController's static
 * delegates, and tracks scene loading so that every search is refused between SceneLoadBegin and
 * BlockDataReady. StartAsyncFindPath checks the creature, sets the start point and queues a
 * search. AsyncSearchPathEnd then either reports arrival or starts the move. SearchPath does a
 * blocking search through the same gate and reuses one SearchPathItem for each call. Both routes
 * pass any transport-point path to CheckTransportPath, which hands it to a
 * SceneTransportMoveComponent.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Logic;
using Logic.Component;
using Action;
using Action.SubAction;
using Logic.Mono;

/// <summary>
/// 移动架构保存类
/// </summary>
public class SearchPathManager
{
    /// <summary>
    /// 异步寻路进程
    /// </summary>
    SearchPathProcess m_AsyncProcess;
    /// <summary>
    /// 非异步寻路进程
    /// </summary>
    SearchPathProcess m_SyncProcess;
    /// <summary>
    /// 跨线底层使用数据
    /// </summary>
    SearchPathItem m_SyncData;
    /// <summary>
    /// 寻找路径回调
    /// </summary>
    Action.Controller.MoveController.FindPathCallBack m_FindPathCallBack;
    /// <summary>
    /// 下一个路径点改变回调
    /// </summary>
    Action.Controller.MoveController.NextMovePointChanged m_NextMovePointChanged;
    /// <summary>
    /// 通知服务器移动的回调
    /// </summary>
    Action.Controller.MoveController.TellServerCallback m_TellServer;
    /// <summary>
    /// 当前是否可以寻路
    /// </summary>
    bool m_CanSearchNow;

    /// <summary>
    /// 寻路工具保存类
    /// </summary>
    public SearchPathManager()
    {
        // The method groups are stored as delegate fields once, so Init assigns the same delegate
        // instances to MoveController each time.
        m_FindPathCallBack = FindPath;            
        m_NextMovePointChanged = NextMovePointChanged;
        m_TellServer = TellServer;
    }

    /// <summary>
    /// 移动架构保存类单例实例
    /// </summary>
    private static SearchPathManager s_instance = null;
    /// <summary>
    /// 移动架构保存类单例实例
    /// </summary>
    public static SearchPathManager Instance
    {
        get
        {
            // Lazily creates the single shared manager.
            if (s_instance == null)
            {
                s_instance = new SearchPathManager();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 异步寻路进程
    /// </summary>
    public SearchPathProcess AsyncProcess
    {
        get { return this.m_AsyncProcess; }
    }
    /// <summary>
    /// 非异步寻路进程
    /// </summary>
    public SearchPathProcess SyncProcess
    {
        get { return this.m_SyncProcess; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Starts the transport-point loader first, so it is already registered when the
        // RequestEnterGame message arrives.
        SceneTransportData.Instance.Init();

        m_AsyncProcess = new SearchPathProcess();
        m_AsyncProcess.Init();

        m_SyncProcess = new SearchPathProcess();
        m_SyncProcess.Init();

        // One result item is shared by every synchronous SearchPath call, and each call overwrites
        // its target, distance and transport path.
        this.m_SyncData = new SearchPathItem();
        //移动控器的相关注册
        Action.Controller.MoveController.FindPath = m_FindPathCallBack;
        // After these assignments MoveController's pathfinding, server notification and direction
        // change all call back into this instance.
        Action.Controller.MoveController.TellServer = m_TellServer;
        Action.Controller.MoveController.nextMovePointChanged = m_NextMovePointChanged;
        // m_CanSearchNow starts false, so no search succeeds until BlockDataReady has fired at
        // least once.
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, this.OnSceneLoadBegin, null);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.BlockDataReady, this.OnBlockDataReady, null);
    }

    private void OnSceneLoadBegin(object value, object attachParam)
    {
        // Blocks every search while a new scene loads.
        m_CanSearchNow = false;
    }

    private void OnBlockDataReady(object value, object attachParam)
    {
        // Allows searches again once block data for the scene is ready.
        m_CanSearchNow = true;
    }

    /// <summary>
    /// 下一个点更换
    /// </summary>
    private void NextMovePointChanged(CreatureObject moveObject, Vector3 forward)
    {
        // Only the local player's direction changes are broadcast; other creatures are ignored
        // here.
        if (moveObject == PlayerObject.LocalPlayer)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SetSelfForward, forward);
        }
    }

    /// <summary>
    /// 寻路回调
    /// </summary>
    /// <param name="paths">请求的点</param>
    /// <param name="moveObject">请求者</param>
    /// <param name="targetID">请求目标ID</param>
    /// <param name="bFindPath">请求是否寻路</param>
    /// <param name="fOffDis">请求目标多远</param>
    /// <returns>返回成功或者失败</returns>
    private bool FindPath(ref List<Vector3> paths, CreatureObject moveObject, ulong targetID, bool bFindPath, float fOffDis)
    {
        if (!m_CanSearchNow)
        {
            return false;
        }

        // paths must hold at least a start and an end; for example, a single point returns false
        // before any search.
        if (paths.Count < 2)
        {
            return false;
        }
            
        // When bFindPath is false, paths is returned unchanged and the call still counts as a
        // success. Otherwise paths[0] and paths[1] are the endpoints, and the list is replaced
        // with the found route. Transport points are considered only for the local player.
        if (bFindPath)
        {
            if (!SearchPath(moveObject, paths[0], paths[1], ref paths, targetID, fOffDis, moveObject == PlayerObject.LocalPlayer))
            {
                LogSystem.Instance.Log("move find path is failded");
                return false;
            }
        }            

        return true;
    }

    /// <summary>
    /// 通知服务端移动
    /// </summary>
    /// <param name="co">请求移动对象</param>
    /// <param name="paths">请求路径</param>
    void TellServer(CreatureObject co, List<Vector3> paths)
    {
        // The local player check is separate from the class checks below, so one creature can
        // trigger both a self-move and a horse or sprite message.
        if (co == PlayerObject.LocalPlayer)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StartSelfMove, LogicSourceNotifyData.G(co, false, paths,paths.Count));
        }
        if (co.ClassType == ELogicalClass.Pets)
        {//坐骑
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StartHorseMove, LogicSourceNotifyData.G(co, false, paths, paths.Count));
        }
        else if (co.ClassType == ELogicalClass.Sprite)
        {//精灵
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StartSpriteMove, LogicSourceNotifyData.G(co, false, paths, paths.Count));
        }
    }

    /// <summary>
    /// 停止寻找路径
    /// </summary>
    /// <param name="co">请求者</param>
    private void StopAsyncFindPath(CreatureObject co)
    {
        CoreSingleton<AsyncSearchPathController>.Instance.StopSearch(co);
    }

    /// <summary>
    /// Starts true. In the shown code it is read only when a search is refused because the scene is
    /// loading.
    /// </summary>
    private bool m_IsFailedCallback = true;

    /// <summary>
    /// 无法寻路是否回调
    /// </summary>
    public bool IsFailedCallback
    {
        get 
        {
            return m_IsFailedCallback;
        }
        set 
        {
            m_IsFailedCallback = value;
        }
    }
    
    public void StartAsyncFindPath(CreatureObject co, Vector3 endPos, ulong m_TargetID = 0, float offDis = 0, MovementActionEndCallBack endCall = null, object endCallParam = null, object attachObj = null, bool idle = false)
    {
        // While the scene is loading, endCall receives false only if IsFailedCallback is set;
        // otherwise the request is dropped silently.
        if (!m_CanSearchNow)
        {
            if (m_IsFailedCallback && endCall != null)
            {
                endCall(false, co, endCallParam);
            }
            return;
        }

        // A null, non-running or position-locked creature returns without calling endCall.
        if (co == null || co.State != ModelObjectState.Running || co.IsLockPostion)
        {
            return;
        }

        Vector3 postion = new Vector3();

        SceneTransportMoveComponent compent = co.GetComponent<SceneTransportMoveComponent>() as SceneTransportMoveComponent;
        // A pending transport queue is cleared unless the component is waiting to request its next
        // move.
        if (compent != null && !compent.IsRequestNextMove)
        {//清除传送点队列
            compent.ClearTransportPath();
        }

        // The creature is put into idle first only when idle is true and its current action is a
        // movement action.
        if ((null != co.GetNowAction()) && (co.GetNowAction() is Action.SubAction.MovementAction))
        {
            if (idle)
            {
                ActionInterface.Instance.Idle(co);
            }
            
        }
        // If an event move is under way, the search starts from the position it reports instead of
        // the creature's current position.
        if (Action.ActionInterface.Instance.IsOnEventMove(co, out postion))
        {
            AsyncSearchPath(co, postion, endPos, AsyncSearchPathEnd, m_TargetID, offDis, endCall, endCallParam, attachObj, co == PlayerObject.LocalPlayer, true);
        }
        else
        {
            AsyncSearchPath(co, co.GetPosition(), endPos, AsyncSearchPathEnd, m_TargetID, offDis, endCall, endCallParam, attachObj, co == PlayerObject.LocalPlayer, true);
        }
    }

    /// <summary>
    /// 异步寻找路径结束
    /// </summary>
    /// <param name="isSucc">结果</param>
    /// <param name="path">路径</param>
    private void AsyncSearchPathEnd(bool isSucc, List<Vector3> path, List<Vector3> transportPath, SearchPathItem data)
    {
        if (isSucc)
        {
            // Fewer than two points means the creature is already at the destination, so only the
            // end callback runs, with true. A failed search calls nothing.
            if (path.Count < 2)
            {
                //此时已经走到目的点
                if (data.m_EndCall != null)
                {
                    data.m_EndCall(isSucc, data.m_Co, data.m_EndCallParam);
                }
            }
            else if (data.m_Co != null && data.m_Co.State == ModelObjectState.Running)
            {
                // A creature that became position-locked while the search ran is left where it is,
                // and its end callback is not called.
                if (data.m_Co.IsLockPostion)
                {
                    return;
                }
                ActionInterface.Instance.MoveFromPath(
                    data.m_Co,
                    path.ToArray(),
                    path.Count,
                    false,
                    data.m_TargerId,
                    true,
                    data.m_EndCall,
                    data.m_EndCallParam,
                    data.m_AttachObj);
                // The transport path is handed over after the normal move has started, with the
                // same target, distance, callbacks and attach object.
                CheckTransportPath(data.m_Co, transportPath, data.m_OffDis, data.m_TargerId, data.m_EndCall, data.m_EndCallParam, data.m_AttachObj);
            }
        }
    }

    /// <summary>
    /// 检测传送点队列
    /// </summary>
    private void CheckTransportPath(CreatureObject co, List<Vector3> path, float offDis = 0, ulong targerId = 0, MovementActionEndCallBack endFunc = null, object endCallParam = null, object attachObj = null)
    {
        // A transport path is used only if it has at least three points. The component is added
        // when the creature does not have one yet.
        if (path.Count > 2)
        {
            SceneTransportMoveComponent scenComp = co.GetComponent<SceneTransportMoveComponent>() as SceneTransportMoveComponent;
            if (scenComp == null)
            {
                scenComp = co.AddComponent(SceneTransportMoveComponent.CompName, SceneTransportMoveComponent.GetNewComp()) as SceneTransportMoveComponent;
            }
            scenComp.StartMoveTransport(path, offDis, targerId, endFunc, endCallParam, attachObj);
        }
    }

    /// <summary>
    /// 底层寻路接口
    /// </summary>
    /// <param name="vStart">开始点</param>
    /// <param name="vEnd">结束点</param>
    /// <param name="paths">路径</param>
    /// <param name="targetID">请求者目标id</param>
    /// <param name="offDis">请求者目标多远</param>
    /// <returns>结果</returns>
    public bool SearchPath(CreatureObject co, Vector3 vStart, Vector3 vEnd, ref List<Vector3> paths, ulong targetID, float offDis, bool isCheckCanTransport = false)
    {
        if (!m_CanSearchNow)
        {
            return false;
        }

        // Like the asynchronous route, a pending transport queue is cleared unless the component
        // is waiting for its next move.
        SceneTransportMoveComponent scenComp = co.GetComponent<SceneTransportMoveComponent>() as SceneTransportMoveComponent;
        if (scenComp != null && !scenComp.IsRequestNextMove)
        {//清除传送点队列
            scenComp.ClearTransportPath();
        }
        
        // If the search fails, paths is left untouched and false is returned.
        bool isSucc = this.m_SyncProcess.SearchPath(vStart, vEnd, isCheckCanTransport);
        if (!isSucc)
        {
            return false;
        }
        // The caller's list and the shared transport list are cleared before the new results are
        // copied in.
        paths.Clear();
        this.m_SyncData.m_TransportPath.Clear();
        this.m_SyncData.m_TargerId = targetID;
        this.m_SyncData.m_OffDis = offDis;
        this.m_SyncProcess.GetFinalPath(ref paths);

        // CheckPath can edit paths in place and can reject it. On rejection, paths keeps whatever
        // it holds and no transport path is started.
        isSucc = this.m_SyncData.CheckPath(ref paths);

        if (!isSucc)
        {
            return false;
        }
        // The transport path is passed on without offDis, target or callbacks, so the component
        // gets their default values.
        this.m_SyncProcess.GetFinalTransportPath(ref this.m_SyncData.m_TransportPath);
       
        CheckTransportPath(co, this.m_SyncData.m_TransportPath);

        return isSucc;
    }

    /// <summary>
    /// 底层异步寻路接口
    /// </summary>
    public void AsyncSearchPath(CreatureObject co, Vector3 StartPos, Vector3 EndPos, SearchPathCallBack callback, ulong m_TargetID = 0, float offDis = 0, Action.SubAction.MovementActionEndCallBack endCall = null, object endCallParam = null, object attachObj = null, bool isCheckCanTransportSearch = false, bool isCLear = false)
    {
        // Forwards every argument to AsyncSearchPathController, which receives the callback along
        // with them.
        CoreSingleton<AsyncSearchPathController>.Instance.SearchPath(co, StartPos, EndPos, m_TargetID, offDis, endCall, endCallParam, attachObj, callback, isCheckCanTransportSearch, isCLear);
    }
}
