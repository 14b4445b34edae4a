/*
 * Keeps the map components every controller draws, one MapDrawCtrl per id, and a dotted auto-move
 * route. The route is built from the auto-move scene path on the first GetAutoMovePathSpan call
 * after a start or stop message has reset the span, and is then reused. Each later call only moves
 * the span start forward to a dot near the player. OnCtrlStateChange folds the controllers'
 * running flags into one state and broadcasts MapDrawStateChange when it flips.
 */
using System.Collections.Generic;
using UnityEngine;

public class MapDrawMgr : CoreSingleton<MapDrawMgr>
{
    /// <summary>
    /// Initial size of the dot buffer. CalcAutoMovePath enlarges the buffer when a route needs
    /// more dots than it holds.
    /// </summary>
    public static int autoMoveDrawPathMaxNum = 128;

    protected bool m_isRun = false;
    protected List<MapDraw.MapDrawComp> m_comps = new List<MapDraw.MapDrawComp>();
    protected Dictionary<int, MapDrawCtrl> m_ctrls = new Dictionary<int, MapDrawCtrl>();

    // 画路径点
    public float pointDis = 12f; // 点绘制的间距
    public float pointEndMinDis = 16f; // 结束点缩短的间距
    /// <summary>
    /// Shared route buffer. EnsureAutoMovePathSize may replace it with a larger array, so callers
    /// must fetch it again rather than hold an old reference.
    /// </summary>
    protected Vector2[] m_autoMoveDrawPath = new Vector2[autoMoveDrawPathMaxNum];
    /// <summary>
    /// x is the first dot still ahead of the player and y is one past the last dot; zero means no
    /// route has been built.
    /// </summary>
    protected Vector2 m_autoMoveDrawPathSpan = Vector2.zero;
    /// <summary>
    /// Scratch values reused by the route calculations.
    /// </summary>
    protected float t_p;
    protected float t_dis;
    protected Vector2 t_pt = Vector2.zero;
    protected Vector2 t_dv = Vector2.zero;

