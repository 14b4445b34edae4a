using System.Collections.Generic;
using Download;
using Memory;

namespace DownloadModel
{
    /// <summary>
    /// Downloads a batch of files and hands each one to the parser (name, buffer, param); once the
    /// whole batch has ended, OnError runs if an item failed and an error callback is set,
    /// otherwise OnSuccess. An absolute URL ("http://…") is fetched as it is; any other entry is a
    /// resource name of the version data, fetched through DownloadDispatch, whose buffer is null
    /// when the local copy is current (the parser then reads the file).
    /// </summary>
    public class DownloadBatch : CoreSingleton<DownloadBatch>
    {
        protected class DownloadBatchItem
        {
            public string url;
            public object param;
            public bool useMemoryBuffer;
            public bool stickDownload;
            public bool alwaysRetry;
            public DownloadItem item;
            public bool isEnd;
            public float progress;
            public int size;
        }

        protected List<DownloadBatchItem> m_ltDownloadList = new List<DownloadBatchItem>();
        protected DownloadBatchSuccess m_sucFunc;
        protected DownloadBatchError m_errFunc;
        protected DownloadBatchProgress m_proFunc;
        protected DownloadBatchParser m_parserFunc;
        protected string m_strErrorInfo = string.Empty;
        protected int m_iIndex;

        protected OnDownloadSuccess m_OnDownloadSuccess;
        protected OnDownloadError m_OnDownloadError;
        protected OnDownloadDispatchSuccess m_OnDispatchSuccess;
        protected OnDownloadDispatchError m_OnDispatchError;
        protected OnDownloadDispatchProgress m_OnDispatchProgress;

        public DownloadBatch()
        {
            m_OnDownloadSuccess = DownloadCompleted;
            m_OnDownloadError = DownloadError;
            m_OnDispatchSuccess = DispatchCompleted;
            m_OnDispatchError = DispatchError;
            m_OnDispatchProgress = DispatchProgress;
        }

        /// <summary>
        /// param goes back to the parser. useMemoryBuffer hands the body to the parser as a
        /// MemoryBuffer, stickDownload puts it at the head of the download queue, alwaysRetry
        /// retries it without limit.
        /// </summary>
        public DownloadBatch AddDownloadURL(string url, object param = null, bool useMemoryBuffer = true, bool stickDownload = false, bool alwaysRetry = false)
        {
            if (string.IsNullOrEmpty(url))
            {
                return this;
            }
            DownloadBatchItem data = new DownloadBatchItem();
            data.url = url;
            data.param = param;
            data.useMemoryBuffer = useMemoryBuffer;
            data.stickDownload = stickDownload;
            data.alwaysRetry = alwaysRetry;
            m_ltDownloadList.Add(data);
            return this;
        }

        public DownloadBatch AddDownloadURL(List<string> urls, bool useMemoryBuffer, bool stickDownload, bool alwaysRetry)
        {
            for (int i = 0; i < urls.Count; ++i)
            {
                AddDownloadURL(urls[i], null, useMemoryBuffer, stickDownload, alwaysRetry);
            }
            return this;
        }

        public DownloadBatch OnSuccess(DownloadBatchSuccess func)
        {
            m_sucFunc = func;
            return this;
        }

        public DownloadBatch OnError(DownloadBatchError func)
        {
            m_errFunc = func;
            return this;
        }

        /// <summary>
        /// Progress in bytes, of the sizes the version data gives.
        /// </summary>
        public DownloadBatch OnProgress(DownloadBatchProgress func)
        {
            m_proFunc = func;
            return this;
        }

        /// <summary>
        /// A resource name that the version data does not list is taken from the local files when
        /// it is there.
        /// </summary>
        public DownloadBatch Start(DownloadBatchParser parser, int iPriority = 0)
        {
            return StartBatch(parser, iPriority, true);
        }

        /// <summary>
        /// Every resource name must come from the resource server (listed in the version data).
        /// </summary>
        public DownloadBatch StartByHttp(DownloadBatchParser parser, int iPriority = 0)
        {
            return StartBatch(parser, iPriority, false);
        }

        protected DownloadBatch StartBatch(DownloadBatchParser parser, int iPriority, bool allowLocal)
        {
            m_parserFunc = parser;
            m_strErrorInfo = string.Empty;
            m_iIndex = 0;
            // A copy, because an item that ends at once calls back inside this loop.
            DownloadBatchItem[] items = m_ltDownloadList.ToArray();
            if (items.Length == 0)
            {
                CheckCompleted();
                return this;
            }
            for (int i = 0; i < items.Length; ++i)
            {
                DownloadBatchItem data = items[i];
                if (data.url.Contains("://"))
                {
                    StartURL(data, iPriority);
                }
                else
                {
                    string name = data.url;
                    DownloadResVersion.stFileVersion version = DownloadResVersion.Instance.GetFileVersion(ref name);
                    if (version == null && allowLocal && FileSystem.Instance.Exists(data.url))
                    {
                        ItemEnd(data, null, null);
                        continue;
                    }
                    if (version != null)
                    {
                        data.size = version.bytesLen;
                    }
                    DownloadDispatchItem item = DownloadDispatch.Instance.GetResource(data.url);
                    item.OnSuccess(m_OnDispatchSuccess, data).OnError(m_OnDispatchError, data).OnProgress(m_OnDispatchProgress, data).priority = iPriority;
                    if (data.alwaysRetry) item.OnAlwaysRetry();
                    item.Start(data.useMemoryBuffer, AsyncFilePathDispatch.DOWNLOAD_TIMER_OUT);
                    if (data.stickDownload) item.StickDownload();
                }
            }
            return this;
        }

