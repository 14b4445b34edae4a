/*
 * Holds the one shared byte map, its size in cells and the cell codes used by every path finder.
 * It also keeps a list of finders so a new map can allocate each finder's work buffer. Passability
 * tests here read only the origin map, never a finder's working copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class AStarRawData {

    private static AStarRawData m_Instance;

    /// <summary>
    /// Caps a finder's line buffer and is used as a step limit.
    /// </summary>
    public const int MAX_SEARCH_STEP = 60000;

    public const int SPACE_VALUE = 0;
    public const int SOLID_VALUE = 1;
    /// <summary>
    /// CLOSE_VALUE and OPEN_MASK are only written into a finder's working copy. CLOSE_VALUE + i
    /// marks the i-th closed node and OPEN_MASK + i marks open slot i.
    /// </summary>
    public const int CLOSE_VALUE = 22;
    public const int OPEN_MASK = 0x70000000;

    private byte[] m_pOriginBlockData;
    private List<AStarPathFinder>  m_Finders = new List<AStarPathFinder>();

    public int m_iMapWidth = 0;//格子数量
    public int m_iMapHeight = 0;

    public static AStarRawData Instance
    {
        get
        {
            if (m_Instance == null)
            {  
                m_Instance = new AStarRawData();
            }
            return m_Instance;
        }
    }

    public byte[] OriginBlockData
    {
        get { return m_pOriginBlockData; }
        set { m_pOriginBlockData = value; }
    }

    public bool PointInMap(Vector2 pt)
    {
        if (pt.x < 0 || pt.y < 0 || pt.x >= m_iMapWidth || pt.y >= m_iMapHeight)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// The byte array is kept by reference. Each registered finder reallocates its working grid to
    /// the new width times height.
    /// </summary>
    public void InitBlockData(int iw,int ih,byte[] OriginBlockData)
    {
        m_iMapWidth = iw;
        m_iMapHeight = ih;

        m_pOriginBlockData = OriginBlockData;

        for (int i = 0; i < m_Finders.Count; i++)
        {
            m_Finders[i].InitBlockData();
        }
    }

    /// <summary>
    /// The size stays the same, so the new array must have m_iMapWidth * m_iMapHeight cells.
    /// </summary>
    public void ResetOriginBlockData(byte[] OriginBlockData)
    {
        m_pOriginBlockData = OriginBlockData;
    }

    public bool IsSpaceCellUseOrigin(int ix, int iy)
    {
        if (!(ix >= 0 && iy >= 0 && ix < m_iMapWidth && iy < m_iMapHeight))
        {
            return false;
        }
        return m_pOriginBlockData[iy * m_iMapWidth + ix] == SPACE_VALUE;
    }

    /// <summary>
    /// Only the target cell is tested, not the source. A diagonal also needs both corner cells
    /// free: for (0,0) to (1,1), cells (1,1), (0,1) and (1,0) must all be free.
    /// </summary>
    public bool CanPass2Grid(int x1, int y1, int x2, int y2)
    {

        if (x1 == x2)
        {
            if (y1 == y2)
            {
                return true;
            }
            return IsSpaceCellUseOrigin(x2, y2);
        }
        else if (y1 == y2)
        {
	        return IsSpaceCellUseOrigin(x2, y2);
        }
        return IsSpaceCellUseOrigin(x2, y2) && IsSpaceCellUseOrigin(x1, y2) && IsSpaceCellUseOrigin(x2, y1);
    }

    public void ClusterBlockData()
    {

    }

    /// <summary>
    /// A finder that is already in the list is not added twice.
    /// </summary>
    public void RegisterFinder(AStarPathFinder finder)
    {
        int i = m_Finders.IndexOf(finder);
        if (i >= 0) return;
        m_Finders.Add(finder);

    }

    public void UnRegisterFinder(AStarPathFinder finder)
    {
        m_Finders.Remove(finder);
    }
}
