/*
 * Plans grid paths on the scene block map and then adjusts the results. SearchPathItem carries one
 * request: the creature, its endpoints, a target id, a stop offset, callbacks and a state. The
 * state is set to wait, running or stopped, and any action change on the creature forces it to
 * stopped. CheckPath then shortens the found path so it ends short of the goal or within talk
 * range of an NPC. SearchPathProcess owns the A* finder and the transport-path searcher, and in
 * Init it plugs its own straight-line and transport-point checks into the finder. Init must run
 * before SearchPath so those delegates are in place.
 */
using System;
using System.Collections.Generic;
using Action.Controller;
using UnityEngine;

public class SearchPathItem
{
    /// <summary>
    /// Becomes stoped from Stop or from any ActionChanged notification received after AddToWait.
    /// </summary>
    private SearchPathDataState m_State;

    public CreatureObject m_Co = null;
    public Vector3 m_StartPos = Vector3.zero;
    public Vector3 m_EndPos = Vector3.zero;

    //目标参数
    public ulong m_TargerId = 0;
    /// <summary>
    /// When positive, CheckPath pulls the path end back by this distance and the NPC talk-range
    /// rule is skipped.
    /// </summary>
    public float m_OffDis = 0;
    public Action.SubAction.MovementActionEndCallBack m_EndCall = null;
    public object m_EndCallParam = null;
    public object m_AttachObj = null;
    public bool m_isCheckCanTransport = false;

    public SearchPathCallBack m_CallBack = null;

    public List<Vector3> m_Path = new List<Vector3>();
    /// <summary>
    /// Cleared together with m_Path in ResetData.
    /// </summary>
    public List<Vector3> m_TransportPath = new List<Vector3>();     //记录传送点

    private LogicalMessageNotifyCallback m_ActionChanged;

    public  SearchPathItem()
    {
        // Built once so the same delegate instance goes to AddNotify and RemoveNotify, which lets
        // ResetData unsubscribe it.
        m_ActionChanged = new LogicalMessageNotifyCallback(OnActionChanged);
    }

    public SearchPathDataState State
    {
        get { return m_State; }
    }

    //释放数据
    public void ResetData()
    {
        m_State = SearchPathDataState.none;

        // m_Co is dereferenced here before being cleared, so a creature must be assigned when
        // ResetData runs.
        m_Co.RemoveNotify("ActionChanged", m_ActionChanged);
        m_Co = null;
        m_StartPos = Vector3.zero;
        m_EndPos = Vector3.zero;

        m_TargerId = 0;
        m_OffDis = 0;
        m_EndCall = null;
        m_EndCallParam = null;
        m_AttachObj = null;

        m_CallBack = null;
        m_Path.Clear();
        m_TransportPath.Clear();
    }

    public void AddToWait()
    {
        m_State = SearchPathDataState.wait;

        // From here on, any action change of the creature marks this item stoped through
        // OnActionChanged.
        m_Co.AddNotify("ActionChanged", m_ActionChanged, null);
    }

    public void Run()
    {
        m_State = SearchPathDataState.running;
    }

    public void Stop()
    {
        m_State = SearchPathDataState.stoped;
    }

    void OnActionChanged(object value, object attachParam)
    {
        m_State = SearchPathDataState.stoped;
    }

