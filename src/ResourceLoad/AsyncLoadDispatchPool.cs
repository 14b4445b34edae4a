/*
 * Pools AsyncLoadDispatchItem objects on a stack limited by m_iMaxNodeCount, which is 1000 by
 * default. GetNode pops or creates an item and calls Init on it. RecoverNode first calls Release,
 * which resets the item and returns its callback nodes, then pushes the item only if there is room
 * and it is not already stacked.
 */
using System;
using System.Collections.Generic;

namespace ResourceLoad
{
    public class AsyncloadDispatchPool
    {
        protected internal int m_iMaxNodeCount = 1000;
        protected Stack<AsyncLoadDispatchItem> m_NodeList = new Stack<AsyncLoadDispatchItem>();

        public AsyncLoadDispatchItem GetNode()
        {
            AsyncLoadDispatchItem com;
            if (m_NodeList.Count > 0)
            {
                com = m_NodeList.Pop();
            }
            else
            {
                com = new AsyncLoadDispatchItem();
            }
            com.Init();
            return com;
        }

        public void RecoverNode(AsyncLoadDispatchItem node)
        {
            if (node == null)
            {
                return;
            }
            node.Release();
            if (m_NodeList.Count < m_iMaxNodeCount)
            {
                if (!m_NodeList.Contains(node))
                {
                    m_NodeList.Push(node);
                }
            }
        }

        public void Clear()
        {
            m_NodeList.Clear();
            m_NodeList = new Stack<AsyncLoadDispatchItem>();
        }
    }
}
