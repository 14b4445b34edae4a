/*
 * Moves the local player across one or more maps to a target point on the ground, entering portals
 * between maps on the way. InitSearchPath builds a map graph and a table of portal rows from the
 * transport data table. Start asks the graph for a route and calls TryMoveCurScene, which picks
 * either the final point or the nearest portal on the current map and requests an async path. A
 * one-second timer repeats that request until the action-changed event reports the matching
 * movement. endMove then either finishes through Stop or enters the portal, and scene-load and
 * transport events call TryMoveCurScene again on each new map.
 */
using UnityEngine;
using System.Collections.Generic;
using Algorithm;
using Action;
using Action.Base;
using Action.SubAction;
using System;

namespace Automation
{
    /// <summary>
    /// Reached only through Instance, which creates the single object on first use and subscribes
    /// it to the scene, click and account events.
    /// </summary>
    public class AutoSceneMove
    {
        private static AutoSceneMove s_Instance;

        private int m_iDestMapID;
        private float m_fPosX;
        private float m_fPosY;
        private float m_fOffsetDis;
        private bool m_bIsStart;
        private bool m_bPauseMove;
        /// <summary>
        /// Optional waypoints, used from the end of the list, one per TryMoveCurScene call; each
        /// replaces that call's computed goal, and Stop clears the list.
        /// </summary>
        private List<Vector2> m_RecordPoint = new List<Vector2>();//记录自动寻路位置
        private BFSForAdjList m_SearchPath;
        /// <summary>
        /// Map IDs of the current route. The code treats index 0 as the final map, and the next map
        /// after entry i is entry i-1.
        /// </summary>
        private List<int> m_Paths;  //路径
        /// <summary>
        /// Maps from-map ID to to-map ID to row indices (not entry ids) in the LevelTransport
        /// table. Several rows can share one pair, and TryMoveCurScene picks the nearest.
        /// </summary>
        private Dictionary<int, Dictionary<int, List<int>>> m_MoveTable;
        /// <summary>
        /// Set while Stop runs the stop callback, so a Start or Stop made from inside that callback
        /// does nothing.
        /// </summary>
        private bool m_CallBackLock;

        protected StopCallBack m_stopCallBack;       //回调函数
        protected object[] m_stopCallBackParma;      //回调函数参数
        protected MovementActionEndCallBack m_EndMove;
        protected LogicalMessageNotifyCallback m_OnSelfActionChanged;
        protected CustomTimerController.OnTimerEvent m_TryMove;

        private int m_SelfCountryType;              //自己当前国家

        private bool m_isAddActionChangedEvent;

