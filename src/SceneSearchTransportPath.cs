/*
 * Finds a route between two grid cells that may pass through one-way transport links of the
 * current level. It searches in rounds: each open node tries A* from its exit cell to the target.
 * If no node reaches it, those nodes move to close, and each transport whose entry is reachable
 * from a failed node's exit becomes a new open node, unless a node with the same exit already
 * exists. Parent links are kept as an XmlDocument element tree and walked back on success. The
 * resulting m_FinalPath runs target first: target, each used transport's entry cell in reverse
 * order, then the start cell.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class SceneSearchTransportPath
{
    /// <summary>
    /// Grid A* used for every reachability test. Each test is a full SearchPath call.
    /// </summary>
    AStarPathFinder m_Finder;

    /// <summary>
    /// Level whose transports are cached in transportNodeList.
    /// </summary>
    int m_tempLevelId;

    /// <summary>
    /// Scratch document whose elements serve as parent pointers, one per expanded node.
    /// </summary>
    XmlDocument xd = new XmlDocument();

    /// <summary>
    /// World and cell positions of a transport's entry (Start) and exit (End). The start node uses
    /// the start cell for both.
    /// </summary>
    struct TransportNode
    {
        public Vector3 StartPos;
        public Vector3 EndPos;
        public Vector2 StartV2Pos;
        public Vector2 EndV2Pos;
    }
    /// <summary>
    /// xe is the element of the node this one was expanded from. The root element is marked posX
    /// "Start".
    /// </summary>
    class SearchData
    {
        public TransportNode tn;
        public XmlElement xe;
    }
    List<SearchData> open = new List<SearchData>();
    List<SearchData> close = new List<SearchData>();

    List<TransportNode> transportNodeList = new List<TransportNode>();

    List<Vector2> m_FinalPath = new List<Vector2>();

    List<SearchData> tempList = new List<SearchData>();

    public SceneSearchTransportPath(AStarPathFinder finder)
    {
        m_Finder = finder;
    }

    /// <summary>
    /// Returns the internal list, which is empty when no route exists. Its contents change on the
    /// next search or on ClearPath.
    /// </summary>
    public List<Vector2> GetCanTransportPointPath(Vector2 ptstart, Vector2 ptend)
    {
        InitSearch();
        open.Clear();
        close.Clear();
        xd.RemoveAll();

        SearchData sd = new SearchData();
        // The root is never appended to the document, so it has no parent. The walk back in
        // addPlace stops at its "Start" marker.
        XmlElement xe = xd.CreateElement("Paths");
        xe.SetAttribute("posX", "Start");
        sd.xe = xe;
        TransportNode tn;  tn = new TransportNode();
        tn.StartV2Pos = tn.EndV2Pos = ptstart;
        // World position with no ground height. Its y is the base y, used only for the
        // exit-duplicate check.
        tn.StartPos = tn.EndPos = SceneBlockData.Instance.CellToWorldPos(ptstart, false);
        sd.tn = tn;
        open.Add(sd);
       
        m_FinalPath.Clear();
        find(ptend);

        return m_FinalPath;
    }

    private void InitSearch()
    {
        // The transport list is rebuilt only when the level id differs from the one last cached.
        int sceneId = CoreSingleton<SceneLoadManager>.Instance.LevelID;
        if (m_tempLevelId == sceneId)
        {
            return;
        }
        m_tempLevelId = sceneId;
        transportNodeList.Clear();
        Vector3 startPos, endPos;
        startPos = endPos = Vector3.zero;
        Vector2 startVector2Pos = Vector2.zero;
        Vector2 endVector2Pos = Vector2.zero;
        SceneTransportItemData sceneTransportItemData;

        transportNodeList.Clear();
        int c = 0;
        int count = SceneTransportData.Instance.TransportDataDataList.Count;
        for (c = 0; c < count; c++)
        {

            sceneTransportItemData = SceneTransportData.Instance.TransportDataDataList[c];
            if (sceneTransportItemData != null && sceneTransportItemData.SceneID == sceneId)
            {
                startPos = sceneTransportItemData.StartPos;
                endPos = sceneTransportItemData.EndPos;
                // Cell positions are cached so each A* call can take cells directly.
                startVector2Pos = SceneBlockData.Instance.WorldPosToCell(startPos);
                endVector2Pos = SceneBlockData.Instance.WorldPosToCell(endPos);

                TransportNode tn;
                tn = new TransportNode();
                tn.StartPos = startPos;
                tn.EndPos = endPos;
                tn.StartV2Pos = startVector2Pos;
                tn.EndV2Pos = endVector2Pos;
                transportNodeList.Add(tn);
            }
        }
    }

    private void find(Vector2 ptend)
    {
        tempList.Clear();

        bool isCh = false;

        int l = 0;
        foreach (SearchData item in open)
        {
            // Tries to reach the target from this node's exit cell, within
            // AStarRawData.MAX_SEARCH_STEP.
            isCh = m_Finder.SearchPath(item.tn.EndV2Pos, ptend, AStarRawData.MAX_SEARCH_STEP, out l);
            if (!isCh)
            {
                tempList.Add(item);
                close.Add(item);
            }
            else
            {
                // Returns immediately: GetSearchPath clears open, so enumerating it further would
                // fail.
                GetSearchPath(ptend, item);
                return;
            }
        }

        List<TransportNode> transportNodeItemList;
        SearchData sDataItem;

        XmlElement xe;
        //open --> close
        foreach (SearchData item in tempList)
        {
            open.Remove(item);
            // This element records the failed node's entry cell. Nodes expanded from it point here
            // as their parent.
            xe = xd.CreateElement("path");
            xe.SetAttribute("posX", item.tn.StartV2Pos.x.ToString());
            xe.SetAttribute("posY", item.tn.StartV2Pos.y.ToString());
            item.xe.AppendChild(xe);

            transportNodeItemList = GetCanTransportPosList(item.tn.EndV2Pos);
            if (transportNodeItemList != null)
            {
                foreach (TransportNode tnd in transportNodeItemList)
                {
                    // HasNoNodeWithExit compares against this field, so it must be set before each
                    // check.
                    tempPos = tnd.EndPos;
                    // A transport whose exit matches a node in open, including those added this
                    // round, or in close is skipped, which stops revisits and loops.
                    if (HasNoNodeWithExit(open) && HasNoNodeWithExit(close))
                    {
                        sDataItem = new SearchData();
                        sDataItem.tn = tnd;
                        sDataItem.xe = xe;
                        open.Add(sDataItem);
                    }
                }
            }
        }
        // Nothing left to expand: the search ends with m_FinalPath empty.
        if (open.Count == 0)
        {
            return;
        }
        find(ptend);
    }
    private Vector3 tempPos;
    private bool HasNoNodeWithExit(List<SearchData> l)
    {
        foreach (SearchData sd in l)
        {
            if (sd.tn.EndPos == tempPos)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Returns null when the level has no transports at all, and an empty list when none are
    /// reachable from pos. Runs one A* per transport.
    /// </summary>
    private List<TransportNode> GetCanTransportPosList(Vector2 pos)
    {
        if (transportNodeList.Count == 0) { return null; }
        List<TransportNode> canList = new List<TransportNode>();

        bool isCh = false;
        int l = 0;
        for (int i=0; i< transportNodeList.Count;++i)
        {
            isCh = m_Finder.SearchPath(pos, transportNodeList[i].StartV2Pos, AStarRawData.MAX_SEARCH_STEP, out l);
            if (isCh)
            {
                canList.Add(transportNodeList[i]);
            }
        }
        return canList;
    }
    /// <summary>
    /// Example with two transports T1 then T2: the list becomes target, T2 entry, then T1 entry and
    /// the start cell collected from the parent chain.
    /// </summary>
    private void GetSearchPath(Vector2 ptend, SearchData sd)
    {
        m_FinalPath.Clear();
        m_FinalPath.Add(ptend);

        m_FinalPath.Add(sd.tn.StartV2Pos);
        addPlace(sd.xe, m_FinalPath);

        dispose();
    }
    /// <summary>
    /// Adds this element's cell, then recurses to its parent until the root's "Start" marker.
    /// </summary>
    private void addPlace(XmlElement xe, List<Vector2> path)
    {
        if (xe.GetAttribute("posX") != "Start")
        {
            // Stored values are whole numbers, because cells come from FloorToInt, so integer
            // parsing holds.
            int x = System.Convert.ToInt32(xe.GetAttribute("posX"));
            int y = System.Convert.ToInt32(xe.GetAttribute("posY"));

            Vector2 v2 = new Vector2(x, y);

            path.Add(v2);
            if (xe.ParentNode != null)
            {
                addPlace(xe.ParentNode as XmlElement, path);
            }
        }
    }

    private void dispose()
    {
        open.Clear();
        close.Clear();
        tempList.Clear();
        xd.RemoveAll();
    }

    /// <summary>
    /// Converts each cell to its world centre with ground height, keeping the target-first order.
    /// </summary>
    public void GetFinalPath(ref List<Vector3> paths)
    {
        paths.Clear();
        int count = m_FinalPath.Count;
        Vector2 v;
        for (int c = 0; c < count; c++)
        {
            v = m_FinalPath[c];
            paths.Add(SceneBlockData.Instance.CellToWorldPos(v));
        }
    }

    public void ClearPath()
    {
        m_FinalPath.Clear();
    }
}
