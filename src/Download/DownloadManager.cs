/*
 * Runs a prioritised download queue that advances once per frame after Init registers Update.
 * DownloadForURL takes items from a shared pool and places them in m_ltWaitings. Each Update first
 * moves finished items out of the running list: disposed ones go to the pool, and completed or
 * failed ones go to m_ltNotDestory until the caller destroys them. It then sends retrying items
 * back to the wait list with lower priority, starts waiting items until m_iMaxDownloadCount run at
 * once, and updates every running item. DestoryItem returns an item to the pool from whichever
 * list holds it.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace Download
{
    public class DownloadManager
    {
        private static  DownloadManager     s_Instance          = null;
        private static  CalculateFileMD5    _calculateMD5;

        public          static DownloadManager  Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new DownloadManager();

                return s_Instance;
            }
        }

        public          static CalculateFileMD5     CalculateMD5
        {
            get
            {
                if (_calculateMD5 == null)
                {
                    _calculateMD5 = new CalculateFileMD5();
                }

                return _calculateMD5;
            }
        }

        public int  WaitListCount
        {   get { return m_ltWaitings.Count; }        }

        public int  RunListCount
        {   get { return m_ltRunnings.Count; }        }

        public int  NDListCount
        {   get { return m_ltNotDestory.Count; }      }

        public int  PoolCount
        {   get { return m_pool.GetCount(); }         }

        public int TimeOunt
        {
            get { return m_iTimeOut; }
            set { m_iTimeOut = value; }
        }

        public int MaxDownloadCount
        {
            get { return m_iMaxDownloadCount; }
            set { m_iMaxDownloadCount = value; }
        }

        public bool StreammingFilter
        {
            get { return m_bStreammingFilter; }
            set { m_bStreammingFilter = value; }
        }

        /// <summary>
        /// Hooks the priority-change callback so the wait list gets re-sorted, and registers Update
        /// to run every frame; no download advances before this call.
        /// </summary>
        public void Init()
        {
            DownloadItemData.PriorityChanged = new OnPriorityChanged(PriorityChanged);

            CoreGlobal.RegisterUpdate(Update, "DownloadManager");
        }

        /// <summary>
        /// Asks up to count running network items to retry, in list order. Example: count 2 with
        /// running items net, local, net, net retries the first and third items and returns. With
        /// count 0 or less, the check after the first item returns, so at most one item is retried.
        /// </summary>
        public          void     CloseHttpDownload(int count)
        {
            LogSystem.Instance.Log("Close http download "+count.ToString());
            int cc = 0;

            for (int i = 0; i < m_ltRunnings.Count; i++)
            {
                if (m_ltRunnings[i].Data.m_bIsUseNet)
                {
                    m_ltRunnings[i].RequestRetry();
                    cc++;
                }

                if (cc >= count) return;
            }
        }

        /// <summary>
        /// Moves a waiting item to the head so that WaitToRuning starts it next. A later sort after
        /// a priority change can move it again. Null items and items not in the wait list are
        /// ignored.
        /// </summary>
        public          void     TopDownload(DownloadItem item)
        {
            if (item == null || !m_ltWaitings.Contains(item))
            {
                return;
            }

            m_ltWaitings.Remove(item);
            m_ltWaitings.Insert(0, item);
        }

        /// <summary>
        /// Waiting items, and finished items parked in m_ltNotDestory, are recovered to the pool at
        /// once. Running items are destroyed in place, and CheckRemove returns them to the pool
        /// once they report Disposed.
        /// </summary>
        public          bool     DestoryItem(DownloadItem item)
        {
            if (item == null) return false;

            if (m_ltWaitings.Contains(item))    
                m_ltWaitings.Remove(item);
            else
            {
                // Called for every item that is not waiting, whether it is running or parked.
                item.Destory();

                if (m_ltRunnings.Contains(item))
                {
                    //等检查移除时 自动处理回池
                    return true;
                }

                LogSystem.Instance.Assert(m_ltNotDestory.Contains(item),
                    DownloadGlobal.s_StringBuffer.Append("Destory item expection.").Append(item.State).ToString());

                m_ltNotDestory.Remove(item);
            }

            //Wait list and NotDestory list Del return to pool.
            m_pool.RecoverNode(item);
            return true;
        }

        public static bool URLExtend = true;
        /// <summary>
        /// Returns null when OnSuccess is missing or url is empty, and reports the failure through
        /// OnError with a null item.
        /// </summary>
        public          DownloadItem     DownloadForURL(string url, OnDownloadSuccess OnSuccess, OnDownloadError OnError, OnDownloadProgress OnProgress, bool useMemoryBuffer, int priority)
        {
            if(OnSuccess == null || string.IsNullOrEmpty(url))
            {
                if (OnError != null) OnError(null, "Download Error:OnSuccess is null or fileName is null.");
                LogSystem.Instance.LogError("Download Error:OnSuccess is null or fileName is null");
                return null;
            }

            bool isDefaultStreamming = false;
            // With the filter on, a url that begins with the streaming assets path is marked as
            // streaming. WaitToRuning then uses the url itself as the temp file name instead of an
            // MD5-based one.
            if (m_bStreammingFilter && url.IndexOf(Application.streamingAssetsPath) == 0)
            {
                isDefaultStreamming = true;
            }

            DownloadItem item   = m_pool.GetNode();
            item.Data.m_strUrl           = url;
            item.Data.isStreamming       = isDefaultStreamming;
            item.Data.OnSuccess          = OnSuccess;
            item.Data.OnError            = OnError;
            item.Data.OnProgress         = OnProgress;
            item.Data.m_useMemoryBuffer  = useMemoryBuffer;
            item.priority = priority;
            // Appended without requesting a sort here, so the new item waits behind the existing
            // ones until the next sort.
            m_ltWaitings.Add(item);
            return item;
        }

        /// <summary>
        /// Sorts only after a priority change has set the flag; the comparer puts the highest
        /// priority first.
        /// </summary>
        protected       void     SortWaitingList()
        {
            if (m_bNeedSort)
            {
                m_ltWaitings.Sort(m_Comparer);
                m_bNeedSort = false;
            }
        }

        protected       void     PriorityChanged(DownloadItem item)
        {
            m_bNeedSort = true;
        }

        /// <summary>
        /// Collects finished items first and removes them in a second pass, because removing while
        /// indexing forward would skip the item after each removal.
        /// </summary>
        protected       void     CheckRemove()
        {
            for (int i = 0; i < m_ltRunnings.Count; i++)
            {
                if (m_ltRunnings[i].State == EDownloadState.Disposed ||
                    m_ltRunnings[i].State == EDownloadState.Completed ||
                    m_ltRunnings[i].State == EDownloadState.Error)
                {
                    m_ltTmpCache.Add(m_ltRunnings[i]);
                }
            }

            if (m_ltTmpCache.Count > 0)
            {
                for (int i = 0; i < m_ltTmpCache.Count; i++)
                {
                    m_ltRunnings.Remove(m_ltTmpCache[i]);
                    // Disposed items go straight back to the pool. Completed and Error items stay
                    // in m_ltNotDestory until DestoryItem is called for them.
                    if (m_ltTmpCache[i].State == EDownloadState.Disposed)
                    {
                        m_pool.RecoverNode(m_ltTmpCache[i]);
                    }
                    else
                    {
                        LogSystem.Instance.Assert(!m_ltNotDestory.Contains(m_ltTmpCache[i]), "Find repet not destory item.");
                        m_ltNotDestory.Add(m_ltTmpCache[i]);
                    }
                }

                m_ltTmpCache.Clear();
            }
        }

        /// <summary>
        /// Uses the same scratch list as CheckRemove, which that method has already cleared.
        /// </summary>
        protected       void     CheckRetry()
        {
            for (int i = 0; i < m_ltRunnings.Count; i++)
            {
                if (m_ltRunnings[i].State == EDownloadState.Retrying)
                {
                    m_ltTmpCache.Add(m_ltRunnings[i]);
                }
            }

            if (m_ltTmpCache.Count > 0)
            {
                for (int i = 0; i < m_ltTmpCache.Count; i++)
                {
                    // A negative iMaxTryCount restarts the item in its running slot. Otherwise the
                    // item leaves the running list and queues again with its priority lowered by
                    // one, so once the list is sorted other waiting work goes first. Example: an
                    // item at priority 5 requeues at 4.
                    if(m_ltTmpCache[i].Data.iMaxTryCount < 0)
                    {
                        m_ltTmpCache[i].Retry();    
                        m_ltTmpCache[i].Start();                      
                    }
                    else
                    {
                        m_ltRunnings.Remove(m_ltTmpCache[i]);
                        m_ltTmpCache[i].priority = m_ltTmpCache[i].priority - 1;
                        m_ltTmpCache[i].Retry();                            
                        m_ltWaitings.Add(m_ltTmpCache[i]);                        
                    }
                }

                m_ltTmpCache.Clear();
            }
        }

        /// <summary>
        /// Fills free running slots from the head of the wait list. Example: with a maximum of 8, 6
        /// running and 5 waiting, the first 2 waiting items start.
        /// </summary>
        protected       void     WaitToRuning()
        {
            SortWaitingList();

            int count   = m_ltRunnings.Count;
            while (count < m_iMaxDownloadCount)
            {
                if (m_ltWaitings.Count == 0) return;

                DownloadItem item = m_ltWaitings[0];

                if (item.Data.isStreamming)
                {
                    item.Data.m_strTempFileName = item.Data.m_strUrl;
                }
                else
                {
                    string md5TmpFile = item.Data.GetMD5TempFileName();
                    // When no temp name is available, the head item stays in the wait list but
                    // still counts as a slot. The loop therefore ends within this call, and the
                    // item is tried again next frame.
                    if (string.IsNullOrEmpty(md5TmpFile))
                    {
                        count++;
                        continue;
                    }
                    item.Data.m_strTempFileName = md5TmpFile;
                }

                // Moved to the running list before Start, so that CheckRemove and CheckRetry see
                // it on the next frame.
                m_ltWaitings.RemoveAt(0);
                m_ltRunnings.Add(item);

                item.Start();

                count++;
            }
        }

        private         void     Update()
        {
            // Order matters: clearing finished and retrying items first frees slots that
            // WaitToRuning can fill in the same frame.
            CheckRemove();
            CheckRetry();
            WaitToRuning();

            for (int i = 0; i < m_ltRunnings.Count; i++)
                m_ltRunnings[i].Update();
        }

        /// <summary>
        /// Clears the wait list, destroys and drops the running items, empties the pool and unhooks
        /// the priority callback.
        /// </summary>
        public          void     Destory()
        {
            m_ltWaitings.Clear();

            for (int i = 0; i < m_ltRunnings.Count; i++)
            {
                m_ltRunnings[i].Destory();
            }

            m_ltRunnings.Clear();
            m_pool.Clear();

            DownloadItemData.PriorityChanged = null;
        }

        private         void     OnApplicationQuit()
        {
            Destory();
        }

        private         void     OnApplicationPause()
        {
            isPause = !isPause;
        }

        protected internal void ClearMemory()
        {
            // Shrinks list storage to the current counts and drops pooled items so they can be
            // garbage collected.
            m_ltWaitings.Capacity = m_ltWaitings.Count;
            m_ltTmpCache.Capacity = m_ltTmpCache.Count;
            m_ltNotDestory.Capacity = m_ltNotDestory.Count;
            m_pool.Clear();
        }

        /// <summary>
        /// Items queued to start; after a sort they run from highest to lowest priority.
        /// </summary>
        protected       List<DownloadItem>      m_ltWaitings        = new List<DownloadItem>();
        protected       List<DownloadItem>      m_ltRunnings        = new List<DownloadItem>();
        /// <summary>
        /// Scratch list shared by CheckRemove and CheckRetry; each method empties it before
        /// returning.
        /// </summary>
        protected       List<DownloadItem>      m_ltTmpCache        = new List<DownloadItem>();
        /// <summary>
        /// Finished items in Completed or Error state that are waiting for DestoryItem.
        /// </summary>
        protected       List<DownloadItem>      m_ltNotDestory      = new List<DownloadItem>();

        protected internal DownloadPool<DownloadItem>     m_pool              = new DownloadPool<DownloadItem>();
        protected       stDownloadWaitComparer  m_Comparer          = new stDownloadWaitComparer();

        /// <summary>
        /// Read from MAX_DOWNLOAD_QUEUE_COUNT when the instance is built, so later changes to that
        /// static do not affect an existing manager; use MaxDownloadCount to change it.
        /// </summary>
        protected       int                     m_iMaxDownloadCount = MAX_DOWNLOAD_QUEUE_COUNT;
        protected       int                     m_iTimeOut          = 0;
        protected       bool                    m_bNeedSort         = false;

        protected       bool                    isPause             = false;

        protected       bool                    m_bStreammingFilter = false;

        public static int MAX_DOWNLOAD_QUEUE_COUNT = 8;//最大下载队列
    }
}
