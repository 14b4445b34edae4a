/*
 * Finds grid paths with A* over the shared map in AStarRawData. Each finder keeps its own int copy
 * of that map, and a search overwrites cells in it with open and closed markers. A search first
 * tries a direct line. If that fails, it moves a blocked start or end to the nearest open cell on
 * the line between them, runs InnerSearchPath, and compresses the cell path in SimplePath into
 * m_SimplePath. Callers read the result through GetPathNodeCount and GetPathNode until the next
 * search overwrites it. Init fills the direction table, and InitBlockData must allocate the work
 * buffer before any search.
 */
using System.Collections.Generic;
using UnityEngine;

public class AStarPathFinder
{
    private bool m_IsStop = false;
    /// <summary>
    /// Raw cell-by-cell path from start to end, filled by InnerSearchPath; m_CleanPath and
    /// m_SimplePath are its two compressed stages, and m_iPathIndex counts whichever stage was
    /// built last.
    /// </summary>
    private List<Vector2> m_pPath = new List<Vector2>();
    private List<Vector2> m_CleanPath = new List<Vector2>();
    private List<Vector2> m_SimplePath = new List<Vector2>();
    private int m_iPathIndex = 0;

    /// <summary>
    /// Closed nodes in the order they were expanded; path rebuilding walks this list backwards and
    /// relies on each parent being closed before its children.
    /// </summary>
    private List<PathNode> m_pClose = new List<PathNode>();
    private int m_iCloseIndex = 0;

    /// <summary>
    /// Only the first m_iOpenIndex entries are live open nodes; the list can hold more entries than
    /// that, because removed slots are not shrunk away.
    /// </summary>
    private List<PathNode> m_pOpen = new List<PathNode>();
    private int m_iOpenIndex = 0;

    /// <summary>
    /// Working copy of the map: 0 free, 1 solid, CLOSE_VALUE + i for the i-th closed node and
    /// OPEN_MASK + i for the node in open slot i, so one lookup gives a cell's state and its list
    /// index.
    /// </summary>
    private int[] m_pBlockData;

    /// <summary>
    /// Cells written by the last LineFromPoints call, with m_iLinePathIndex as the count; a line
    /// must span at most MAX_SEARCH_STEP cells to fit.
    /// </summary>
    private Vector2[] m_LinePath = new Vector2[AStarRawData.MAX_SEARCH_STEP];
    private int m_iLinePathIndex = 0;

    /// <summary>
    /// The first four entries are orthogonal steps costing 10 and the last four are diagonal steps
    /// costing 14 in CalcG; every entry is zero until Init runs.
    /// </summary>
    private Vector2[] m_Direction = new Vector2[8];

    /// <summary>
    /// When false, SimplePath passes the raw cell path through unchanged.
    /// </summary>
    public bool m_NeedSimplePath = true;


    public delegate bool IsStraightPathDelegate(int x1, int y1, int x2, int y2);

    /// <summary>
    /// When set, this replaces the built-in line test, both for the direct-line shortcut and for
    /// path simplification.
    /// </summary>
    public IsStraightPathDelegate m_IsStraightPath;

    public delegate bool GetCanTransportPoint(Vector2 ptstart, Vector2 ptend, ref Vector2 TransportPoint);

    /// <summary>
    /// Given the original start and the possibly adjusted end, returns true and writes an
    /// alternative target into the ref argument.
    /// </summary>
    public GetCanTransportPoint m_GetCanTransportPoint;

    public bool IsStop
    {
        get { return m_IsStop; }
        set { m_IsStop = value; }
    }

    public void Init()
    {
        AStarRawData.Instance.RegisterFinder(this);

        m_Direction[0] = new Vector2(-1, 0);
        m_Direction[1] = new Vector2(1, 0);
        m_Direction[2] = new Vector2(0, -1);
        m_Direction[3] = new Vector2(0, 1);
        m_Direction[4] = new Vector2(-1, -1);
        m_Direction[5] = new Vector2(1, -1);
        m_Direction[6] = new Vector2(-1, 1);
        m_Direction[7] = new Vector2(1, 1);
    }

