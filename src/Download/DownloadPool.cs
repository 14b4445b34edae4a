/*
 * Holds reusable download objects and a linked queue of download items. DownloadPool keeps
 * released nodes on a stack capped at m_iMaxNodeCount. RecoverNode calls Release on each non-null
 * node it gets, and does not push a node that is already stored or that arrives when the stack is
 * full. DownloadQueue is a doubly linked list between two fixed sentinel nodes, so inserts and
 * removals at either end never test for null neighbours. The queue is empty exactly when the head
 * sentinel points to the end sentinel, and m_iSize tracks the number of real nodes.
 */
using System;
using System.Collections.Generic;

namespace Download
{
    public class DownloadPool <T> where T : IDownloadItem, new()
    {
        /// <summary>
        /// Caps the number of stored nodes; recovered nodes beyond the cap are released but not
        /// kept.
        /// </summary>
        protected       int                         m_iMaxNodeCount     = 100;
        protected       Stack<T>                    m_NodeList          = new Stack<T>();

        /// <summary>
        /// Lowering the limit does not drop nodes that are already stored.
        /// </summary>
        public          int     iMaxNodeCount
        {
            set { m_iMaxNodeCount = value; }
        }

        public          T       GetNode()
        {
            T t = default(T);
            if (m_NodeList.Count > 0)
            {
                t = m_NodeList.Pop();
            }

            t = new T();                    //new T() is slower.
            t.Init();                       //Init right below construct
            return t;
        }

        public          void    RecoverNode(T node)
        {
            if (node == null)
                return;

            node.Release();

            if (m_NodeList.Count < m_iMaxNodeCount)
            {
                // A linear scan stops the same node from being pushed twice when it is recovered
                // more than once.
                if (!m_NodeList.Contains(node))
                {
                    m_NodeList.Push(node);
                }
            }
        }

        public          void Clear()
        {
            m_NodeList.Clear();
            m_NodeList = new Stack<T>();
        }

        public          int     GetCount()
        {
            return m_NodeList.Count;
        }
    }


    public class DownloadQueueItem
    {
        public DownloadItem         item;
        public DownloadQueueItem    Pre;
        public DownloadQueueItem    Next;
    }

    public class DownloadQueue
    {
        /// <summary>
        /// The sentinels carry no item; real nodes always sit between them.
        /// </summary>
        protected DownloadQueueItem m_QueueHead = new DownloadQueueItem();
        protected DownloadQueueItem m_QueueEnd  = new DownloadQueueItem();
        protected int               m_iSize     = 0;
        public int Size { get { return m_iSize; } }

        public DownloadQueue()
        {
            m_QueueHead.Next    = m_QueueEnd;
            m_QueueEnd.Pre      = m_QueueHead;
        }

        protected void DestoryNode(DownloadQueueItem node)
        {
            node.item = null;
            node.Pre  = null;
            node.Next = null;
        }

        /// <summary>
        /// Removes the last real node, links its neighbours past it and clears the node's links.
        /// Returns null on an empty queue without changing m_iSize.
        /// </summary>
        public DownloadItem DequeueBack()
        {
            if (m_QueueHead.Next == m_QueueEnd)
                return null;

            m_iSize--;

            DownloadQueueItem data = m_QueueEnd.Pre;
            data.Pre.Next           = m_QueueEnd;
            m_QueueEnd.Pre          = data.Pre;

            DownloadItem item       = data.item;
            DestoryNode(data);
            return item;         
        }

        /// <summary>
        /// Works like DequeueBack, but removes the first real node after the head sentinel.
        /// </summary>
        public DownloadItem DequeueFont()
        {
            if (m_QueueHead.Next == m_QueueEnd)
                return null;

            m_iSize--;

            DownloadQueueItem data  = m_QueueHead.Next;
            data.Next.Pre           = m_QueueHead;
            m_QueueHead.Next        = data.Next;

            DownloadItem item       = data.item;
            DestoryNode(data);
            return item;
        }

        /// <summary>
        /// Links a new node just before the end sentinel.
        /// </summary>
        public void EnqueueBack(DownloadItem item)
        {
            DownloadQueueItem newItem   = new DownloadQueueItem();
            m_iSize++;
            newItem.item = item;
            newItem.Pre  = m_QueueEnd.Pre;
            newItem.Next = m_QueueEnd;
            m_QueueEnd.Pre.Next = newItem;
            m_QueueEnd.Pre      = newItem;
        }

        public void EnqueueFont(DownloadItem item)
        {
            DownloadQueueItem newItem = new DownloadQueueItem();
            m_iSize++;
            newItem.item = item;
            newItem.Pre  = m_QueueHead;
            newItem.Next = m_QueueHead.Next;
            m_QueueHead.Next.Pre = newItem;
            m_QueueHead.Next = newItem;
        }

        public DownloadItem PeekBack()
        {
            if (m_QueueHead.Next == m_QueueEnd)
                return null;

            return m_QueueEnd.Pre.item;
        }

        public DownloadItem PeekFont()
        {
            if (m_QueueHead.Next == m_QueueEnd)
                return null;

            return m_QueueHead.Next.item;
        }

        public bool Contains(DownloadItem item)
        {
            if (item == null)
                return false;

            // Starts at the head sentinel, whose item is null; the null check above keeps the
            // sentinel from ever matching.
            DownloadQueueItem data = m_QueueHead;

            while (data != m_QueueEnd)
            {
                if (data.item == item)
                    return true;

                data = data.Next;
            }

            return false;
        }

        /// <summary>
        /// The index is zero-based from the first real node; returns -1 when the item is absent or
        /// null.
        /// </summary>
        public int IndexOf(DownloadItem item)
        {
            if (item == null)
                return -1;

            int inx = 0;
            DownloadQueueItem data = m_QueueHead.Next; ;

            while (data != m_QueueEnd)
            {
                if (data.item == item)
                    return inx;

                inx++;
                data = data.Next;
            }

            return -1;
        }

        public DownloadItem At(int index)
        {
            // Checks bounds against m_iSize, then walks from the front, so lookup time grows with
            // the index.
            if (index < 0 || index >= m_iSize)
                return null;

            int inx = 0;
            DownloadQueueItem data = m_QueueHead.Next; ;

            while (data != m_QueueEnd)
            {
                if(inx == index)
                    return data.item;

                inx++;
                data = data.Next;
            }

            return null;
        }

        /// <summary>
        /// Dequeues until the queue is empty, which brings m_iSize back to 0 and clears every
        /// removed node's links.
        /// </summary>
        public void Clear()
        {
            while (m_QueueHead.Next != m_QueueEnd)
            {
                DequeueBack();
            }
        }

        public void Sort(IComparer<DownloadItem> comparer)
        {
        }
    }
}