        protected void StartURL(DownloadBatchItem data, int iPriority)
        {
            DownloadItem item = DownloadManager.Instance.DownloadForURL(data.url, m_OnDownloadSuccess, m_OnDownloadError, p => ItemProgress(data, p), data.useMemoryBuffer, iPriority);
            data.item = item;
            if (data.alwaysRetry) item.Data.iMaxTryCount = -1;
            if (data.stickDownload) DownloadManager.Instance.TopDownload(item);
        }

        protected DownloadBatchItem FindItem(DownloadItem item)
        {
            for (int i = 0; i < m_ltDownloadList.Count; ++i)
            {
                if (m_ltDownloadList[i].item == item)
                {
                    return m_ltDownloadList[i];
                }
            }
            return null;
        }

        protected void DownloadCompleted(DownloadItem item)
        {
            DownloadBatchItem data = FindItem(item);
            if (data == null)
            {
                return;
            }
            MemoryBuffer buffer = item.Data.bData;
            item.Data.bData = null;
            DownloadManager.Instance.DestoryItem(item);
            data.item = null;
            ItemEnd(data, buffer, null);
        }

        protected void DownloadError(DownloadItem item, string strErrorInfo)
        {
            DownloadBatchItem data = FindItem(item);
            if (data == null)
            {
                return;
            }
            DownloadManager.Instance.DestoryItem(item);
            data.item = null;
            ItemEnd(data, null, string.IsNullOrEmpty(strErrorInfo) ? "Download error." : strErrorInfo);
        }

        protected void DispatchCompleted(string strFileName, MemoryBuffer buffer, object attachObject)
        {
            ItemEnd(attachObject as DownloadBatchItem, buffer, null);
        }

        protected void DispatchError(string strFileName, object attachObject, string strErrorInfo)
        {
            ItemEnd(attachObject as DownloadBatchItem, null, string.IsNullOrEmpty(strErrorInfo) ? "Download error." : strErrorInfo);
        }

        protected void DispatchProgress(float fPrecent, object attachObject)
        {
            ItemProgress(attachObject as DownloadBatchItem, fPrecent);
        }

        protected void ItemProgress(DownloadBatchItem data, float fPrecent)
        {
            if (data == null || !m_ltDownloadList.Contains(data))
            {
                return;
            }
            data.progress = fPrecent;
            if (m_proFunc == null)
            {
                return;
            }
            float progress = 0f;
            int total = 0;
            for (int i = 0; i < m_ltDownloadList.Count; ++i)
            {
                progress += m_ltDownloadList[i].size * m_ltDownloadList[i].progress;
                total += m_ltDownloadList[i].size;
            }
            m_proFunc((int)progress, total);
        }

        /// <summary>
        /// One item is over: the parser takes its buffer, or the error is kept.
        /// </summary>
        protected void ItemEnd(DownloadBatchItem data, MemoryBuffer buffer, string strErrorInfo)
        {
            if (data == null || data.isEnd || !m_ltDownloadList.Contains(data))
            {
                return;
            }
            data.isEnd = true;
            data.progress = 1f;
            if (strErrorInfo != null)
            {
                if (string.IsNullOrEmpty(m_strErrorInfo))
                {
                    m_strErrorInfo = strErrorInfo;
                }
            }
            else if (m_parserFunc != null)
            {
                m_parserFunc(data.url, buffer, data.param);
            }
            else if (buffer != null)
            {
                MemoryAllocator.Instance.RecoverBuffer(buffer);
            }
            ++m_iIndex;
            CheckCompleted();
        }

        /// <summary>
        /// The batch is emptied before its end callback runs, so that the callback may start a new
        /// batch (a retry, the next step).
        /// </summary>
        protected void CheckCompleted()
        {
            if (m_iIndex < m_ltDownloadList.Count)
            {
                return;
            }
            DownloadBatchSuccess sucFunc = m_sucFunc;
            DownloadBatchError errFunc = m_errFunc;
            string errorInfo = m_strErrorInfo;
            Clear();
            if (errFunc != null && !string.IsNullOrEmpty(errorInfo))
            {
                errFunc(errorInfo);
            }
            else if (sucFunc != null)
            {
                sucFunc();
            }
        }

        /// <summary>
        /// Forgets the batch and its callbacks; downloads already asked for still run.
        /// </summary>
        public DownloadBatch Clear()
        {
            m_ltDownloadList.Clear();
            m_sucFunc = null;
            m_errFunc = null;
            m_proFunc = null;
            m_parserFunc = null;
            m_strErrorInfo = string.Empty;
            m_iIndex = 0;
            return this;
        }
    }
}