    /// <summary>
    /// Returns true with the path in m_SimplePath, and iSearchPathCount gets the raw cell count
    /// before simplification, or 2 for a direct line.
    /// </summary>
    public bool SearchPath(Vector2 ptstart, Vector2 ptend, int iMaxStep, out int iSearchPathCount)
    {
        // The direct-line shortcut skips ResetBlockData, because it does not touch the working
        // grid.
        if (IsStraightPath((int)ptstart.x, (int)ptstart.y, (int)ptend.x, (int)ptend.y))
        {
            m_SimplePath.Clear();
            m_SimplePath.Add(ptstart);
            m_SimplePath.Add(ptend);

            m_iPathIndex = 2;
            iSearchPathCount = 2;
            return true;
        }

        // This reset must come before IsSpaceCell, which reads the working grid and could
        // otherwise see markers left by an earlier search.
        ResetBlockData();

        Vector2 ptRealStart = ptstart;
        if (!IsSpaceCell((int)ptstart.x, (int)ptstart.y))
        {
            ptRealStart = SearchCloseSpace((int)ptstart.x, (int)ptstart.y, (int)ptend.x, (int)ptend.y);
        }

        // Here the open start is already the end, so a two-point path is returned.
        if (ptRealStart == ptend)
        {
            m_SimplePath.Clear();
            m_SimplePath.Add(ptstart);
            m_SimplePath.Add(ptend);
            m_iPathIndex = 2;
            iSearchPathCount = 2;
            return true;
        }

        // A blocked end is pulled back along the line toward the start, onto the first open cell
        // nearest the end.
        if (!IsSpaceCell((int)ptend.x, (int)ptend.y))
        {
            ptend = SearchCloseSpace((int)ptend.x, (int)ptend.y, (int)ptstart.x, (int)ptstart.y);
        }

        // The search runs from ptRealStart, so a blocked start is substituted here.
        bool bSucess = InnerSearchPath(ptRealStart, ptend, iMaxStep);
        iSearchPathCount = m_pPath.Count;


        // Only the result in m_SimplePath survives; the working lists are emptied so they hold
        // nothing between searches.
        m_pClose.Clear();
        m_pOpen.Clear();
        m_pPath.Clear();
        m_CleanPath.Clear();
        return bSucess;
    }

    /// <summary>
    /// Like SearchPath, but when no route exists it first tries a transport target, then routes to
    /// the closed cell nearest the goal.
    /// </summary>
    public bool SearchPathCloseEnd(Vector2 ptstart, Vector2 ptend, int iMaxStep, bool isSearchCanTransport = false)
    {
        if (IsStraightPath((int) ptstart.x, (int) ptstart.y, (int) ptend.x, (int) ptend.y))
        {
            m_SimplePath.Clear();
            m_SimplePath.Add(ptstart);
            m_SimplePath.Add(ptend);

            m_iPathIndex = 2;
            return true;
        }

        m_iPathIndex = 0;
        ResetBlockData();

        Vector2 ptRealStart = ptstart;
        if (!IsSpaceCell((int) ptstart.x, (int) ptstart.y))
        {
            ptRealStart = SearchCloseSpace((int) ptstart.x, (int) ptstart.y, (int) ptend.x, (int) ptend.y);
        }

        if (ptRealStart == ptend)
        {
            m_SimplePath.Clear();
            m_SimplePath.Add(ptstart);
            m_SimplePath.Add(ptend);
            m_iPathIndex = 2;
            return true;
        }

        if (!IsSpaceCell((int) ptend.x, (int) ptend.y))
        {
            ptend = SearchCloseSpace((int) ptend.x, (int) ptend.y, (int) ptstart.x, (int) ptstart.y);
        }


        bool bSucess = InnerSearchPath(ptRealStart, ptend, iMaxStep);

        //找不到路径
        if (!bSucess)
        {
            //找可传送点
            if (isSearchCanTransport && m_GetCanTransportPoint != null)
            {
                Vector2 pti = Vector2.zero;
                bool result = m_GetCanTransportPoint.Invoke(ptstart, ptend, ref pti);
                if (result)
                {
                    ptend = pti;
                    ResetBlockData();
                    bSucess = InnerSearchPath(ptRealStart, ptend, iMaxStep);
                    if (bSucess)
                    {
                        m_pClose.Clear();
                        m_pOpen.Clear();
                        m_pPath.Clear();
                        m_CleanPath.Clear();
                        return true;
                    }
                }
            }

            // The search runs again to rebuild the closed list, because the transport attempt
            // overwrote it.
            ResetBlockData();
            bSucess = InnerSearchPath(ptRealStart, ptend, iMaxStep);
            //找不到那就用离目标最近的点
            Vector2 ptClose = ptstart;
            // Distance is Chebyshev: for cell (5,2) and end (8,9) it is max(3,7) = 7.
            int iDist = Mathf.Max(Mathf.Abs((int)ptClose.x - (int)ptend.x),
                                Mathf.Abs((int)ptClose.y - (int)ptend.y));
            for (int i = 0; i < m_iCloseIndex; ++i)
            {
                int ix = m_pClose[i].x;
                int iy = m_pClose[i].y;

                int idist = Mathf.Max(Mathf.Abs(ix - (int)ptend.x), Mathf.Abs(iy - (int)ptend.y));
                if (idist < iDist)
                {
                    iDist = idist;
                    ptClose = new Vector2(ix, iy);
                }
            }

            // If no expanded cell is nearer than the start, there is no partial route to take, and
            // the failed result is returned.
            if (ptClose == ptstart)
            {
                m_pClose.Clear();
                m_pOpen.Clear();
                m_pPath.Clear();
                m_CleanPath.Clear();
                return bSucess;
            }

            ptend = ptClose;
            ResetBlockData();
            bSucess = InnerSearchPath(ptRealStart, ptend, iMaxStep);
            if (!bSucess)
            {     
                m_pClose.Clear();
                m_pOpen.Clear();
                m_pPath.Clear();
                m_CleanPath.Clear();
                return false;
            }
        }

        // When the search began from a substitute cell, the original start is shifted in at index
        // 0 so the path still begins where the caller asked.
        if (ptRealStart != ptstart)
        {
            LogSystem.Instance.LogError(" search path start in solid!");
            m_SimplePath.Add(Vector2.zero);
            for (var i = m_iPathIndex; i > 0; --i )
            {
                m_SimplePath[i] = m_SimplePath[i - 1];
            }
            m_SimplePath[0] = ptstart;
            ++m_iPathIndex;
        }
        return bSucess;
    }

