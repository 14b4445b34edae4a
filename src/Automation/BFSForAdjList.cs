using System.Collections.Generic;

namespace Algorithm
{
    /// <summary>
    /// Breadth-first route search over the maps joined by portals (an adjacency list). A map of
    /// country type 0 is open to all; a map of another country is passed only by its own people,
    /// but the destination is always allowed.
    /// </summary>
    public class BFSForAdjList
    {
        protected class MapNode : IBFSNode
        {
            public int mapID;
            public int country;
            public List<MapNode> edges = new List<MapNode>();
            public bool visit;
            public MapNode pre;

            public bool isVisit { get { return visit; } }
        }

        protected Dictionary<int, MapNode> m_Nodes = new Dictionary<int, MapNode>();
        protected Queue<MapNode> m_Queue = new Queue<MapNode>();

        public void ClearData()
        {
            m_Nodes.Clear();
        }

        /// <summary>
        /// A one-way edge: a portal on fromMap leads to toMap.
        /// </summary>
        public void SetEdge(int fromMap, int fromCountry, int toMap, int toCountry)
        {
            MapNode from = GetNode(fromMap, fromCountry);
            MapNode to = GetNode(toMap, toCountry);
            if (!from.edges.Contains(to))
            {
                from.edges.Add(to);
            }
        }

        /// <summary>
        /// The shortest route destination-first: index 0 is toMap and the last index is fromMap
        /// (AutoSceneMove walks from the end towards 0). Empty when toMap cannot be reached.
        /// </summary>
        public List<int> Calc(int fromMap, int toMap, int selfCountry)
        {
            List<int> path = new List<int>();
            MapNode start;
            MapNode end;
            if (!m_Nodes.TryGetValue(fromMap, out start) || !m_Nodes.TryGetValue(toMap, out end))
            {
                if (fromMap == toMap)
                {
                    path.Add(fromMap);
                }
                return path;
            }

            foreach (MapNode node in m_Nodes.Values)
            {
                node.visit = false;
                node.pre = null;
            }
            m_Queue.Clear();
            start.visit = true;
            m_Queue.Enqueue(start);
            while (m_Queue.Count > 0)
            {
                MapNode cur = m_Queue.Dequeue();
                if (cur == end)
                {
                    break;
                }
                for (int i = 0; i < cur.edges.Count; i++)
                {
                    MapNode next = cur.edges[i];
                    if (next.isVisit || (next != end && !CanPass(next, selfCountry)))
                    {
                        continue;
                    }
                    next.visit = true;
                    next.pre = cur;
                    m_Queue.Enqueue(next);
                }
            }
            m_Queue.Clear();

            if (!end.isVisit)
            {
                return path;
            }
            for (MapNode node = end; node != null; node = node.pre)
            {
                path.Add(node.mapID);
            }
            return path;
        }

        protected MapNode GetNode(int mapID, int country)
        {
            MapNode node;
            if (!m_Nodes.TryGetValue(mapID, out node))
            {
                node = new MapNode();
                node.mapID = mapID;
                m_Nodes.Add(mapID, node);
            }
            node.country = country;
            return node;
        }

        protected static bool CanPass(MapNode node, int selfCountry)
        {
            return node.country == 0 || node.country == selfCountry;
        }
    }
}