        /// <summary>
        /// Index of the current level in m_Paths, refreshed by each TryMoveCurScene and read by
        /// endMove to tell the final leg from a portal leg.
        /// </summary>
        private int m_curMapIndex;
        private CustomTimer m_Timer;
        /// <summary>
        /// Goal of the current leg on the ground plane; the target's Y coordinate is stored in z
        /// and y stays 0.
        /// </summary>
        private Vector3 m_curSceneMovePos;
        private float m_curOffSetDis;
        /// <summary>
        /// Table id of the portal being walked to, or 0 on the final leg. It is passed with the
        /// path request and comes back to endMove as its parameter.
        /// </summary>
        private int m_curMovePortalID;
        /// <summary>
        /// Movement action started by this class, recorded by OnSelfActionChanged; while it is set,
        /// TryMove stops retrying.
        /// </summary>
        private MovementAction m_moveAction;
        //构造
        private AutoSceneMove()
        {
            m_SearchPath = new BFSForAdjList();
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadEnd, OnLoadedScene, null);         //场景加载完成
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.ClickObject, ClickObject, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.DoubleClickFloor, DoubleClickFloor, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.QuiteAccount, OnQuiteAccount, null);
            // Delegates are built once, so every path request, notify registration and timer
            // listener receives the same instance.
            m_EndMove = new MovementActionEndCallBack(endMove);
            m_OnSelfActionChanged = new LogicalMessageNotifyCallback(OnSelfActionChanged);
            m_TryMove = TryMove;
        }

        public static AutoSceneMove Instance
        {
            get
            {
                if (null == s_Instance) s_Instance = new AutoSceneMove();
                return s_Instance;
            }
        }

        //初始化寻路数据
        public void InitSearchPath()
        {
            // Must run before Start: PathSearchInit queries m_SearchPath and TryMoveCurScene reads
            // m_MoveTable, and both are filled here.
            CreateMoveTable();
            m_SearchPath.ClearData();
            LevelTransportEntry levelTransEntry;
            LevelMapEntry srcMapEntry;
            LevelMapEntry dstMapEntry;
            string[] arr;
            int destMapIndex;
            int iDataTableCount = TableCallLua.Instance.GetDataTableCount(EDatableType.LevelTransport);
            for (int i = 0; i < iDataTableCount; i++)
            {
                levelTransEntry = TableCallLua.Instance.GetEntryByIndexCS(EDatableType.LevelTransport, i) as LevelTransportEntry;
                srcMapEntry = TableCallLua.Instance.GetEntryCS(EDatableType.LevelMap, levelTransEntry.fromID) as LevelMapEntry;
                if (null == srcMapEntry)
                    continue;

                // destID holds one or more map ids joined by '#'; "101#205" gives two edges from
                // fromID, and int.Parse throws on a segment that is not a number.
                arr = levelTransEntry.destID.Split('#');
                for (int j = 0; j < arr.Length; j++)
                {
                    destMapIndex = int.Parse(arr[j]);
                    dstMapEntry = TableCallLua.Instance.GetEntryCS(EDatableType.LevelMap, destMapIndex) as LevelMapEntry;
                    // A destination with no LevelMap entry gets no graph edge, although
                    // CreateMoveTable still records it.
                    if (null == dstMapEntry)
                        continue;
                    // Each edge carries both maps' country types, which Calc later uses together
                    // with the player's own country type.
                    m_SearchPath.SetEdge(levelTransEntry.fromID, srcMapEntry.mapCountryType, destMapIndex, dstMapEntry.mapCountryType);
                }
            }
        }

        private void ClickObject(System.Object value, System.Object attachParam)
        {
            // A click on an object cancels only a trip that is running.
            if (!m_bIsStart)
            {
                return;
            }

            Stop();
        }

        private void DoubleClickFloor(System.Object value, System.Object attachParam)
        {
            // Stop itself returns at once when nothing is running.
            Stop();
        }

        private void CreateMoveTable()
        {
            m_MoveTable = new Dictionary<int, Dictionary<int, List<int>>>();
            int iDataTableCount = TableCallLua.Instance.GetDataTableCount(EDatableType.LevelTransport);
            for (int i = 0; i < iDataTableCount; i++)
            {
                LevelTransportEntry levelTransEntry = TableCallLua.Instance.GetEntryByIndexCS(EDatableType.LevelTransport, i) as LevelTransportEntry;
                if (!m_MoveTable.ContainsKey(levelTransEntry.fromID))
                {
                    m_MoveTable[levelTransEntry.fromID] = new Dictionary<int, List<int>>();
                }
                string[] arr = levelTransEntry.destID.Split('#');
                for (int j = 0; j < arr.Length; j++)
                {
                    if (!m_MoveTable[levelTransEntry.fromID].ContainsKey(int.Parse(arr[j])))
                    {
                        m_MoveTable[levelTransEntry.fromID][int.Parse(arr[j])] = new List<int>();
                    }
                    // The stored value is the row index i, which TryMoveCurScene later reads back
                    // through GetEntryByIndexCS.
                    m_MoveTable[levelTransEntry.fromID][int.Parse(arr[j])].Add(i);
                }
            }
        }

        public int SelfCountryType
        { set { m_SelfCountryType = value; } }

        //寻路操作
        private void PathSearchInit()
        {
            // Searches from the current level to the destination with the country type set through
            // SelfCountryType; Start treats an empty result as no route.
            m_Paths = m_SearchPath.Calc(SceneLoadManager.Instance.LevelID, m_iDestMapID, m_SelfCountryType);

        }


        private void OnQuiteAccount(System.Object value,System.Object attachParam)
        {
            // Clearing the flag makes the next Start register again on the new local player
            // object.
            m_isAddActionChangedEvent = false;
        }

        private void CheckAddActionChangedEvent()
        {
            if (null == PlayerObject.LocalPlayer)
            {
                return;
            }

            // Registers once per login, so repeated Starts add no duplicate handlers.
            if (!m_isAddActionChangedEvent)
            {
                PlayerObject.LocalPlayer.AddNotify("ActionChanged", m_OnSelfActionChanged, null);
                m_isAddActionChangedEvent = true;
            }

        }

        public void Start(int mapID, float fPosX, float fPosY, StopCallBack callBack = null, object[] callBackParma = null, float offset = 0.0f)
        {
            // Calls made from inside Stop's callback are ignored.
            if (m_CallBackLock)
            {
                return;
            }

            if (m_bIsStart)
            {
                // A trip already running is stopped first, and its callback reports the outcome at
                // the current position.
                Stop();
            }

            CheckAddActionChangedEvent();

            //记录目的地
            m_fPosX = fPosX;
            m_fPosY = fPosY;
            m_fOffsetDis = offset;
            m_stopCallBack = callBack;                              //回调函数
            m_stopCallBackParma = callBackParma;                    //回调函数参数
            m_iDestMapID = mapID;                                   //地图
            PathSearchInit();                                       //寻路
            // With no route found, the current map alone is used, so a destination on the current
            // map still works.
            if (m_Paths.Count == 0)
            {
                m_Paths.Add(SceneLoadManager.Instance.LevelID);
            }

            // A one-entry route to another map means no connection exists. The method then returns
            // without starting and without calling the callback; from map 10 to an unconnected map
            // 20 the route is [10] and nothing happens.
            if (m_Paths.Count == 1 && mapID != SceneLoadManager.Instance.LevelID)
            {
                return;
            }
            m_bIsStart = true;

            m_curMapIndex = 0;

            //尝试一次
            TryMoveCurScene();
        }

        private void OnLoadedScene(System.Object value, System.Object attachParam)
        {
            if (!m_bIsStart)
            {
                return;
            }

            // Each loaded scene re-enters the route at whatever map is now current.
            TryMoveCurScene();
        }

        public void OnTransportEffectEnd(System.Object value, System.Object attachParam)
        {
            if (!m_bIsStart)
            {
                return;
            }

            TryMoveCurScene();
        }

        public void SetAutoRecordPoint(List<Vector2> recordpoint)
        {
            // The list is stored by reference, so its entries are removed as they are used and
            // Stop clears the caller's list.
            m_RecordPoint = recordpoint;
        }

        private void TryMoveCurScene()
        {
            // Finding the level by value lets a trip resume after any scene change; a map that is
            // not on the route ends the trip.
            m_curMapIndex = m_Paths.IndexOf(SceneLoadManager.Instance.LevelID);

            if (m_curMapIndex < 0)
            {
                Stop();
                return;
            }

            m_curSceneMovePos = Vector3.zero;
            m_curOffSetDis = 0.0f;
            m_curMovePortalID = 0;


            // Final leg: aim at the target point itself. Index 0 also counts as final, which
            // covers the one-entry route made for a destination on the same map.
            if (m_Paths[m_curMapIndex] == m_iDestMapID || m_curMapIndex == 0)
            {
                m_curSceneMovePos.x = m_fPosX;
                m_curSceneMovePos.z = m_fPosY;
                m_curOffSetDis = m_fOffsetDis;
                Vector3 position = PlayerObject.LocalPlayer.GetPosition();
                double dist = System.Math.Sqrt((position.x - m_fPosX) * (position.x - m_fPosX) + (position.z - m_fPosY) * (position.z - m_fPosY));
                // With offset 2 and the player 1.5 units away after leaving a portal, the trip
                // ends here with no path request.
                if (dist <= m_curOffSetDis) //如果已经到达,这里的判断，是为了防止从传送门出来，正好到达目的
                {
                    Stop();
                    return;
                }
            }
            else
            {
                // Both lookups must succeed; otherwise no portal links this map to the next route
                // entry and the trip stops.
                if (!m_MoveTable.ContainsKey(m_Paths[m_curMapIndex]))
                {
                    Stop();
                    return;
                }

                if (!m_MoveTable[m_Paths[m_curMapIndex]].ContainsKey(m_Paths[m_curMapIndex - 1]))
                {
                    Stop();
                    return;
                }

                LevelTransportEntry leveltransport;
                LevelTransportEntry targetTransportEnter = null;
                List<int> transportEnters = m_MoveTable[m_Paths[m_curMapIndex]][m_Paths[m_curMapIndex - 1]];
                float transportEnterDist = float.MaxValue;
                // Chooses the closest portal row for this map pair, measured on the ground plane:
                // the table's yPos is compared with the player's z.
                for (int i = 0; i < transportEnters.Count; i++)
                {
                    leveltransport = TableCallLua.Instance.GetEntryByIndexCS(EDatableType.LevelTransport, transportEnters[i]) as LevelTransportEntry;
                    if (null != leveltransport)
                    {
                        float dist = Vector2.Distance(new Vector2(leveltransport.xPos, leveltransport.yPos), new Vector2(PlayerObject.LocalPlayer.GetPosition().x, PlayerObject.LocalPlayer.GetPosition().z));
                        if (dist < transportEnterDist)
                        {
                            transportEnterDist = dist;
                            targetTransportEnter = leveltransport;
                        }
                    }
                }

                if (null == targetTransportEnter)
                {
                    Stop();
                    return;
                }

                //找到传送门
                m_curMovePortalID = targetTransportEnter.id;
                m_curSceneMovePos.x = targetTransportEnter.xPos;
                m_curSceneMovePos.z = targetTransportEnter.yPos;
            }

            // Cleared so that TryMove keeps retrying until OnSelfActionChanged records the new
            // movement.
            m_moveAction = null;

            // A waypoint replaces only the goal position; the portal id and offset of the leg stay
            // as computed.
            if (null != m_RecordPoint && m_RecordPoint.Count > 0)
            {
                m_curSceneMovePos.x = m_RecordPoint[m_RecordPoint.Count - 1].x;
                m_curSceneMovePos.z = m_RecordPoint[m_RecordPoint.Count - 1].y;
                m_RecordPoint.RemoveAt(m_RecordPoint.Count - 1);
            }
            
            // Passing `this` as the attach object lets OnSelfActionChanged recognise the
            // MovementAction it produces. The portal id comes back later as the endMove parameter.
            // TryMove retries each second until that movement begins.
            if (null == m_Timer)
            {
                // One timer is kept; a timer still alive from an earlier leg is reused.
                m_Timer = CustomTimerController.Instance.AddListener(m_TryMove, null, 1f);
            }
            SearchPathManager.Instance.StartAsyncFindPath(PlayerObject.LocalPlayer, m_curSceneMovePos, 0, m_curOffSetDis, m_EndMove, m_curMovePortalID, this, true);
        }

        private void TryMove(CustomTimer timer, object paramList)
        {
            // A tick arriving after the timer was released is ignored.
            if (null == m_Timer)
            {
                return;
            }

            if (!m_bIsStart)
            {
                // Stop does not release the timer; it is released here on its next tick.
                CustomTimerController.Instance.RemoveListener(m_Timer);
                m_Timer = null;
                return;
            }

            if (null != m_moveAction)
            {
                CustomTimerController.Instance.RemoveListener(m_Timer);
                m_Timer = null;
                return;
            }

            // During a slip or jump the request is skipped, but the timer keeps running.
            if (m_bPauseMove)
            {
                return;
            }


            SearchPathManager.Instance.StartAsyncFindPath(PlayerObject.LocalPlayer, m_curSceneMovePos, 0, m_curOffSetDis, m_EndMove, m_curMovePortalID, this, true);
        }

        private void OnSelfActionChanged(System.Object value, System.Object param)
        {
            // Either action may be null, so each branch checks the side it reads.
            LogicNotifyData5 data = value as LogicNotifyData5;
            IObjectAction oldAction = data.nowAction as IObjectAction;
            IObjectAction newAction = data.newAction as IObjectAction;

            if (!m_bIsStart)
            {
                return;
            }

            // Only the first matching branch runs, so a movement started by this class is
            // recognised before the pause and resume checks.
            if (null != newAction && newAction is MovementAction && (newAction as MovementAction).AttachOgject == this)
            {
                m_moveAction = newAction as MovementAction;
                CustomTimerController.Instance.RemoveListener(m_Timer);
                m_Timer = null;
                // Listeners receive the current leg's goal, which on a map before the last is a
                // portal position.
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.AutoMoveStartMove, m_curSceneMovePos);
                return;
            }
            else if (null != newAction && (newAction is SlipAction || newAction is JumpAction))
            {
                // Movement stays paused until an action change reports the slip or jump as the old
                // action.
                m_bPauseMove = true;
                return;
            }
            else if (null != oldAction && (oldAction is SlipAction || oldAction is JumpAction))
            {
                m_bPauseMove = false;
                return;
            }
            else if (null != newAction && newAction is IdleAction)
            {
                return;
            }
            else if (null != newAction && newAction is MovementAction && (newAction as MovementAction).AttachOgject != this)
            {
                // A movement started by anything else ends the trip.
                Stop();
                return;
            }

            return;
        }

        private void endMove(bool isSucc, CreatureObject co, object parmar)
        {
            // The timer is dropped on every completion, whether it succeeded or not.
            if (null != m_Timer)
            {
                CustomTimerController.Instance.RemoveListener(m_Timer);
            }
            m_Timer = null;

            if (!isSucc)
            {
                // On failure the trip stays started with no timer, and continues only on a
                // scene-load or transport event.
                return;
            }

            // On the final leg, Stop decides success from the distance to the target.
            if (m_Paths[m_curMapIndex] == m_iDestMapID || m_curMapIndex == 0)
            {
                Stop();
                return;
            }

            // parmar is the portal table id that was passed as m_curMovePortalID with the path
            // request.
            int targetTransport = (int)parmar;
            Vector3 position = PlayerObject.LocalPlayer.GetPosition();
            for (int i = 0; i < LogicObjectManager.Instance.GetPortalListCount(); i++)
            {
                PortalObject portalObject = LogicObjectManager.Instance.GetPortalForIndex(i) as PortalObject;
                if (null != portalObject)
                {
                    if (portalObject.TableID == targetTransport)
                    {
                        Vector3 portalPos = portalObject.GetPosition();
                        double dist = System.Math.Sqrt((position.x - portalPos.x) * (position.x - portalPos.x) + (position.z - portalPos.z) * (position.z - portalPos.z));
                        // Only a portal with that table id within 3 ground units is entered; the
                        // scene load that follows continues the trip. If no such portal is close
                        // enough, nothing more happens.
                        if (dist <= 3)
                        {
                            LogicObjectInterface.Instance.EnterTransport(portalObject);
                            return;
                        }

                    }
                }
            }
        }

        //停止退出
        public void Stop(bool needIdle = false)
        {
            // Returning here while the callback runs stops Stop from re-entering itself through
            // the callback.
            if (m_CallBackLock)
                return;

            if (!m_bIsStart)
                return;

            // needIdle also switches the player to the idle action.
            if (needIdle)
            {
                ActionInterface.Instance.Idle(PlayerObject.LocalPlayer);
            }

            m_bIsStart = false;
            bool bCallBackSuccess = false;

            // Without a local player the distance stays 0, so success then depends only on being
            // on the destination map.
            double dist = 0;
            if (null != PlayerObject.LocalPlayer)
            {
                Vector3 position = PlayerObject.LocalPlayer.GetPosition();
                dist = System.Math.Sqrt((position.x - m_fPosX) * (position.x - m_fPosX) + (position.z - m_fPosY) * (position.z - m_fPosY));
            }

            m_CallBackLock = true;
            //检测当前地图，目的是为了确定导航成功还是失败
            if (m_iDestMapID == SceneLoadManager.Instance.LevelID && dist < 2 + m_fOffsetDis)    //自己停止退出，也算成功
            {
                bCallBackSuccess = true;
                if (null != m_stopCallBack)
                {
                    m_stopCallBack(true, m_stopCallBackParma);      //寻路成功
                }
            }
            else
            {
                bCallBackSuccess = false;
                if (null != m_stopCallBack)
                {
                    m_stopCallBack(false, m_stopCallBackParma);    //寻路失败
                }
            }

            // Callback state is cleared after the call, so each trip reports at most once.
            m_stopCallBack = null;
            m_stopCallBackParma = null;
            m_CallBackLock = false;
            // The timer is left for TryMove, which releases it on its next tick now that
            // m_bIsStart is false.
            m_moveAction = null;
            
            if (null != m_RecordPoint && m_RecordPoint.Count > 0)
            {
                m_RecordPoint.Clear();
            }

            {
                // Sent on every stop with the same success flag the callback received.
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.AutoMoveStop, bCallBackSuccess);
            }

            return;
        }

        public bool IsStart()
        {
            return m_bIsStart;
        }

        public List<Vector3> GetCurScenePath()
        {
            if (!m_bIsStart)
            {
                return null;
            }

            // Returns null until OnSelfActionChanged has recorded the movement of the current leg.
            if (null == m_moveAction)
            {
                return null;
            }

            return m_moveAction.GetPath();
        }


        public void ClearMemory()
        {
            // do nth when free memory
        }


    }
}
