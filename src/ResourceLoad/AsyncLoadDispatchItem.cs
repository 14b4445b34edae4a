/*
 * Fans one asynchronous resource request out to several listeners. Callers fill in the bundle
 * fields, register success and error callbacks as pooled (delegate, attachObject) nodes, and call
 * Start. Start asks AsyncLoadManager for one AsyncLoadItem bound to LoadResSuccess and
 * LoadResError. When that item finishes, the registered callbacks run in list order and the static
 * CompletedCallBack is told this dispatch is done. Stop drops the running item and returns the
 * nodes to the shared pools. Release also resets the request fields so the object can be pooled.
 */
using Memory;
using System;
using System.Collections.Generic;

namespace ResourceLoad
{
    public class AsyncLoadDispatchItem
    {
        /// <summary>
        /// Both pools are static and shared by every dispatch item, so a node is reused by other
        /// items once it is recovered. Every path that recovers a node also removes it from its
        /// list.
        /// </summary>
        protected internal static AsyncLoadDispatchCallBackPool<AsyncLoadDispatchSuccCallBack> m_SuccCallBuckpool = new AsyncLoadDispatchCallBackPool<AsyncLoadDispatchSuccCallBack>();
        protected internal static AsyncLoadDispatchCallBackPool<AsyncLoadDispatchErrorCallBack> m_ErroCallBuckpool = new AsyncLoadDispatchCallBackPool<AsyncLoadDispatchErrorCallBack>();
        /// <summary>
        /// Invoked with this item after each success or error result, through OperateComplete.
        /// </summary>
        public static OperateCompletedDelegate CompletedCallBack = null;
        private AsyncLoadItem m_item;
        private List<AsyncLoadDispatchSuccCallBack> m_ltSuccess;
        private List<AsyncLoadDispatchErrorCallBack> m_ltError;
        public string m_StrKey = string.Empty;
        public string m_AbmRootPath = string.Empty;
        public string m_BundleName = string.Empty;
        public string m_SubName = string.Empty;
        public MemoryBuffer m_Bytes = null;
        public Type m_ResType = typeof(UnityEngine.GameObject);

        private int m_iPriority = 0;

        /// <summary>
        /// The setter also forwards the value to a load already started, so a change after Start
        /// reaches the running AsyncLoadItem.
        /// </summary>
        public int priority
        {
            get
            {
                return m_iPriority;
            }
            set
            {
                m_iPriority = value;
                if (m_item != null)
                {
                    m_item.priority = value;
                }
            }
        }

        protected OnAsyncLoadSuccess m_LoadResSuccess;
        protected OnAsyncLoadError m_LoadResError;

        public AsyncLoadDispatchItem()
        {
            m_LoadResSuccess = new OnAsyncLoadSuccess(LoadResSuccess);
            m_LoadResError = new OnAsyncLoadError(LoadResError);
        }

        /// <summary>
        /// Returns early while a load is held, so a second call cannot start a second load. If
        /// LoadResource returns null, which it does for an empty bundle name after reporting
        /// through LoadResError, m_item stays null.
        /// </summary>
        public void Start()
        {
            if (m_item != null)
                return;

            m_item = AsyncLoadManager.Instance.LoadResource(m_AbmRootPath, m_BundleName, m_SubName, m_ResType, m_iPriority, m_LoadResSuccess, m_LoadResError);
            if (m_item == null)
                return;

            // AsyncLoadManager.LoadResource does not store the priority it receives, so it is
            // assigned here. Bytes go in before Start because the main bundle load reads them.
            m_item.m_Bytes = m_Bytes;
            m_item.priority = priority;
            m_item.Start();
        }

