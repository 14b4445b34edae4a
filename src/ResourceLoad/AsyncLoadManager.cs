/*
 * Singleton that owns every AsyncLoadItem in flight. Init sets the static completion hook on
 * AsyncLoadItem and registers Update, and loads can only be cleaned up after that. Items come from
 * a pool in AddAsyncLoadItem. Completion and StopItem only queue an item in m_ltRemoves. The next
 * Update first ticks AsyncLoadDependentManager, then takes queued items out of m_ltItems and
 * returns them to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Memory;

namespace ResourceLoad
{
    public class AsyncLoadManager
    {
        private static AsyncLoadManager s_Instance;
        public static AsyncLoadManager Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new AsyncLoadManager();
                return s_Instance;
            }
        }

        /// <summary>
        /// using to sort 
        /// </summary>
        protected bool m_bNeedSort = false;

        /// <summary>
        /// all request
        /// </summary>
        protected List<AsyncLoadItem> m_ltItems = new List<AsyncLoadItem>();
        protected List<AsyncLoadItem> m_ltRemoves = new List<AsyncLoadItem>();
        protected internal AsyncloadPool<AsyncLoadItem> m_pool = new AsyncloadPool<AsyncLoadItem>();

        public void Init()
        {
            // 加载回调
            AsyncLoadItem.AsyncLoadOperateComplete = new OnAsyncLoadOperateComplete(AsyncLoadOperateComplete);
            CoreGlobal.RegisterUpdate(Update, "AsyncLoadManager");
        }

        protected void PriorityChanged(AsyncLoadItem item)
        {
            m_bNeedSort = true;
        }

        /// <summary>
        /// 外部接口  异步加载资源
        /// </summary>
        /// <param name="bundleName"></param>
        /// <param name="subName"></param>
        /// <param name="resType"></param>
        /// <param name="priority"></param>
        /// <param name="onSuccess"></param>
        /// <param name="onError"></param>
        /// <returns></returns>
        public AsyncLoadItem LoadResource(string abmRootPath, string bundleName, string subName, Type resType, int priority, OnAsyncLoadSuccess onSuccess, OnAsyncLoadError onError)
        {
            if (string.IsNullOrEmpty(bundleName))
            {
                if (null != onError)
                    onError(null, "AsyncLoadManager Error : in func LoadResource fileName is Null !");
                return null;
            }
            // The priority argument is not passed on here. AsyncLoadDispatchItem.Start sets it on
            // the returned item.
            return AddAsyncLoadItem(abmRootPath, bundleName, subName, resType, onSuccess, onError);
        }

        private AsyncLoadItem AddAsyncLoadItem(string abmRootPath, string bundleName, string subName, Type resType, OnAsyncLoadSuccess succFunc, OnAsyncLoadError errFunc)
        {
            AsyncLoadItem item = m_pool.GetNode();
            item.m_ABMRootPath = abmRootPath;
            item.m_BundleName = bundleName;
            item.m_ResType = resType;
            item.m_SubName = subName;
            int spotIndex = bundleName.LastIndexOf('.');
            // Key example: root "r/" and "ui/panel.ab" give "r/ui/panel.". The item's callbacks
            // match bundles by this string.
            item.m_StrFileName = string.Format("{0}{1}", abmRootPath, spotIndex >= 0 ? bundleName.Substring(0, spotIndex + 1) : bundleName);
            item.m_RequestTime = Time.realtimeSinceStartup;
            item.m_SuccessFunc = succFunc;
            item.m_ErrorFunc = errFunc;
            m_ltItems.Add(item);
            return item;
        }

        /// <summary>
        /// Moves a listed item to the front of m_ltItems, and ignores an unknown item.
        /// </summary>
        public void TopAsyncload(AsyncLoadItem item)
        {
            if (item == null || !m_ltItems.Contains(item))
            {
                return;
            }
            m_ltItems.Remove(item);
            m_ltItems.Insert(0, item);
        }

        public void StopItem(AsyncLoadItem item)
        {
            if (item == null)
            {
                return;
            }
            item.Stop();
            RemoveItem(item);
        }

        /// <summary>
        /// Removal waits for Update because an item reports completion before it has dropped its
        /// bundle running counts. Recovering it earlier would run Release and clear m_MainItem in
        /// the middle of that code. RecoverNode resets each item for reuse.
        /// </summary>
        protected void CheckRemove()
        {
            for (int iIndex = 0; iIndex < m_ltRemoves.Count; iIndex++)
            {
                m_ltItems.Remove(m_ltRemoves[iIndex]);
                m_pool.RecoverNode(m_ltRemoves[iIndex]);
            }
            m_ltRemoves.Clear();
        }

        private void Update()
        {
            AsyncLoadDependentManager.Instance.Update();

            CheckRemove();
        }

        private void AsyncLoadOperateComplete(AsyncLoadItem item)
        {
            RemoveItem(item);
        }

        /// <summary>
        /// The IndexOf check queues an item only once, even if it is both stopped and completed, so
        /// it is not recovered twice in one pass.
        /// </summary>
        private void RemoveItem(AsyncLoadItem item)
        {
            if (m_ltRemoves.IndexOf(item) < 0)
            {
                m_ltRemoves.Add(item);
            }
        }

        private void OnApplicationQuit()
        {
            AsyncLoadDependentManager.Instance.UnLoadAllAsset();
        }

        /// <summary>
        /// Trims both lists to their current size and empties the item pool.
        /// </summary>
        protected internal void ClearMemory()
        {
            m_ltItems.Capacity = m_ltItems.Count;
            m_ltRemoves.Capacity = m_ltRemoves.Count;
            m_pool.Clear();
        }
    }
}
