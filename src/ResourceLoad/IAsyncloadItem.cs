/*
 * Defines the base state for asynchronous load items and a generic stack-based pool that recycles
 * them. GetNode reuses a pooled node or constructs a new one, then calls Init so each node it
 * hands out starts in the Wait state. RecoverNode calls Release, which moves the node to Disposed,
 * and keeps it only while the pool is under its capacity limit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DalreVan;

namespace ResourceLoad
{
    //base class item of async load manager, all load model must inherit from this class;
    public abstract class IAsyncloadItem
    {
        public string m_StrFileName;
        public float m_RequestTime;
        public float m_OperateStartTime;
        public float m_OperateEndTime;
        public string m_ErrorInfo;

        public virtual void Init()
        {
            ChangeState(EAsyncloadState.Wait);
        }

        public virtual void Release()
        {
            ChangeState(EAsyncloadState.Disposed);
        }

        public virtual void ChangeState(EAsyncloadState state)
        {
            m_State = state;
        }

        #region 成员变量
        /// <summary>
        /// Items start as Disposed and move to Wait only when Init runs, which GetNode does on
        /// every handout.
        /// </summary>
        protected EAsyncloadState m_State = EAsyncloadState.Disposed;
        protected int m_Priority;
        #endregion
    }


    public class AsyncloadPool<T> where T : IAsyncloadItem, new()
    {
        protected int m_iMaxNodeCount = 100;
        protected Stack<T> m_NodeList = new Stack<T>();

        public int iMaxNodeCount
        {
            set
            {
                m_iMaxNodeCount = value;
            }
        }

        public T GetNode()
        {
            T temp;
            temp = default(T);
            if (m_NodeList.Count > 0)
            {
                temp = m_NodeList.Pop();
            }
            else
            {
                temp = new T();
            }

            temp.Init();
            return temp;
        }

        public void RecoverNode(T node)
        {
            if (null == node)
            {
                return;
            }
            node.Release();
            // When the pool is full, the node is still released but then dropped instead of
            // stored; with a cap of 0, nothing is kept.
            if (m_NodeList.Count < m_iMaxNodeCount)
            {
                // Contains scans the whole stack so the same node cannot be pushed twice and later
                // handed to two callers.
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