    /// <summary>
    /// Called through AStarRawData.InitBlockData for every registered finder. A finder registered
    /// after the map was set has no buffer until this runs.
    /// </summary>
    public void InitBlockData()
    {
        int iSize = AStarRawData.Instance.m_iMapWidth*AStarRawData.Instance.m_iMapHeight;
        m_pBlockData = new int[iSize];

    }

    /// <summary>
    /// Array.Copy widens each byte of the origin map into an int, which clears every open and
    /// closed marker from the previous search.
    /// </summary>
    private void ResetBlockData()
    {
        int iSize = AStarRawData.Instance.m_iMapWidth * AStarRawData.Instance.m_iMapHeight;
        System.Array.Copy(AStarRawData.Instance.OriginBlockData, m_pBlockData, iSize);

    }

    /// <summary>
    /// Walks the line from (x1,y1) toward (x2,y2) and returns the first free cell on the origin
    /// map; if none is free, it returns the target itself.
    /// </summary>
    private Vector2 SearchCloseSpace(int x1, int y1, int x2, int y2)
    {
        //在可以行走的直线里找和起始点最近的一个点。
        LineFromPoints(x1, y1, x2, y2);

        for (int i = 0; i < m_iLinePathIndex; i++)
        {
            if (AStarRawData.Instance.IsSpaceCellUseOrigin((int)m_LinePath[i].x, (int)m_LinePath[i].y))
            {
                return m_LinePath[i];
            }
        }
        return new Vector2(x2, y2);
    }