        /// <summary>
        /// Cancels the whole request. The manager stops the item and queues it for removal, and
        /// every node goes back to its pool without being called.
        /// </summary>
        public void Stop()
        {
            if (m_item != null)
            {
                AsyncLoadManager.Instance.StopItem(m_item);
                m_item = null;
            }

            if (m_ltSuccess != null)
            {
                for (int i = 0; i < m_ltSuccess.Count; i++)
                {
                    m_SuccCallBuckpool.RecoverNode(m_ltSuccess[i]);
                }
                m_ltSuccess.Clear();
            }

            if (m_ltError != null)
            {
                for (int i = 0; i < m_ltError.Count; i++)
                {
                    m_ErroCallBuckpool.RecoverNode(m_ltError[i]);
                }
                m_ltError.Clear();
            }
        }
        /// <summary>
        /// Scratch search index used by Stop, OnSuccess and OnError. It carries nothing between
        /// calls.
        /// </summary>
        int index = -1;
        /// <summary>
        /// Detaches one listener. The first error node matching errorFunc and erroAttachObject is
        /// recovered whether or not a success node matches. The first matching success node is then
        /// recovered. The whole load stops only when no success callbacks remain, so with two
        /// listeners, removing one keeps the load running for the other.
        /// </summary>
        public void Stop(OnSuccess func, object attachObject = null, OnError errorFunc = null, object erroAttachObject = null)
        {
            if (m_ltError != null)
            {
                for (int i = 0; i < m_ltError.Count; i++)
                {
                    if (m_ltError[i].func == errorFunc && m_ltError[i].attachObject == erroAttachObject)
                    {
                        m_ErroCallBuckpool.RecoverNode(m_ltError[i]);
                        m_ltError.RemoveAt(i);
                        break;
                    }
                }
            }
            if (m_ltSuccess == null)
                return;

            index = -1;
            for (int i = 0; i < m_ltSuccess.Count; i++)
            {
                if (m_ltSuccess[i].func == func && m_ltSuccess[i].attachObject == attachObject)
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
                return;

            m_SuccCallBuckpool.RecoverNode(m_ltSuccess[index]);
            m_ltSuccess.RemoveAt(index);

            if (m_ltSuccess.Count > 0)
                return;

            Stop();
        }

        /// <summary>
        /// 资源异步加载成功
        /// </summary>
        /// <param name="item"></param>
        private void LoadResSuccess(AsyncLoadItem item)
        {
            if (m_ltSuccess != null)
            {
                for (int i = 0; i < m_ltSuccess.Count; i++)
                {
                    if (m_ltSuccess[i] != null)
                    {
                        // Each true return takes one reference on the main bundle. For example,
                        // three listeners with two returning true add two references.
                        bool bInvokeSucc = m_ltSuccess[i].func(item.ResObj, item.m_BundleName, m_ltSuccess[i].attachObject);
                        if (bInvokeSucc)//(返回是否调用成功回调来控制ab卸载)
                        {
                            AsyncLoadDependentManager.Instance.AddDependentQuoteount(item.MainItem);
                        }
                    }
                }
            }

            // Runs even when no success list exists, so CompletedCallBack fires for every result.
            OperateComplete();
        }

        /// <summary>
        /// 资源异步加载失败
        /// </summary>
        /// <param name="item"></param>
        private void LoadResError(AsyncLoadItem item, string erroInfo)
        {
            if (m_ltError != null)
            {
                for (int i = 0; i < m_ltError.Count; i++)
                {
                    if (m_ltError[i] != null)
                    {
                        if (m_ltError[i].func != null)
                        {
                            // item is null when AsyncLoadManager rejected the request, and an
                            // empty name is passed then.
                            m_ltError[i].func((item == null ? string.Empty : item.m_BundleName), m_ltError[i].attachObject, erroInfo);
                        }
                    }
                }
            }
            OperateComplete();
        }

        protected void OperateComplete()
        {
            if (CompletedCallBack != null)
            {
                CompletedCallBack(this);
            }
        }

        /// <summary>
        /// 资源异步加载成功的回调,attachObject 在Stop接口时需传入对应的值,否则无法匹配回调值,而停止预先赋值的回调
        /// </summary>
        /// <param name="func"></param>
        /// <param name="attachObject"></param>
        public AsyncLoadDispatchItem OnSuccess(OnSuccess func, object attachObject = null)
        {
            // A null func is ignored. A pair with an equal delegate and the same attachObject
            // reference is not added twice, so it still runs once per result.
            if (func == null)
                return this;

            if (m_ltSuccess == null)
                m_ltSuccess = new List<AsyncLoadDispatchSuccCallBack>();
            index = -1;
            for (int i = 0; i < m_ltSuccess.Count; i++)
            {
                if (m_ltSuccess[i].func == func && m_ltSuccess[i].attachObject == attachObject)
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
            {
                AsyncLoadDispatchSuccCallBack succ = m_SuccCallBuckpool.GetNode();
                succ.func = func;
                succ.attachObject = attachObject;
                m_ltSuccess.Add(succ);
            }
            return this;
        }

        /// <summary>
        /// 资源异步加载失败的回调
        /// </summary>
        /// <param name="func"></param>
        /// <param name="attachObject"></param>
        public AsyncLoadDispatchItem OnError(OnError func, object attachObject = null)
        {
            // Uses the same de-duplication as OnSuccess.
            if (func == null)
                return this;

            if (m_ltError == null)
                m_ltError = new List<AsyncLoadDispatchErrorCallBack>();
            index = -1;
            for (int i = 0; i < m_ltError.Count; i++)
            {
                if (m_ltError[i].func == func && m_ltError[i].attachObject == attachObject)
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
            {
                AsyncLoadDispatchErrorCallBack error = m_ErroCallBuckpool.GetNode();
                error.func = func;
                error.attachObject = attachObject;
                m_ltError.Add(error);
            }
            return this;
        }

        /// <summary>
        /// Called by AsyncloadDispatchPool.GetNode for every item handed out. Fields already hold
        /// their defaults or were reset by Release on recovery.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// Resets the request fields to their defaults and returns every node to the shared pools,
        /// so a pooled item starts empty when it is next used.
        /// </summary>
        public void Release()
        {
            m_StrKey = string.Empty;
            m_AbmRootPath = string.Empty;
            m_BundleName = string.Empty;
            m_SubName = string.Empty;
            m_ResType = typeof(UnityEngine.GameObject);
            m_iPriority = 0;
            m_item = null;
            m_Bytes = null;
            if (m_ltSuccess != null)
            {
                for (int i = 0; i < m_ltSuccess.Count; i++)
                {
                    m_SuccCallBuckpool.RecoverNode(m_ltSuccess[i]);
                }
                m_ltSuccess.Clear();
            }

            if (m_ltError != null)
            {
                for (int i = 0; i < m_ltError.Count; i++)
                {
                    m_ErroCallBuckpool.RecoverNode(m_ltError[i]);
                }
                m_ltError.Clear();
            }
        }
    }
}
