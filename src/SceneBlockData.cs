/*
 * Holds the scene's walkability grid and ground heights, decoded from binary buffers, and overlays
 * groups of dynamic blocking cells on that grid. LoadBlockData reads width, height, base position,
 * cell size and one float per cell. A float.MaxValue cell is blocked (1), every other cell is
 * walkable (0), and every float is kept as that cell's ground height. LoadDynBlockData reads
 * groups of cells keyed by a byte id and opens all of them. RefreshBlockDatas rebuilds the current
 * grid from the original grid plus the open groups and pushes it to AStarRawData. Both loaders
 * share the m_readIndex cursor and the m_TempBytes scratch array, so their decoding must not
 * interleave.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class SceneBlockData
{
    /// <summary>
    /// Created lazily by Instance, which also runs Init, so the first access registers the
    /// scene-load listener.
    /// </summary>
    private static SceneBlockData s_instance = null;
    
    private int m_iSceneWidth;
    private int m_iSceneHeight;
    private Vector3 m_vBase;
    private float m_fCellSize;

    /// <summary>
    /// Static grid as loaded, one byte per cell, indexed row-major as y * width + x. It is never
    /// modified after loading.
    /// </summary>
    Memory.MemoryBuffer m_bOriginalBlockDatas = null;

    /// <summary>
    /// Parallel to the grids: same size and index. Blocked cells hold float.MaxValue here.
    /// </summary>
    private float[] m_fGroundHeights;

    /// <summary>
    /// Cursor into the buffer being decoded. Each loader resets it to 0 before reading.
    /// </summary>
    private int m_readIndex;
    private int m_byteSize;
    private int m_singleSize;
    private int m_int16Size;
    private int m_int32Size;
    /// <summary>
    /// Scratch array that each read overwrites from index 0. It is large enough for any single
    /// read, and reads are at most 4 bytes.
    /// </summary>
    private byte[] m_TempBytes;

    //动态阻挡动态消减的地方
    Dictionary<byte, Vector2[]> m_DynBlockData = new  Dictionary<byte, Vector2[]>();
    /// <summary>
    /// Ids of groups currently applied. A group is applied only when its id is both here and a key
    /// of m_DynBlockData.
    /// </summary>
    List<byte> m_DynBlockOpenList = new List<byte>();
    /// <summary>
    /// Original grid plus every open group. This is what IsBlock and AStarRawData use.
    /// </summary>
    Memory.MemoryBuffer m_bCurBlockDatas = null;

    /// <summary>
    /// RefreshBlockDatas does nothing while this is false. SceneBlockLoader clears it at the start
    /// of each scene load.
    /// </summary>
    bool m_IsBlockLoaded = false;
    public bool IsBlockLoaded
    {
        get
        {
            return m_IsBlockLoaded;
        }
        set
        {
            m_IsBlockLoaded = value;
        }
    }

    public SceneBlockData()
    {
    }

    static public SceneBlockData Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new SceneBlockData();

                s_instance.Init();
            }

            return s_instance;
        }
    }

    // 获取场景宽度
    public int GetSceneWidth()
    {
        return m_iSceneWidth;
    }

    // 获取场景高度
    public int GetSceneHeight()
    {
        return m_iSceneHeight;
    }

    private void Init()
    {
        // Byte counts for the fields ReadBlockData pulls from the binary format.
        m_byteSize = 1;
        m_singleSize = sizeof(float);
        m_int16Size = sizeof(UInt16);
        m_int32Size = sizeof(Int32);
        m_TempBytes = new byte[m_singleSize + m_int32Size];

        // Registered once, so every new scene starts with no dynamic groups.
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.SceneLoadBegin, OnLoadSceneBegin, null);
    }

    /// <summary>
    /// Only the dynamic groups are dropped. The grids stay as they are until the next LoadBlockData
    /// replaces them.
    /// </summary>
    private void OnLoadSceneBegin(object value, object attachParam)
    {
        m_DynBlockData.Clear();
        m_DynBlockOpenList.Clear();
    }

    // 显示阻挡数据
    public void ShowBlockData()
    {
    }

    /// <summary>
    /// Unknown ids and ids already open are ignored. Otherwise the grid is rebuilt so the group's
    /// cells become blocked.
    /// </summary>
    public void AddOpenDynBlock(byte id)
    {
        if (!m_DynBlockData.ContainsKey(id))
        {
            return;
        }

        if (m_DynBlockOpenList.Contains(id))
        {
            return;
        }

        m_DynBlockOpenList.Add(id);
        RefreshBlockDatas();
    }

    public void RemoveOpenDynBlock(byte id)
    {
        // Closing an id that is not open does nothing. Otherwise the grid is rebuilt without that
        // group.
        int pos = m_DynBlockOpenList.IndexOf(id);

        if (pos < 0)
        {
            return;
        }

        m_DynBlockOpenList.RemoveAt(pos);
        RefreshBlockDatas();
    }

    public void CLearOpenDynBlock()
    {
        // Groups stay loaded, so AddOpenDynBlock can reopen them. The rebuild leaves only the
        // static blocking.
        m_DynBlockOpenList.Clear();

        RefreshBlockDatas();
    }

    /// <summary>
    /// Format: repeated records of a 1-byte id, an Int32 byte length, then length / 4 pairs of
    /// UInt16 x and y, decoded in machine byte order by BitConverter. Example: length 8 gives two
    /// cells. A repeated id replaces that group's cells. Every loaded group starts open. The buffer
    /// goes back to the allocator, so the caller must not use it afterwards.
    /// </summary>
    public void LoadDynBlockData(Memory.MemoryBuffer buff)
    {
        if (null == buff)
        {
            return;
        }

        m_DynBlockData.Clear();

        m_readIndex = 0;
        while (m_readIndex < buff.size)
        {
            ReadBlockData(buff, m_byteSize);
            byte pos_id = m_TempBytes[0];

            //数据长度
            ReadBlockData(buff, m_int32Size);

            int len = System.BitConverter.ToInt32(m_TempBytes, 0);

            uint cellX, cellY;

            // Each cell is two UInt16 values, 4 bytes, hence length divided by 2 + 2.
            Vector2[] v2data = new Vector2[len / (2 + 2)];

            for (int i = 0; i < len / (2 + 2); ++i)
            {
                //长度
                ReadBlockData(buff, m_int16Size);
                cellX = System.BitConverter.ToUInt16(m_TempBytes, 0);

                //长度
                ReadBlockData(buff, m_int16Size);
                cellY = System.BitConverter.ToUInt16(m_TempBytes, 0);

                v2data[i] = new Vector2(cellX, cellY);
            }

            m_DynBlockData[pos_id] = v2data;
            m_DynBlockOpenList.Add(pos_id);
        }

        Memory.MemoryAllocator.Instance.RecoverBuffer(buff);
        buff = null;

        RefreshBlockDatas();
    }

    /// <summary>
    /// Copies size bytes from the cursor into the front of m_TempBytes and advances the cursor.
    /// ConstrainedCopy throws if the read runs past buff.bytes.
    /// </summary>
    private void ReadBlockData(Memory.MemoryBuffer buff, int size)
    {
        Array.ConstrainedCopy(buff.bytes, m_readIndex, m_TempBytes, 0, size);
        m_readIndex += size;
    }

    /// <summary>
    /// Layout: Int32 width, Int32 height, float base x, y, z and float cell size (24 bytes), then
    /// width * height floats in row-major order. Example: a 100 x 50 grid has 5000 floats, 20000
    /// bytes after the header. The buffer is recovered at the end, and BlockDataReady is sent once
    /// the grid is live.
    /// </summary>
    public void LoadBlockData(Memory.MemoryBuffer buff)
    {
        if (null == buff)
        {
            return;
        }

        m_readIndex = 0;

        ReadBlockData(buff, m_int32Size);
        m_iSceneWidth = BitConverter.ToInt32(m_TempBytes, 0);

        ReadBlockData(buff, m_int32Size);
        m_iSceneHeight = BitConverter.ToInt32(m_TempBytes, 0);

        //Base
        ReadBlockData(buff, m_singleSize);
        m_vBase.x = BitConverter.ToSingle(m_TempBytes, 0);

        ReadBlockData(buff, m_singleSize);
        m_vBase.y = BitConverter.ToSingle(m_TempBytes, 0);

        ReadBlockData(buff, m_singleSize);
        m_vBase.z = BitConverter.ToSingle(m_TempBytes, 0);

        ReadBlockData(buff, m_singleSize);
        m_fCellSize = BitConverter.ToSingle(m_TempBytes, 0);

        // Both grids are replaced with fresh buffers of one byte per cell. The old ones go back to
        // the allocator.
        ReallocBuffer(ref m_bOriginalBlockDatas, m_iSceneWidth * m_iSceneHeight);
        ReallocBuffer(ref m_bCurBlockDatas, m_iSceneWidth * m_iSceneHeight);

        m_fGroundHeights = new float[m_iSceneWidth * m_iSceneHeight];

        for (int i = 0; i < m_iSceneHeight * m_iSceneWidth; ++i)
        {
            ReadBlockData(buff, m_singleSize);

            float fBlockValue = BitConverter.ToSingle(m_TempBytes, 0);
            // float.MaxValue is the marker for a blocked cell. Any other value is a walkable
            // ground height.
            if (fBlockValue == float.MaxValue)
            {
                m_bOriginalBlockDatas.bytes[i] = 1;
                m_bCurBlockDatas.bytes[i] = 1;
            }
            else
            {
                m_bOriginalBlockDatas.bytes[i] = 0;
                m_bCurBlockDatas.bytes[i] = 0;
            }

            m_fGroundHeights[i] = fBlockValue;

        }

        // AStarRawData first receives the static grid. RefreshBlockDatas then replaces it with the
        // grid that includes the open groups.
        AStarRawData.Instance.InitBlockData(m_iSceneWidth, m_iSceneHeight, m_bOriginalBlockDatas.bytes);
        Memory.MemoryAllocator.Instance.RecoverBuffer(buff);
        buff = null;

        // Set before the refresh, because RefreshBlockDatas returns early while the flag is false.
        m_IsBlockLoaded = true;
        RefreshBlockDatas();

        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.BlockDataReady, null);
    }

    /// <summary>
    /// The previous buffer is returned and a new one of size bytes is taken. Old contents are not
    /// carried over.
    /// </summary>
    protected void ReallocBuffer(ref Memory.MemoryBuffer buffer, int size)
    {
        if (buffer != null)
        {
            Memory.MemoryAllocator.Instance.RecoverBuffer(buffer);
        }

        buffer = Memory.MemoryAllocator.Instance.GetFixedBuffer((uint)size);
    }

    /// <summary>
    /// Restores every cell from the original grid, then marks each cell of each open group as
    /// blocked. Index = y * width + x: with width 100, cell (3, 2) is 203. Indexes at or past width
    /// * height are logged and skipped. Coordinates are UInt16, so they are never negative.
    /// </summary>
    public void RefreshBlockDatas()
    {
        if (!m_IsBlockLoaded)
        {
            return;
        }

        if (null == m_bOriginalBlockDatas)
        {
            return;
        }

        int num = m_iSceneWidth * m_iSceneHeight;
        //开始内存copy
        for (int i = 0; i < num; ++i)
        {
            m_bCurBlockDatas.bytes[i] = m_bOriginalBlockDatas.bytes[i];
        }
        
        //开始打开动态阻挡
        foreach (var item in m_DynBlockData)
        {
            if (m_DynBlockOpenList.Contains(item.Key))
            {
                for (int i = 0; i < item.Value.Length; ++i)
                {
                    int pos = (int)item.Value[i].y * m_iSceneWidth + (int)item.Value[i].x;

                    if (pos < num)
                    {
                        m_bCurBlockDatas.bytes[pos] = 1;
                    }
                    else
                    {
                        LogSystem.Instance.LogError(string.Concat("Error: DYN Block is Oversize, X = ", (int)item.Value[i].x, " Y = ", (int)item.Value[i].y, 
                            ", SceneWidth = ", m_iSceneWidth, " SceneHeight = ", m_iSceneHeight));
                    }
                }
            }
        }

        // The pathfinder gets the current grid after every rebuild.
        AStarRawData.Instance.ResetOriginBlockData(m_bCurBlockDatas.bytes);
    }

    // 世界坐标转换为格子坐标(同一个x，y）其实中心点
    public Vector2 WorldPosToCell(Vector3 vWorldPos)
    {
        // Uses world x and z only and floors, so positions below the base give negative cells.
        // Example: base x 0, cell size 2, x = 5.3 gives cell 2.
        Vector2 sr;
        sr.x = Mathf.FloorToInt((vWorldPos.x - m_vBase.x) / m_fCellSize);
        sr.y = Mathf.FloorToInt((vWorldPos.z - m_vBase.z) / m_fCellSize);

        return sr;
    }

    /// <summary>
    /// Returns the cell's centre: base + index * size + size / 2. Example: cell 2, size 2, base 0
    /// gives 5. Y stays at base y unless calcY asks PhysicsUtil for the ground height.
    /// </summary>
    public Vector3 CellToWorldPos(Vector2 pt, bool calcY = true)
    {
        Vector3 sPos = m_vBase;
        //转换成世界坐标，同一个x，y，的中心点
        sPos.x = m_vBase.x + pt.x * m_fCellSize + m_fCellSize * 0.5f;
        sPos.z = m_vBase.z + pt.y * m_fCellSize + m_fCellSize * 0.5f;

        if (calcY)
        {
            sPos.y = PhysicsUtil.GetGroundHeight(sPos);
        }
        
        return sPos;
    }

    // 是否在世界范围内
    public bool InWorldRange(Vector2 v)
    {
        // Valid cells are 0 to width - 1 and 0 to height - 1.
        if (v.x < 0 || v.x >= m_iSceneWidth)
        {
            return false;
        }

        if (v.y < 0 || v.y >= m_iSceneHeight)
        {
            return false;
        }

        return true;
    }

    public float GetGroundHeight(Vector3 vWorldPos)
    {
        Vector2 vCellPos = WorldPosToCell(vWorldPos);
        if (!InWorldRange(vCellPos))
        {
            // Outside the grid the caller's own y is returned unchanged.
            return vWorldPos.y;
        }

        return m_fGroundHeights[(int)vCellPos.y * m_iSceneWidth + (int)vCellPos.x];
    }

    // 某个格子是否阻塞
    public bool IsBlock(int ix, int iy)
    {
        // Before any grid is loaded every cell reads as walkable. A linear index outside the
        // buffer reads as blocked.
        if (null == m_bCurBlockDatas)
        {
            return false;
        }

        int pos = iy * m_iSceneWidth + ix;

        if (pos >= m_bCurBlockDatas.size || pos < 0)
        {
            return true;
        }

        return m_bCurBlockDatas.bytes[pos] == 1;
    }

    public bool isBolck(Vector3 pos)
    {
        Vector2 ep = WorldPosToCell(pos);
        return IsBlock((int)ep.x, (int)ep.y);
    }
    /// <summary>
    /// Steps outward from startPos's cell toward targetPos's cell, one square ring per step. Each
    /// ring yields the cell nearest the target by Manhattan distance; the first cell found wins
    /// ties. At the first blocked pick, pos becomes the centre of the last clear cell, or of the
    /// start cell, and the method returns false. If every step is clear, pos stays targetPos and it
    /// returns true. Example: start (0,0), target (3,0): steps (1,0) then (2,0); if (2,0) is
    /// blocked, pos is (1,0)'s centre.
    /// </summary>
    public bool GetClosestAvailablePos(Vector3 targetPos, Vector3 startPos, ref Vector3 pos)		//startPos开始的地方，目标点，如果无地方可以走，就可以使用出去的点就可以走
    {
        Vector2 ptcp = WorldPosToCell(targetPos);
        Vector2 ep = WorldPosToCell(startPos);

        // 计算两个点的格子距离
        int dx = Mathf.Abs((int)ptcp.x - (int)ep.x);
        int dy = Mathf.Abs((int)ptcp.y - (int)ep.y);
        // Chebyshev distance between the cells decides the number of ring steps, d - 1.
        int d = dx > dy ? dx : dy;

        // 如果距离足够近，则直接返回价格，不再进入搜寻逻辑
        if (d <= 1)
        {
            pos = startPos;
            return true;
        }
        else
        {
            pos = targetPos;
        }

        //0-- （0~d） = len
        int len;
        int i;
        int dist;

        Vector2 aa = Vector2.zero;//逻辑坐标
        int xx;//遍历点的逻辑坐标
        int yy;

        int potInxX = (int)ep.x;
        int potInxY = (int)ep.y;
        int fromX = potInxX;
        int fromY = potInxY;

        int x, y;
        bool isCon = false;
        int distX = 0;
        // Ring i holds the cells at Chebyshev distance i from the start cell.
        for (i = 1; i < d; ++i)
        {
            len = Int32.MaxValue;
            for (x = -i; x <= i; ++x)
            {
                // On the left and right columns every y is on the ring. Elsewhere only the top and
                // bottom rows are.
                isCon = (x == -i || x == i);
                xx = (int)ep.x + x;
                distX = (int)ptcp.x - xx;
                if (distX < 0) { distX *= -1; }

                for (y = -i; y <= i; ++y)
                {
                    if (isCon || y == i || y == -i)
                    {
                        yy = (int)ep.y + y;
                        dist = (int)ptcp.y - yy;
                        if (dist < 0) { dist *= -1; }
                        dist = distX + dist;
                        if (dist < len)
                        {
                            len = dist;
                            potInxX = xx;
                            potInxY = yy;
                        }
                    }
                }
            }

            // Only the chosen cell of each ring is tested, not the whole ring.
            if (IsBlock(potInxX, potInxY))
            {
                aa.x = fromX;
                aa.y = fromY;
                pos = CellToWorldPos(aa);
                return false;
            }
            else
            {
                fromX = potInxX;
                fromY = potInxY;
            }
        }

        return true;
    }
}