    public MapDrawMgr()
    {
        // Both messages reset the span, which forces the next GetAutoMovePathSpan call to rebuild
        // the route.
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.AutoMoveStartMove, OnAutoMoveStart, null);
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.AutoMoveStop, OnAutoMoveStop, null);
    }

    public virtual void AddComp(MapDraw.MapDrawComp comp)
    {
        // Duplicates are ignored, so a component is drawn once per controller on each update.
        if (m_comps.Contains(comp))
        {
            return;
        }
        m_comps.Add(comp);
    }
    public virtual void RemoveCom(MapDraw.MapDrawComp com)
    {
        m_comps.Remove(com);
    }

    public virtual MapDrawCtrl GetCtrl(int mapDrawID)
    {
        MapDrawCtrl ctrl = null;
        // A missing id gets a new controller, cached so later calls with that id return the same
        // instance.
        m_ctrls.TryGetValue(mapDrawID, out ctrl);
        if (ctrl == null)
        {
            ctrl = new MapDrawCtrl(mapDrawID);
            m_ctrls[mapDrawID] = ctrl;
        }
        return ctrl;
    }
    public virtual int CompsNum
    {
        get { return m_comps.Count; }
    }
    public virtual MapDraw.MapDrawComp GetMapDrawCompByIndex(int index)
    {
        if (index >= 0 && index < m_comps.Count)
        {
            return m_comps[index];
        }
        return null;
    }

    public virtual bool isRun
    {
        get { return m_isRun; }
    }
    public virtual void OnCtrlStateChange()
    {
        bool state = false;

        foreach (var item in m_ctrls)
        {
            if (item.Value.isRun)
            {
                state = true;
                break;
            }
        }

        // Broadcasts only on a change, passing the new state as a boxed bool.
        if (m_isRun != state)
        {
            m_isRun = state;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.MapDrawStateChange, m_isRun);
        }
    }

    protected virtual void OnAutoMoveStart(object value, object attachParam)
    {
        ClearAutoMoveInfo();
    }
    protected virtual void OnAutoMoveStop(object value, object attachParam)
    {
        ClearAutoMoveInfo();
    }
    protected virtual void ClearAutoMoveInfo()
    {
        m_autoMoveDrawPathSpan = Vector2.zero;
    }

    public virtual Vector2 GetAutoMovePathSpan()
    {
        if (!Automation.AutoSceneMove.Instance.IsStart())
        {
            ClearAutoMoveInfo();
        }
        else
        {
            CalcAutoMovePath();
            CalcAutoMoveStartPt();
        }
        return m_autoMoveDrawPathSpan;
    }
    public virtual Vector2[] GetAutoMovePath()
    {
        if (!Automation.AutoSceneMove.Instance.IsStart())
        {
            return null;
        }
        return m_autoMoveDrawPath;
    }

    /// <summary>
    /// 计算自动移动路径
    /// </summary>
    protected virtual void CalcAutoMovePath()
    {
        // A nonzero span means the route for this move is already built; it is rebuilt only after
        // ClearAutoMoveInfo.
        if (m_autoMoveDrawPathSpan != Vector2.zero)
        {
            return;
        }

        m_autoMoveDrawPathSpan.y = 0;

        List<Vector3> path = Automation.AutoSceneMove.Instance.GetCurScenePath();
        // With no path, the span stays zero, so the build is tried again on every call.
        if (path == null || path.Count <= 0)
        {
            return;
        }

        int pathIndex = 1;
        int autoMoveDrawPathIndex = 0;
        for(pathIndex = 1; pathIndex < path.Count; pathIndex++)
        {
            // World x and z become the map's 2D coordinates.
            t_pt.Set(path[pathIndex - 1].x, path[pathIndex - 1].z);
            t_dv.Set(path[pathIndex].x - t_pt.x, path[pathIndex].z - t_pt.y);
            t_dis = Mathf.Ceil(t_dv.magnitude);
            // The step is scaled to length pointDis and rounded up per axis. Example with the
            // defaults, for a segment from (0,0) to (40,0): t_dis is 40 and the step is (12,0).
            // Dots go at 0, 12 and 24, and the loop stops when 16 remains, so no dot is placed
            // within pointEndMinDis of the next waypoint.
            t_p = pointDis / t_dis;
            t_dv.Set(Mathf.Ceil(t_dv.x * t_p), Mathf.Ceil(t_dv.y * t_p));
            EnsureAutoMovePathSize(autoMoveDrawPathIndex);
            m_autoMoveDrawPath[autoMoveDrawPathIndex].Set(t_pt.x, t_pt.y);
            autoMoveDrawPathIndex++;
            while(t_dis > pointEndMinDis)
            {
                t_pt += t_dv;
                EnsureAutoMovePathSize(autoMoveDrawPathIndex);
                m_autoMoveDrawPath[autoMoveDrawPathIndex].Set(t_pt.x, t_pt.y);
                autoMoveDrawPathIndex++;
                t_dis -= pointDis;
            }
        }
        EnsureAutoMovePathSize(autoMoveDrawPathIndex);
        // After the loop pathIndex equals path.Count, so this adds the final waypoint. A
        // single-point path skips the loop and adds just that point.
        m_autoMoveDrawPath[autoMoveDrawPathIndex].Set(path[pathIndex - 1].x, path[pathIndex - 1].z);
        autoMoveDrawPathIndex++;
        // y becomes the dot count, so drawers iterate from x up to y.
        m_autoMoveDrawPathSpan.y = autoMoveDrawPathIndex;
    }

    private void EnsureAutoMovePathSize(int index)
    {
        if (index >= m_autoMoveDrawPath.Length)
        {
            // Doubles the length, or grows further if needed. Example: length 128 and index 128
            // resize to 256, and Array.Resize copies the existing dots.
            System.Array.Resize(ref m_autoMoveDrawPath, Mathf.Max(index + 1, m_autoMoveDrawPath.Length * 2));
        }
    }

    /// <summary>
    /// 计算自动移动路径起始点
    /// </summary>
    protected virtual void CalcAutoMoveStartPt()
    {
        Vector3 pos = PlayerObject.LocalPlayer.GetPosition();
        // Searches forward from the current start, so the start never moves back. A dot counts as
        // reached when its distance, rounded up, is under 5, which means 4 units or less. The
        // first such dot becomes the new start.
        for (int i = Mathf.FloorToInt(m_autoMoveDrawPathSpan.x); i < m_autoMoveDrawPathSpan.y; i++ )
        {
            t_dv.Set(pos.x - m_autoMoveDrawPath[i].x, pos.z - m_autoMoveDrawPath[i].y);
            if (Mathf.Ceil(t_dv.magnitude) < 5)
            {
                m_autoMoveDrawPathSpan.x = i;
                break;
            }
        }
    }
    
    public void ClearMemory()
    {
        // Trims spare capacity in the component list and empties each controller's item pool.
        m_comps.Capacity = m_comps.Count;
        foreach(var item in m_ctrls)
        {
            item.Value.ClearPool();
        }
    }
}
