/*
 * Keeps a stack of reusable callback nodes of type T. GetNode pops a recovered node or creates
 * one, and RecoverNode clears a node through Recover, then pushes it only while fewer than
 * m_iMaxNodeCount nodes are stored.
 */
using System;
using System.Collections.Generic;

namespace ResourceLoad
{
    public class AsyncLoadDispatchCallBackPool<T> where T : AsyncLoadDispatchCallBack, new()
    {
        protected internal int m_iMaxNodeCount = 100;
        protected Stack<T> m_NodeList = new Stack<T>();

        public T GetNode()
        {
            T com = null;
            if (m_NodeList.Count > 0)
            {
                com = m_NodeList.Pop();
            }
            else
            {
                com = new T();
            }

            return com;
        }

        public void RecoverNode(T node)
        {
            if (node == null)
            {
                return;
            }

            node.Recover();
            if (m_NodeList.Count < m_iMaxNodeCount)
            {
                // The Contains scan stops a node recovered twice from being stacked twice and then
                // handed to two owners.
                if (!m_NodeList.Contains(node))
                {
                    m_NodeList.Push(node);
                }
            }
        }

        public void Clear()
        {
            m_NodeList.Clear();
            m_NodeList = new Stack<T>();
        }
    }
}