    /// <summary>
    /// Runs A* from ptstart to ptend and fails once either the closed or open count reaches
    /// iMaxStep. On success the path is rebuilt from parent links, reversed into start-to-end
    /// order, and simplified.
    /// </summary>
    private  bool InnerSearchPath(Vector2 ptstart, Vector2 ptend, int iMaxStep)
    {
        m_iPathIndex = 0;


        Vector2 ptTestStart = ptstart;

        int x = (int)(ptend.x);
        int y = (int)(ptend.y);
        bool bSucess = false;
        PathNode xandp = new PathNode();
        m_iCloseIndex = 0;
        m_pClose.Clear();
        m_iPathIndex = 0;

        m_iOpenIndex = 0;
        m_pOpen.Clear();
        PathNode s = new PathNode();
        s.x = (int)(ptTestStart.x);
        s.y = (int)(ptTestStart.y);
        s.gone = 0;
        s.heuristic = CalcH(ptstart, ptend);
        s.f = s.gone + s.heuristic;
        s.px = 0;
        s.py = 0;
        m_pOpen.Add(s);
        m_iOpenIndex++;
        while (m_iOpenIndex > 0)
        {
            int iwhich = SearchBest();
            PathNode temp = m_pOpen[iwhich];
        
            m_pClose.Add(temp);
            // Marking the cell closed with its index keeps later neighbour checks from reopening
            // it.
            SetBlockDataFromKey(m_pClose[m_iCloseIndex].x, m_pClose[m_iCloseIndex].y, AStarRawData.CLOSE_VALUE + m_iCloseIndex);
            m_iOpenIndex--;
            PathNode st;
            // The last live open node fills the removed slot, so its grid marker is rewritten to
            // its new index.
            if (iwhich != m_iOpenIndex)
            {
                st = m_pOpen[iwhich];
                PathNode ed = m_pOpen[m_iOpenIndex];
                m_pOpen[iwhich] = m_pOpen[m_iOpenIndex];
                SetBlockDataFromKey(m_pOpen[m_iOpenIndex].x, m_pOpen[m_iOpenIndex].y, AStarRawData.OPEN_MASK + iwhich);
            }
            if (m_pClose[m_iCloseIndex].x == x && m_pClose[m_iCloseIndex].y == y)
            {
                m_iCloseIndex++;
                bSucess = true;
                break;
            }
            m_iCloseIndex++;

            // Checking the step cap after the goal test lets a goal reached on the last allowed
            // step still succeed.
            if (m_iCloseIndex >= iMaxStep)
            {
                return false;
            }


            Vector2 ptclose = new Vector2(m_pClose[m_iCloseIndex - 1].x, m_pClose[m_iCloseIndex - 1].y);

      
            int ib_state;
            for (int i = 0; i < 8; i++)
            {
                Vector2 t = ptclose + m_Direction[i];

                if (!AStarRawData.Instance.PointInMap(t))
                {
                    continue;
                }

                ib_state = GetBlockData((int)t.x, (int)t.y);
                // Solid cells are skipped here; free cells, open markers and closed markers go on
                // to the checks below.
                if (ib_state == AStarRawData.SOLID_VALUE) {
                    continue;
                }
                // This also stops diagonal moves that would cut a blocked corner.
                if (!AStarRawData.Instance.CanPass2Grid((int)ptclose.x, (int)ptclose.y, (int)t.x, (int)t.y))
                {
                    continue;
                }

                var gone = m_pClose[m_iCloseIndex - 1].gone + CalcG(ptclose, t);
                var h = CalcH(t, ptend);
                var f = gone + h;
                var px = m_pClose[m_iCloseIndex - 1].x;
                var py = m_pClose[m_iCloseIndex - 1].y;
                var nx = (int)t.x;
                var ny = (int)t.y;

                xandp.gone = gone;
                xandp.heuristic = h;
                xandp.f = f;
                xandp.px = px;
                xandp.py = py;
                xandp.x = nx;
                xandp.y = ny;

                // If the new route to an already-open cell is cheaper, its g, f and parent are
                // lowered in place; the heuristic stays the same.
                if (ib_state >= AStarRawData.OPEN_MASK)
                {
                    var inopen_which = ib_state - AStarRawData.OPEN_MASK;

                    if (gone < m_pOpen[inopen_which].gone)
                    {
                        st = m_pOpen[inopen_which];

                        st.gone = gone;
                        st.f = gone + m_pOpen[inopen_which].heuristic;
                        st.px = px;
                        st.py = py;

                        m_pOpen[inopen_which] = st;
                    }
                }



                // Free cells have values below CLOSE_VALUE, so only unvisited cells are added;
                // open cells have values above OPEN_MASK and closed cells fall between, so neither
                // is added again.
                if (ib_state < AStarRawData.CLOSE_VALUE)
                {
                    if (m_iOpenIndex >= iMaxStep)
                    {
                        return false;
                    }
                    m_pOpen[m_iOpenIndex] = xandp;
                    m_pOpen.Add(xandp);
                    SetBlockData(t, AStarRawData.OPEN_MASK + m_iOpenIndex);
                    m_iOpenIndex++;
                }
            }
        }

        if (bSucess)
        {
             m_iPathIndex = 0;

            m_pPath.Clear();
        
            // The goal is the last closed entry; from there the loop moves backwards, keeping each
            // entry whose coordinates match the parent being looked for.
            m_iCloseIndex--;

            int px = m_pClose[m_iCloseIndex].px;
            int py = m_pClose[m_iCloseIndex].py;
            m_pPath.Add(new Vector2(m_pClose[m_iCloseIndex].x, m_pClose[m_iCloseIndex].y));
            m_iPathIndex++;
            while (m_iCloseIndex > 0)
            {
                m_iCloseIndex--;
                if (m_pClose[m_iCloseIndex].x == px && m_pClose[m_iCloseIndex].y == py)
                {
                    m_pPath.Add(new Vector2(m_pClose[m_iCloseIndex].x, m_pClose[m_iCloseIndex].y));
               
                    m_iPathIndex++;
                    px = m_pClose[m_iCloseIndex].px;
                    py = m_pClose[m_iCloseIndex].py;
                }
            }
            // The path was collected goal-first; swapping mirrored pairs turns it into start-first
            // order.
            for (int i = 0; i < m_iPathIndex / 2; i++)
            {
                Vector2 t = m_pPath[i];
                m_pPath[i] = m_pPath[m_iPathIndex - 1 - i];
                m_pPath[m_iPathIndex - 1 - i] = t;

            }
            SimplePath();

        }
        return bSucess;
    }