    /// <summary>
    /// Returns true when the path, possibly shortened in place, should still be walked, and false
    /// when nothing is left to walk. A positive m_OffDis takes precedence, so the NPC rule is
    /// applied only when the offset is zero or less.
    /// </summary>
    public bool CheckPath(ref List<Vector3> path)
    {
        LogicObjectBase TargetObject = null;

        if (m_TargerId > 0)
        {
            TargetObject = LogicObjectManager.Instance.FindObjectFromServerGUID(m_TargerId);
        }

        if (m_OffDis > 0)
        {
            ChangeEndPos(ref path, m_OffDis);
            if (path.Count <= 1)
            {
                return false;
            }
        }
        else if(TargetObject != null && TargetObject is NpcObject)   //针对对话的npc    
        {
            NpcObject npc = TargetObject as NpcObject;

            if (npc.ClassType == ELogicalClass.Npc)
            {
                // Talk range is 1.5 beyond the NPC's volume: a volume of 2 gives 3.5, and a volume
                // of zero or less keeps 1.5.
                float dis = 1.5f;
                if (npc.Volume > 0)
                {
                    dis = npc.Volume + 1.5f;
                }
                ChangeEndPos(ref path, dis);
                // A path with one point means the creature is already within talk range.
                // It turns to face the NPC, starts the conversation if it is the local player, and
                // no movement follows.
                if (path.Count <= 1)
                {
                    // An empty path gives nothing to face from, so it is rejected without turning.
                    if (path.Count == 0)
                    {
                        return false;
                    }
                    Vector3 dir = npc.GetPosition() - path[0];
                    // The height difference is dropped so the creature only turns horizontally.
                    dir.y = 0;
                    dir.Normalize();

                    //强制设置该方向
                    RotateController.Instance.SetObjectForward(m_Co, dir);
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SetSelfForward, dir);

                    if (m_Co == PlayerObject.LocalPlayer)
                    {
                        LogicObjectInterface.Instance.TalkNPC(npc);
                    }

                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Only the final segment is considered. If it is at least radius long, the last point is
    /// pulled back toward the second-to-last point and snapped to ground height. Otherwise the last
    /// point is removed, so a two-point path becomes one point, which CheckPath reads as already in
    /// range. Paths with fewer than two points are left unchanged.
    /// </summary>
    public void ChangeEndPos(ref List<Vector3> path,float radius = 2)
    {
        if (path.Count >= 2)
        {
            Vector3 endPos = path[path.Count - 1];       //尾部的位置

            Vector3 preEndPos = path[path.Count - 2];   //倒数第二个位置

            if (Vector3.Distance(endPos, preEndPos) >= radius)
            {
                endPos = GetLinePointByRadius(preEndPos, endPos, radius);
                endPos.y = PhysicsUtil.GetGroundHeight(endPos);
                path[path.Count - 1] = endPos;
            }
            else if (path.Count >= 2)   //直接去掉倒数第二个.
            {
                // Remove deletes the first element equal to the last point, which is the last one
                // only when that position does not appear earlier in the path.
                path.Remove(path[path.Count - 1]);
            }
        }
    }

    /// <summary>
    /// Walks from ptFrom toward ptTo in the XZ plane with one-unit steps along the longer axis and
    /// returns the last sample still farther than radius from ptTo, with y set to 0. Example: from
    /// (0,0) to (10,0) with radius 2, step 8 is at distance 2 and ends the walk, so (7,0) is
    /// returned. Because the step count is truncated, (0,0) to (2.5,0) with radius 2 returns (0,0).
    /// If the first sample is already within radius, ptTo itself is returned.
    /// </summary>
    private Vector3 GetLinePointByRadius(Vector3 ptFrom, Vector3 ptTo, float radius)
    {
        Vector2 center = new Vector2(ptTo.x, ptTo.z);

        //! 每次步长
        double deltaX = ptTo.x - ptFrom.x;
        double deltaZ = ptTo.z - ptFrom.z;

        double absdeltaX = System.Math.Abs(deltaX);
        double absdeltaZ = System.Math.Abs(deltaZ);
        double k;           //! 直线的斜率
        int len;            //! 行走的总步数

        Vector2 retPos = center;

        // The longer axis advances by exactly ±1 per step while the other advances by the slope,
        // so every sample stays on the line.
        if (absdeltaX > absdeltaZ)
        {
            len = (int)absdeltaX;
            k = deltaZ / deltaX;
            deltaX = (deltaX > 0) ? 1 : -1;
            deltaZ = deltaX * k;
        }
        else
        {
            len = (int)absdeltaZ;
            k = deltaX / deltaZ;
            deltaZ = (deltaZ > 0) ? 1 : -1f;
            deltaX = deltaZ * k;
        }

        double curPosX = ptFrom.x;
        double curPosZ = ptFrom.z;

        double newPosX, newPosZ;
        Vector2 CurPos = Vector2.zero;

        for (int step = 0; step <= len; ++step)
        {
            newPosX = curPosX + step * deltaX;
            newPosZ = curPosZ + step * deltaZ;

            CurPos.x = (float)newPosX;
            CurPos.y = (float)newPosZ;
            float dis = Vector2.Distance(center, CurPos);//求距离
            if (dis <= radius)
            {
                break;
            }
            retPos = CurPos;
        }
        return new Vector3(retPos.x, 0, retPos.y);
    }

}


public class SearchPathProcess
{
    private AStarPathFinder.IsStraightPathDelegate m_IsStraightPathDelegate;
    private AStarPathFinder.GetCanTransportPoint m_GetCanTransportPoint;

    private AStarPathFinder m_Finder;
    private SceneSearchTransportPath m_Sstp;

    public SearchPathProcess()
    {
        m_Finder = new AStarPathFinder();
        m_Sstp = new SceneSearchTransportPath(m_Finder);
        // Kept as fields so Init hands the finder stable delegate instances bound to this object.
        m_IsStraightPathDelegate = new AStarPathFinder.IsStraightPathDelegate(IsCeilStraightPath);
        m_GetCanTransportPoint = new AStarPathFinder.GetCanTransportPoint(GetCanTransportPoint);
    }

    public AStarPathFinder Finder
    {
        get { return m_Finder; }
    }

    public SceneSearchTransportPath Sstp
    {
        get { return m_Sstp; }
    }

    //初始化
    public void Init()
    {
        m_Finder.Init();
        m_Finder.m_IsStraightPath = m_IsStraightPathDelegate;
        m_Finder.m_GetCanTransportPoint = m_GetCanTransportPoint;
    }

    /// <summary>
    /// Clears the previous transport path and returns false if either endpoint's cell is outside
    /// the world. It records the start position and cell for IsCeilStraightPath before running the
    /// finder.
    /// </summary>
    public bool SearchPath(Vector3 vStart, Vector3 vEnd, bool isCheckCanTransport = false)
    {
        m_Sstp.ClearPath();

        Vector2 startCell = SceneBlockData.Instance.WorldPosToCell(vStart);
        if (!SceneBlockData.Instance.InWorldRange(startCell)) return false;

        Vector2 endCell = SceneBlockData.Instance.WorldPosToCell(vEnd);
        if (!SceneBlockData.Instance.InWorldRange(endCell)) return false;
        m_curSearchStartPos = vStart;
        m_curSearchStartCeil = startCell;

        // The result only says whether a path was found; the nodes are read afterwards through
        // GetFinalPath.
        return m_Finder.SearchPathCloseEnd(startCell, endCell, AStarRawData.MAX_SEARCH_STEP, isCheckCanTransport);
    }

    public void GetFinalPath(ref List<Vector3> paths)
    {
        paths.Clear();
        int count = Finder.GetPathNodeCount();
        Vector2 pt;

        for (int i = 0; i < count; ++i)
        {
            pt = m_Finder.GetPathNode(i);
            //不记录block的cell
            if (!SceneBlockData.Instance.IsBlock((int)(pt.x), (int)(pt.y)))
            {
                paths.Add(SceneBlockData.Instance.CellToWorldPos(pt, true));
            }
        }
    }

    public void GetFinalTransportPath(ref List<Vector3> paths)
    {
        m_Sstp.GetFinalPath(ref paths);
    }

    //傻瓜式检查从起点到终点是否是直线路径(只考虑从自身格子出发的情况)
    bool IsCeilStraightPath(int x1, int y1, int x2, int y2)
    {
        // The finder uses this cell-to-cell line check. Both ends use cell positions, except that
        // when x1,y1 is the current search's start cell the exact start position is used, so the
        // first leg is tested from where the creature stands. A start cell of (0,0) equals
        // Vector2.zero, so that cell never gets the substitution.
        Vector3 ptFrom = SceneBlockData.Instance.CellToWorldPos(new Vector2(x1, y1), false);
        Vector3 ptTo = SceneBlockData.Instance.CellToWorldPos(new Vector2(x2, y2), false);

        if (m_curSearchStartCeil != Vector2.zero && m_curSearchStartCeil.x == x1 && m_curSearchStartCeil.y == y1)
        {
            ptFrom = m_curSearchStartPos;
        }

        int blockX;
        int blockY;
        // The blocking cell reported by IsStraightPath is discarded here.
        return IsStraightPath(ptFrom, ptTo, out blockX, out blockY);
    }

    //从ptFrom到ptTo之间是否有block
    public bool IsStraightPath(Vector3 ptFrom, Vector3 ptTo, out int blockX, out int blockY)
    {
        //! 每次步长
        double deltaX = ptTo.x - ptFrom.x;
        double deltaZ = ptTo.z - ptFrom.z;
        double absdeltaX = System.Math.Abs(deltaX);
        double absdeltaZ = System.Math.Abs(deltaZ);
        double k;           //! 直线的斜率
        int len;            //! 行走的总步数

        if (absdeltaX > absdeltaZ)
        {
            len = (int)absdeltaX;
            k = deltaZ / deltaX;
            deltaX = (deltaX > 0) ? 1 : -1;
            deltaZ = deltaX * k;
        }
        else
        {
            len = (int)absdeltaZ;
            k = deltaX / deltaZ;
            deltaZ = (deltaZ > 0) ? 1 : -1f;
            deltaX = deltaZ * k;
        }

        double curPosX = ptFrom.x;
        double curPosZ = ptFrom.z;
        double newPosX, newPosZ;

        Vector2 lastGrid = SceneBlockData.Instance.WorldPosToCell(ptFrom);
        Vector2 newPos2 = Vector2.zero;

        // Samples run from step 0 to len, the truncated run along the longer axis. For a run of
        // 3.7 the last sample is at 3.0, so the cell holding ptTo is tested only if a sample falls
        // inside it.
        for (int step = 0; step <= len; ++step)
        {
            //! 根据直线的是两点式 ax+by+c=0;	y = f(x)----->x-x1/x2-x1=y-y1/y2-y1 计算出在x坐标等于i时，直线的y坐标
            newPosX = ptFrom.x + step * deltaX;
            newPosZ = ptFrom.z + step * deltaZ;

            Vector3 pos = new Vector3((float)newPosX, 0, (float)newPosZ);
            newPos2 = SceneBlockData.Instance.WorldPosToCell(pos);

            //! 像素级判断
            if (SceneBlockData.Instance.IsBlock((int)newPos2.x, (int)newPos2.y))
            {
                blockX = (int)newPos2.x;
                blockY = (int)newPos2.y;
                return false;
            }

            //对角线特殊处理
            if (lastGrid.x != newPos2.x && lastGrid.y != newPos2.y)
            {
                if (SceneBlockData.Instance.IsBlock((int)newPos2.x, (int)lastGrid.y))
                {
                    blockX = (int)newPos2.x;
                    blockY = (int)newPos2.y;
                    return false;
                }
                if (SceneBlockData.Instance.IsBlock((int)lastGrid.x, (int)newPos2.y))
                {
                    blockX = (int)newPos2.x;
                    blockY = (int)newPos2.y;
                    return false;
                }
            }

            //! 更新位置
            lastGrid.x = newPos2.x;
            lastGrid.y = newPos2.y;
            curPosX = newPosX;
            curPosZ = newPosZ;
        }

        // curPos holds the loop's last sample, so this repeats the cell and corner checks on that
        // final point.
        Vector3 pos2 = new Vector3((float)curPosX, 0, (float)curPosZ);
        newPos2 = SceneBlockData.Instance.WorldPosToCell(pos2);

        //最后一个路径点判断
        if (SceneBlockData.Instance.IsBlock((int)newPos2.x, (int)newPos2.y))
        {
            blockX = (int)newPos2.x;
            blockY = (int)newPos2.y;
            return false;
        }

        //对角线特殊处理
        if (lastGrid.x != newPos2.x && lastGrid.y != newPos2.y)
        {
            if (SceneBlockData.Instance.IsBlock((int)newPos2.x, (int)lastGrid.y))
            {
                blockX = (int)newPos2.x;
                blockY = (int)newPos2.y;
                return false;
            }
            if (SceneBlockData.Instance.IsBlock((int)lastGrid.x, (int)newPos2.y))
            {
                blockX = (int)newPos2.x;
                blockY = (int)newPos2.y;
                return false;
            }
        }

        blockX = -1;
        blockY = -1;

        return true;
    }

    //获取直线沿线能停靠的位置
    public bool GetStraightPathAviliabalePos(Vector3 targetPos, Vector3 startPos, ref Vector3 pos)
    {
        // Takes the target first and the start second, but passes them to the finder in
        // start-to-target order. pos is overwritten with the world position of result whether or
        // not the finder reports a usable cell.
        Vector2 mtarget = SceneBlockData.Instance.WorldPosToCell(targetPos);
        Vector2 mStart = SceneBlockData.Instance.WorldPosToCell(startPos);
        Vector2 result = Vector2.zero;
        bool Isvailible = m_Finder.FindStraightPathAviliabaleCell
            ((int)mStart.x, (int)mStart.y, (int)mtarget.x, (int)mtarget.y, ref result);

        pos = SceneBlockData.Instance.CellToWorldPos(result);
        return Isvailible;
    }

    public void SetSimplePath(bool b)
    {
        // Only sets the finder's flag; it takes effect on later searches.
        m_Finder.m_NeedSimplePath = b;
    }

    private bool GetCanTransportPoint(Vector2 ptstart, Vector2 ptend,ref Vector2 TransportPoint)
    {
        // With two or more entries, the second-to-last entry is reported as the transport point.
        // Otherwise TransportPoint is left as given and false is returned.
        List<Vector2> transportList = m_Sstp.GetCanTransportPointPath(ptstart, ptend);
        bool transport = (transportList.Count >= 2);

        if (transport)
        {
            TransportPoint = transportList[transportList.Count-2];
        }

        return (transportList.Count >= 2);
    }


    /// <summary>
    /// Written by SearchPath and read by IsCeilStraightPath during that same search.
    /// </summary>
    private Vector3 m_curSearchStartPos;
    private Vector2 m_curSearchStartCeil;
}
