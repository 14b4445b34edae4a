/*
 * Schedules asset bundle creation and optional asset loading for dependency bundles, keyed by file
 * name, through one shared instance that is driven by Update. A request takes an item from the
 * pool, registers it and puts it in a wait-to-create queue. Each Update moves queued items into
 * bounded creating and loading lists, ticks them, and drains the items that reported themselves
 * finished through static delegates the constructor installs. Priority changes only raise flags,
 * and the wait queues are re-sorted at the next Update. Unloads requested by name wait until the
 * next Update, and reference counts on the items decide when an item is freed and returned to the
 * pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Memory;

namespace ResourceLoad
{
    /// <summary>
    /// Sorts by descending priority. With a.priority 5 and b.priority 10 the result is 5, so b
    /// sorts ahead of a, and the front of a wait queue holds the highest priority item.
    /// </summary>
    public class stAsyncDependWaitComparer : IComparer<AsyncloadDependentItem>
    {
        public int Compare(AsyncloadDependentItem a, AsyncloadDependentItem b)
        {
            return b.priority - a.priority;
        }
    }

    /// <summary>
    ///	异步加载依赖bundle 管理类
    /// </summary>
    public class AsyncLoadDependentManager
    {

        /// <summary>
        /// Shared by both wait-queue sorts in SortWaitingList.
        /// </summary>
        protected stAsyncDependWaitComparer m_Comparer = new stAsyncDependWaitComparer();

        private static AsyncLoadDependentManager m_Instance;
        /// <summary>
        /// Created lazily on first access. Creating it also installs this instance's handlers into
        /// the static delegates of AsyncloadDependentItem, so items report only to this one
        /// instance.
        /// </summary>
        public static AsyncLoadDependentManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AsyncLoadDependentManager();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Set by PriorityChanged when a waiting item's priority moves, and cleared by
        /// SortWaitingList on the next Update, so many changes in one frame cost at most one sort
        /// per queue.
        /// </summary>
        bool m_bNeedSortCreate = false;
        bool m_bNeedSortLoad = false;

        /// <summary>
        ///  异步加载 bundle
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltAsyncLoadDependentItems = new List<AsyncloadDependentItem>();
        /// <summary>
        ///  异步加载 bundle
        /// </summary>
        protected List<string> m_ltAsyncLoadDependentStrKeys = new List<string>();
        /// <summary>
        /// 等待创建队列 bundle
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltWaitCreates = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 创建队列 bundle
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltCreatings = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 等待加载队列
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltWaitLoadings = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 加载队列
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltLoadings = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 移除队列
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltRemoves = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 清除队列
        /// </summary>
        protected List<AsyncloadDependentItem> m_ltUnloads = new List<AsyncloadDependentItem>();
        /// <summary>
        /// 缓存池
        /// </summary>
        internal protected AsyncloadPool<AsyncloadDependentItem> m_pool = new AsyncloadPool<AsyncloadDependentItem>();
        /// <summary>
        /// 最大同时加载请求数目
        /// </summary>
        protected int m_iMaxAsyncCreateCount = 16;
        /// <summary>
        /// Caps on m_ltCreatings and m_ltLoadings. With 10 items creating and the default of 16,
        /// WaitToCreating can promote 6 more in one Update. Changing a cap takes effect at the next
        /// promotion and does not stop items already running.
        /// </summary>
        protected int m_iMaxAsyncloadCount = 16;

        /// <summary>
        /// Private, so the only instance is the one Instance creates. The delegates assigned here
        /// are static, so items reach this manager without holding a reference to it.
        /// </summary>
        private AsyncLoadDependentManager()
        {
            AsyncloadDependentItem.AsyncLoadOperateEnd = new OnAsyncLoadOperateEnd(LoadOperateEnd);
            AsyncloadDependentItem.AsyncCreateOperateEnd = new OnAsyncCreateOperateEnd(CreateOperateEnd);
            AsyncloadDependentItem.UnloadDependent = new OnUnloadDependent(UnloadDependent);
            AsyncloadDependentItem.PriorityChanged = new OnAsyncDependLoadPriorityChanged(PriorityChanged);
            AsyncloadDependentItem.ReadyToLoadAsset = new OnReadToLoadAsset(ReadyToLoadAsset);
        }

        /// <summary>
        /// Flags a sort only while the item is still waiting; items already creating or loading are
        /// not reordered. Each IndexOf is a linear scan of its queue.
        /// </summary>
        private void PriorityChanged(AsyncloadDependentItem item)
        {
            if (m_ltWaitCreates.IndexOf(item) >= 0)
            {
                m_bNeedSortCreate = true;
            }
            if (m_ltWaitLoadings.IndexOf(item) >= 0)
            {
                m_bNeedSortLoad = true;
            }
        }

        /// <summary>
        /// Sorts lazily, just before WaitToCreating and WaitToLoading, which always take index 0,
        /// so promotion follows the latest priorities.
        /// </summary>
        void SortWaitingList()
        {
            if (m_bNeedSortCreate)
            {
                m_ltWaitCreates.Sort(m_Comparer);
            }
            m_bNeedSortCreate = false;

            if (m_bNeedSortLoad)
            {
                m_ltWaitLoadings.Sort(m_Comparer);
            }
            m_bNeedSortLoad = false;
        }

        #region // 设定同时请求下载数量
        public void SetMaxAsyncCreateCount(int count)
        {
            m_iMaxAsyncCreateCount = count;
        }

        public void SetMaxAsyncloadCount(int count)
        {
            m_iMaxAsyncloadCount = count;
        }
        #endregion

        #region 同步加载

        /// <summary>
        /// Registers the item as synchronous, so it never enters the wait queues, and loads it at
        /// once on the calling thread. Returns null for an item in the error state or one
        /// registered earlier for async loading. needLoadAsset applies only when the item is new.
        /// </summary>
        public AsyncloadDependentItem SyncLoadDependentBundle(string fileName, bool needLoadAsset = false, MemoryBuffer buff = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }
            AsyncloadDependentItem item = GetAsyncLoadDependentItem(fileName, true, needLoadAsset, true);

            if (item == null || item.IsError)
            {
                return null;
            }
            // m_IsSync is set only when the item is created, so an earlier async request for the
            // same file leaves it false.
            if (!item.m_IsSync) return null;
            item.StartSyncLaod();
            return item;
        }


        #endregion

        #region 异步加载
        /// <summary>
        /// 异步加载依赖 bundle
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="onLoadBundelSuccess"></param>
        /// <param name="onError"></param>
        /// <param name="priority"></param>
        /// <param name="needLoadAsset"></param>
        /// <param name="buff">用于方式（方式5) 外部直接申请到buff传入，</param>
        public AsyncloadDependentItem LoadDependentBundle(string fileName, OnAsyncLoadDependentBundleSuccess onLoadBundelSuccess, OnAsyncLoadDependentError onError, GetAsyncLoadPriority priority, bool needLoadAsset = false, MemoryBuffer buff = null)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                if (onError != null) onError(null, "AsyncLoadDependentManager Error : in func LoadDependentBundle fileName is Null !");
                return null;
            }
            // Creating an item here queues it in m_ltWaitCreates, but creation starts no earlier
            // than the next Update. That is why the buffer and callbacks set below are in place
            // before StartCreate reads them.
            AsyncloadDependentItem item = GetAsyncLoadDependentItem(fileName, true, needLoadAsset, false);

            if (item.IsError)
            {
                if (onError != null) onError(item, "AsyncLoadDependentManager Error: in func LoadDependentBundle [" + fileName + "] item is Error");
                return null;
            }
            // Counts this request as in flight. A nonzero running count keeps UnLoad from freeing
            // the item until its asset load completes.
            item.AddRunningCount();
            // If the bundle already exists, the success callback runs synchronously before this
            // method returns, and the priority, buffer and error handler are not recorded.
            if (item.IsBundleCreated)
            {
                if (onLoadBundelSuccess != null)
                {
                    onLoadBundelSuccess(item);
                }
            }
            else
            {
                item.m_Buff = buff;
                // Adding a priority provider recomputes the maximum and, while the item waits,
                // flags the create queue for sorting.
                item.AddPriority(priority);
                item.OnCreateBundleSuccess(onLoadBundelSuccess);
                item.OnError(onError);
            }
            return item;
        }

        /// <summary>
        /// 获取依赖
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="needCreate"></param>
        /// <param name="needLoadAsset"></param>
        /// <returns></returns>
        public AsyncloadDependentItem GetAsyncLoadDependentItem(string fileName, bool needCreate = false, bool needLoadAsset = false, bool isSync = false)
        {
            // Lookup is a linear IndexOf over the key list, whose positions match
            // m_ltAsyncLoadDependentItems one to one. For an existing item the needLoadAsset and
            // isSync arguments are ignored, so the first request decides both.
            AsyncloadDependentItem item = null;
            int iFind = m_ltAsyncLoadDependentStrKeys.IndexOf(fileName);
            if (iFind < 0)
            {
                if (needCreate)
                {
                    item = m_pool.GetNode();
                    item.m_StrFileName = fileName;
                    item.m_NeedLoadAsset = needLoadAsset;
                    item.m_RequestTime = Time.realtimeSinceStartup;
                    item.m_IsSync = isSync;
                    m_ltAsyncLoadDependentStrKeys.Add(fileName);
                    m_ltAsyncLoadDependentItems.Add(item);
                    // Synchronous items stay registered for lookup and reference counting but are
                    // never scheduled.
                    if (!isSync)
                    {
                        AddToWaitCreate(item);
                    }
                }
            }
            else
            {
                item = m_ltAsyncLoadDependentItems[iFind];
            }
            return item;
        }

        /// <summary>
        /// Runs at the start of Update rather than inside the completion callbacks. Those callbacks
        /// fire while CreateUpdate and LoadUpdate iterate m_ltCreatings and m_ltLoadings, and
        /// removing items there would shift indexes and skip items.
        /// </summary>
        protected void CheckRemove() // 去除完成 loadingl 队列
        {
            for (int i = 0; i < m_ltRemoves.Count; i++)
            {
                m_ltCreatings.Remove(m_ltRemoves[i]);
                m_ltLoadings.Remove(m_ltRemoves[i]);
            }
            m_ltRemoves.Clear();
        }

        protected void WaitToCreating()
        {
            // Starts from the current count, so the loop promotes at most the cap minus the
            // running items, taking them from the front of the queue. If the cap is at or below
            // the current count, nothing is promoted.
            for (int i = m_ltCreatings.Count; i < m_iMaxAsyncCreateCount; i++)
            {
                if (m_ltWaitCreates.Count == 0) return;
                AsyncloadDependentItem item = m_ltWaitCreates[0];
                m_ltWaitCreates.RemoveAt(0);
                m_ltCreatings.Add(item);
                item.StartCreate();
            }
        }
        /// <summary>
        /// 添加到 wait to create 队列
        /// </summary>
        /// <param name="item"></param>
        protected void AddToWaitCreate(AsyncloadDependentItem item)
        {
            // Prevents queuing an item twice, and skips items whose bundle already exists because
            // they have nothing left to create.
            if (m_ltWaitCreates.IndexOf(item) >= 0 || m_ltCreatings.IndexOf(item) >= 0 || item.IsBundleCreated)
            {
                return;
            }

            m_ltWaitCreates.Add(item);
            item.ChangeState(EAsyncloadState.WaitCreate);
        }

        protected void WaitToLoading() // 去加载 wait to load 队列
        {
            // Same bounded promotion as WaitToCreating. StartLoad only switches the state; the
            // item issues its asset request on its own next Update tick.
            for (int i = m_ltLoadings.Count; i < m_iMaxAsyncloadCount; i++)
            {
                if (m_ltWaitLoadings.Count == 0) return;
                AsyncloadDependentItem item = m_ltWaitLoadings[0];
                m_ltWaitLoadings.RemoveAt(0);
                m_ltLoadings.Add(item);
                item.StartLoad();
            }
        }
        /// <summary>
        /// 添加到 wait to load 队列
        /// </summary>
        /// <param name="item"></param>
        protected void AddToWaitLoad(AsyncloadDependentItem item)
        {
            // Skips items that are already queued, already loading, or already have their assets
            // loaded, so repeated ReadyLoadAsset calls queue the item once.
            if (m_ltWaitLoadings.IndexOf(item) >= 0 || m_ltLoadings.IndexOf(item) >= 0 || item.IsAssetLoaded)
            {
                return;
            }

            m_ltWaitLoadings.Add(item);
            item.ChangeState(EAsyncloadState.WaitLoad);
        }

        /// <summary>
        /// The order matters. Deferred unloads run first so freed items leave the queues before
        /// promotion. Finished items are dropped before free slots are counted, and sorting comes
        /// before promotion. Ticking comes last, so anything the ticks report finished is removed
        /// at the start of the next Update.
        /// </summary>
        public void Update()
        {
            CheckUnload();
            CheckRemove();
            SortWaitingList();
            WaitToCreating();
            WaitToLoading();
            CreateUpdate();
            LoadUpdate();
        }

        private void CreateUpdate()
        {
            for (int i = 0; i < m_ltCreatings.Count; i++)
            {
                m_ltCreatings[i].Update();
            }
        }

        private void LoadUpdate()
        {
            for (int i = 0; i < m_ltLoadings.Count; i++)
            {
                m_ltLoadings[i].Update();
            }
        }

        /// <summary>
        /// 创建操作完成
        /// </summary>
        /// <param name="item"></param>
        /// <param name="op"></param>
        private void CreateOperateEnd(AsyncloadDependentItem item, EAsyncloadOperate op)
        {
            // Called for both success and error. The item leaves the active lists at the next
            // CheckRemove, not here.
            m_ltRemoves.Add(item);
        }

        /// <summary>
        /// Target of the static ReadyToLoadAsset delegate. Asset loading starts only when the
        /// item's ReadyLoadAsset is called, not automatically after creation.
        /// </summary>
        private void ReadyToLoadAsset(AsyncloadDependentItem item)
        {
            AddToWaitLoad(item);
        }

        /// <summary>
        /// item加载操作结束
        /// </summary>
        /// <param name="item"></param>
        /// <param name="op"></param> 
        private void LoadOperateEnd(AsyncloadDependentItem item, EAsyncloadOperate op)
        {
            m_ltRemoves.Add(item);
        }

        /// <summary>
        /// Called from the item's UnLoad when the item is freed. Removes it from every queue, then
        /// removes it from the registry at one shared index so the two parallel lists stay aligned,
        /// and returns the node to the pool for reuse.
        /// </summary>
        private void UnloadDependent(AsyncloadDependentItem item)
        {
            m_ltCreatings.Remove(item);
            m_ltWaitCreates.Remove(item);
            m_ltLoadings.Remove(item);
            m_ltWaitLoadings.Remove(item);
            int iIndex = m_ltAsyncLoadDependentItems.IndexOf(item);
            if (iIndex < 0)
                return;
            m_ltAsyncLoadDependentItems.RemoveAt(iIndex);
            m_ltAsyncLoadDependentStrKeys.RemoveAt(iIndex);
            m_pool.RecoverNode(item);
        }

        /// <summary>
        /// Lookup only: an unregistered file returns null rather than starting a load.
        /// </summary>
        public System.Object GetDependItemAsset(string fileName, string subName, Type resType)
        {
            System.Object obj = null;
            AsyncloadDependentItem item = GetAsyncLoadDependentItem(fileName, false, false, false);
            if (item != null)
            {
                obj = item.GetAssetResource(subName, resType);
            }
            return obj;
        }
        #endregion

        #region 释放相关
        /// <summary>
        /// 增加引用计数
        /// </summary>
        /// <param name="fileName"></param>
        public void AddDependentQuoteount(string fileName)
        {
            AsyncloadDependentItem item = GetAsyncLoadDependentItem(fileName, false, false, false);
            if (item != null)
            {
                AddDependentQuoteount(item);
            }
        }

        /// <summary>
        /// Increments the item and its direct dependencies only; dependencies of dependencies are
        /// not touched, matching the one-level decrement in UnLoadDependent.
        /// </summary>
        public void AddDependentQuoteount(AsyncloadDependentItem item)
        {
            item.AddQuoteount();
            if (item.DependentItems != null)
            {
                for (int i = 0; i < item.DependentItems.Length; i++)
                {
                    item.DependentItems[i].AddQuoteount();
                }
            }
        }


        /// <summary>
        /// Only queues the item; CheckUnload releases it at the start of the next Update. A file
        /// that is not registered is ignored.
        /// </summary>
        public void UnLoadDependent(string fileName)
        {
            AsyncloadDependentItem item = GetAsyncLoadDependentItem(fileName, false, false, false);
            if (item != null)
            {
                m_ltUnloads.Add(item);
            }
        }

        private void CheckUnload()
        {
            if (m_ltUnloads.Count > 0)
            {
                for (int i = 0; i < m_ltUnloads.Count; i++)
                {
                    UnLoadDependent(m_ltUnloads[i]);
                }
                m_ltUnloads.Clear();
            }
        }

        /// <summary>
        /// UnLoad returns false when the item's reference count was already zero, and in that case
        /// the dependencies keep their counts. Otherwise each direct dependency loses one
        /// reference, even if the item itself stays loaded.
        /// </summary>
        public void UnLoadDependent(AsyncloadDependentItem item)
        {
            bool bIsReferenceSingle = item.UnLoad();
            if (!bIsReferenceSingle)
            {
                return;
            }
            if (item.DependentItems != null)
            {
                for (int i = 0; i < item.DependentItems.Length; i++)
                {
                    item.DependentItems[i].UnLoad();
                }
            }
        }

        #endregion

        /// <summary>
        /// Shrinks each list's capacity to its current count and empties the pool. No item is
        /// unloaded.
        /// </summary>
        public void ClearMemory()
        {
            m_ltAsyncLoadDependentItems.Capacity = m_ltAsyncLoadDependentItems.Count;
            m_ltAsyncLoadDependentStrKeys.Capacity = m_ltAsyncLoadDependentStrKeys.Count;
            m_ltWaitCreates.Capacity = m_ltWaitCreates.Count;
            m_ltCreatings.Capacity = m_ltCreatings.Count;
            m_ltWaitLoadings.Capacity = m_ltWaitLoadings.Count;
            m_ltLoadings.Capacity = m_ltLoadings.Count;
            m_ltRemoves.Capacity = m_ltRemoves.Count;
            m_ltUnloads.Capacity = m_ltUnloads.Count;

            m_pool.Clear();	
        }

        /// <summary>
        /// 释放所有资源
        /// </summary>
        public void UnLoadAllAsset()
        {
            // Walks backward because a forced UnLoad calls back into UnloadDependent, which
            // removes the item at this index; walking forward would skip the next item.
            for (int i = m_ltAsyncLoadDependentItems.Count - 1; i >= 0; i--)
            {
                m_ltAsyncLoadDependentItems[i].UnLoad(true);
            }

            // Runs after every bundle has been unloaded, so Unity can free the assets that nothing
            // references any more.
            Resources.UnloadUnusedAssets();
        }
    }
}