    /// <summary>
    /// Example: (2,3) to (2,4) costs 10, while (2,3) to (3,4) costs 14.
    /// </summary>
    private int CalcG(Vector2 ptFrom, Vector2 ptTo)
    {
        return ptFrom.x == ptTo.x || ptFrom.y == ptTo.y ? 10 : 14;
    }
    /// <summary>
    /// The heuristic is Manhattan distance times 10; for (0,0) to (3,2) it is (3+2)*10 = 50.
    /// </summary>
    private int CalcH(Vector2 ptFrom, Vector2 ptTo)
    {
        return (Mathf.Abs((int)ptTo.x - (int)ptFrom.x) + Mathf.Abs((int)ptTo.y - (int)(ptFrom.y))) * 10;
    }

    /// <summary>
    /// Linear scan for the lowest f among the live open entries; ties keep the earliest slot. At
    /// least one live entry is required.
    /// </summary>
    private int SearchBest()
    {
        int i,k;
        int min = m_pOpen[0].f;
        k = 0;
        for (i = 1; i < m_iOpenIndex; i++)
        {
            if (m_pOpen[i].f < min)
            {
                min = m_pOpen[i].f;
                k = i;
            }
        }
        return k;
    }

    private void PathNodeCopy(ref PathNode Dest, ref PathNode Src)
    {
        Dest.f = Src.f;
        Dest.gone = Src.gone;
        Dest.heuristic = Src.heuristic;
        Dest.px = Src.px;
        Dest.py = Src.py;
        Dest.x = Src.x;	
        Dest.y = Src.y;
    }

    /// <summary>
    /// The grid is row-major: cell (X,Y) is at Y*width + X.
    /// </summary>
    private void SetBlockDataFromKey(int X,int Y,int iValue)
    {
        int width = AStarRawData.Instance.m_iMapWidth;
        m_pBlockData[Y*width + X] = iValue;
    }

    private void SetBlockData(Vector2 pt, int iValue)
    {
        int width = AStarRawData.Instance.m_iMapWidth;
        m_pBlockData[(int)pt.y * width + (int)pt.x] = iValue;
    }

    private int GetBlockData(int ix, int iy)
    {
        int width = AStarRawData.Instance.m_iMapWidth;
        return m_pBlockData[iy * width + ix ];
    }

    /// <summary>
    /// Reads the working grid, so it reflects the origin map only right after ResetBlockData.
    /// </summary>
    private bool IsSpaceCell(int ix, int iy)
    {
        if (!(ix >= 0 && iy >= 0 && ix < AStarRawData.Instance.m_iMapWidth && iy < AStarRawData.Instance.m_iMapHeight))
        {
            return false;
        }

        int width = AStarRawData.Instance.m_iMapWidth;
      
        return m_pBlockData[iy * width + ix] == AStarRawData.SPACE_VALUE;
    }

    public int GetPathNodeCount()
    {
        return m_iPathIndex;
    }

    /// <summary>
    /// Valid for 0 up to GetPathNodeCount() - 1 after a successful search.
    /// </summary>
    public Vector2 GetPathNode(int iIndex)
    {
        return m_SimplePath[iIndex];
    }

    /// <summary>
    /// Paths of two points or fewer are copied as they are. Longer paths go through two passes: the
    /// first merges runs of equal step direction, and the second drops corners that the line test
    /// can see past.
    /// </summary>
    private void SimplePath()
    {
        if (m_iPathIndex <= 2 || !m_NeedSimplePath)
        {
            m_SimplePath.Clear();
            for (int i = 0; i < m_iPathIndex; i++)
            {
                m_SimplePath.Add(m_pPath[i]);
            }
            return;
        }

        // 合并多个直线的节点
        var s = m_pPath[0];
        // The starting value -10 differs from every real step, so the second point always opens a
        // new segment.
        var lastDx = -10;
        var lastDy = -10;
        var k = 0;
        m_CleanPath.Clear();

        for (var i = 0; i < m_iPathIndex; ++i)
        {
            var h = m_pPath[i];
            if (i == 0)
            {
                m_CleanPath.Add(h);
                k++;
            }
            else
            {
                var dx = (int)h.x - (int)s.x;
                var dy = (int)h.y - (int)s.y;

                // Example: cells (0,0),(1,0),(2,0),(3,1) have steps (1,0),(1,0),(1,1), so the
                // cleaned path is (0,0),(2,0),(3,1).
                if (dx != lastDx || dy != lastDy)
                {
                    lastDx = dx;
                    lastDy = dy;
                    m_CleanPath.Add(h);
                    k++;
                }
                else
                {
                    m_CleanPath[k - 1] = h;
                }
            }
            s = h;
        }
        m_iPathIndex = k;

        // A path of more than two cells always cleans to at least two points, so m_CleanPath[1]
        // exists.
        var j = 0;
        s = m_CleanPath[j];
        m_SimplePath.Clear();
        k = 0;
        m_SimplePath.Add(s);
        k++;
        var ktemp = m_CleanPath[1];
        m_SimplePath.Add(ktemp);
        k++;
        var i1 = 2;
        while (i1 < m_iPathIndex)
        {
            ktemp = m_CleanPath[i1];
            // While the anchor s can still see the current point, that point replaces the last
            // output point.
            if (IsStraightPath((int)s.x, (int)s.y, (int)ktemp.x, (int)ktemp.y))
            {
                m_SimplePath[k - 1] = ktemp;
            }
            else
            {
                m_SimplePath.Add(ktemp);
                k++;
                // On a blocked view, the new anchor is the point just before the one added, and
                // later sight checks start from there.
                j = i1 - 1;
                s = m_CleanPath[j];
            }
            i1++;
        }
        m_iPathIndex = k;
    }

    /// <summary>
    /// Samples cell centres along the major axis. Example: (0,0) to (4,2) visits
    /// (0,0),(1,1),(2,1),(3,2) and then checks the final step to (4,2). Each step must pass
    /// CanPass2Grid.
    /// </summary>
    private bool IsStraightPath(int x1, int y1, int x2, int y2)
    {
        if (m_IsStraightPath != null)
        {
            return m_IsStraightPath(x1, y1, x2, y2);
        }

        float relativeX = x2 - x1;
        float relativeY = y2 - y1;

        float absRelX = Mathf.Abs(relativeX);
        float absRelY = Mathf.Abs(relativeY);

        float relativeRatio;
        int iLoopStep;

        // The major axis advances by exactly 1 per sample, and the other axis advances by the
        // slope ratio.
        if (absRelX > absRelY)
        {
            iLoopStep = (int)(absRelX);
            relativeRatio = relativeY / relativeX;

            relativeX = relativeX > 0 ? 1 : -1;
            relativeY = relativeX * relativeRatio;
        }
        else
        {
            iLoopStep = (int)(absRelY);
            relativeRatio = relativeX / relativeY;

            relativeY = relativeY > 0 ? 1 : -1;
            relativeX = relativeY * relativeRatio;
        }

        // Adding 0.5 samples at cell centres, so truncation picks the cell the line passes
        // through.
        absRelX = x1 + 0.5f;
        absRelY = y1 + 0.5f;

        int ilastX = x1, ilastY = y1;

        for (int i = 0; i < iLoopStep; ++i)
        {
            int idx = (int)(absRelX + i * relativeX);
            int idy = (int)(absRelY + i * relativeY);

            if (!AStarRawData.Instance.CanPass2Grid(ilastX, ilastY, idx, idy))
            {
                return false;
            }

            ilastX = idx;
            ilastY = idy;
        }

        // For a zero-length line the loop does not run, and this check of a cell against itself
        // returns true.
        if (!AStarRawData.Instance.CanPass2Grid(ilastX, ilastY, x2, y2))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns false with pos set to the first blocked cell on the line, start included; otherwise
    /// returns true with pos set to the end.
    /// </summary>
    public bool FindStraightPathAviliabaleCell(int x1, int y1, int x2, int y2, ref Vector2 pos)
    {
        LineFromPoints(x1, y1, x2, y2);

        int ilength = m_iLinePathIndex;
        for (int i = 0; i < ilength; i++)
        {
            if (!AStarRawData.Instance.IsSpaceCellUseOrigin((int)m_LinePath[i].x, (int)m_LinePath[i].y))
            {
                pos = m_LinePath[i];
                return false;
            }
        }
        pos = new Vector2(x2, y2);
        return true;
    }

    /// <summary>
    /// Bresenham line from (x1,y1) to (x2,y2), both ends included. Example: (0,0) to (3,1) gives
    /// (0,0),(1,0),(2,1),(3,1).
    /// </summary>
    public int LineFromPoints(int x1, int y1, int x2, int y2)
    {
        m_iLinePathIndex = 0;

        if (x1 == x2 && y1 == y2)
        {
            m_LinePath[m_iLinePathIndex++] = new Vector2(x1, y1);
            return m_iLinePathIndex;
        }

        int iAbsX = System.Math.Abs(x1 - x2);
        int iAbsY = System.Math.Abs(y1 - y2);

        // Steep lines swap their axes so the loop always steps along the longer axis; ixy records
        // this, and the swap is undone when points are written.
        int ixy = 0;
        if (iAbsX < iAbsY)
        {
            ixy = 1;
            SwapInt(ref x1, ref y1);
            SwapInt(ref x2, ref y2);
            SwapInt(ref iAbsX, ref iAbsY);
        }
        int ixstep = x2 - x1 > 0 ? 1 : -1;
        int iystep = y2 - y1 > 0 ? 1 : -1;

        int ix = x1;
        int iy = y1;
        // c is the error term. It starts at 2dy - dx and grows by 2dy per step, and when it
        // reaches zero or more, y steps and it gains 2(dy - dx).
        int i2 = iAbsY*2;
        int i2absX = (iAbsY - iAbsX)*2;
        int c = iAbsY*2 - iAbsX;

        if (ixy == 1)
        {
	        while (ix != x2)
            {
                m_LinePath[m_iLinePathIndex++] = new Vector2(iy, ix);

                if (c < 0)
                {
                    c += i2;
                }
                else
                {
                    iy += iystep;
                    c += i2absX;
                }
		        ix += ixstep;
	        }
        }
        else
        {
            while (ix != x2)
            {
                m_LinePath[m_iLinePathIndex++] = new Vector2(ix, iy);

                if (c < 0)
                {
                    c += i2;
                }
                else
                {
                    iy += iystep;
                    c += i2absX;
                }
                ix += ixstep;
            }
        }

        // The loop stops before x2, so the end cell is appended here unless it is already last.
        Vector2 ptLast = ixy == 1 ? new Vector2(y2, x2) : new Vector2(x2, y2);
        if (m_LinePath[m_iLinePathIndex-1] != ptLast)
        {
            m_LinePath[m_iLinePathIndex++] = ptLast;
        }
        return m_iLinePathIndex;
    }

    private void SwapInt(ref int ia, ref int ib)
    {
        int iTemp = ia;
        ia = ib;
        ib = iTemp;
    }

    /// <summary>
    /// Reads the buffer from the last LineFromPoints call; the index must be below the count it
    /// returned.
    /// </summary>
    public Vector2 GetLinePathKey(int iIndex)
    {
        return m_LinePath[iIndex];
    }
}
