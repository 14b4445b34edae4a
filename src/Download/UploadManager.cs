/*
 * Uploads are taken from one of two pools by item type, filled in and put on a run list. Each
 * Update starts the items that have no request yet and collects the finished ones. It then removes
 * each finished item from the run list, reads its answer or error through Finish and calls its
 * callback. An item stays out of its pool until DestoryItem gives it back, and nothing runs until
 * Init has registered Update.
 */
using System;
using System.Collections.Generic;
using Memory;

namespace Download
{
    /// <summary>
    /// Runs HTTP uploads (form POSTs): a new item starts on the next Update, and its callback
    /// comes in the Update that sees it finished.
    /// </summary>
    public class UploadManager
    {
        private static UploadManager s_Instance;
        public static UploadManager Instance
        {
            get { if (s_Instance == null) { s_Instance = new UploadManager(); } return s_Instance; }
        }

        protected internal DownloadPool<UploadItemFile> m_PoolFile = new DownloadPool<UploadItemFile>();
        protected internal DownloadPool<UploadItemForm> m_PoolForm = new DownloadPool<UploadItemForm>();
        protected List<UploadItemBase> m_ltRunList = new List<UploadItemBase>();
        protected List<UploadItemBase> m_ltEndList = new List<UploadItemBase>();

        public void Init()
        {
            CoreGlobal.RegisterUpdate(Update, "UploadManager");
        }

        /// <summary>
        /// Posts buffer (its first size bytes) as the file fileName in the form field strField.
        /// </summary>
        public UploadItemFile UploadBytes(string url, string strField, string fileName, MemoryBuffer buffer, Action<UploadItemBase> onSuccess, Action<UploadItemBase, string> onError)
        {
            // The request is only built on the next Update, so the buffer must still hold its
            // bytes until then; BuildForm copies them at that point.
            UploadItemFile item = m_PoolFile.GetNode();
            item.m_strUrl = url;
            item.m_strField = strField;
            item.m_strFileName = fileName;
            item.m_Buffer = buffer;
            item.m_OnSuccess = onSuccess;
            item.m_OnError = onError;
            m_ltRunList.Add(item);
            return item;
        }

        public UploadItemForm UploadForm(string url, Action<UploadItemBase> onSuccess, Action<UploadItemBase, string> onError)
        {
            UploadItemForm item = m_PoolForm.GetNode();
            item.m_strUrl = url;
            item.m_OnSuccess = onSuccess;
            item.m_OnError = onError;
            m_ltRunList.Add(item);
            return item;
        }

        protected internal void DestoryItem(UploadItemBase item)
        {
            // Leaving the run list first keeps Update from starting or finishing an item that has
            // been given back; the runtime type picks the pool it returns to.
            m_ltRunList.Remove(item);
            if (item is UploadItemFile)
                m_PoolFile.RecoverNode((UploadItemFile)item);
            else if (item is UploadItemForm)
                m_PoolForm.RecoverNode((UploadItemForm)item);
        }

        protected void Update()
        {
            for (int i = 0; i < m_ltRunList.Count; i++)
            {
                UploadItemBase item = m_ltRunList[i];
                // A null request marks an item not started yet, so a new item needs one Update to
                // start and a later one before its end is seen.
                if (item.m_request == null)
                    item.Start();
                else if (item.m_request.isDone)
                    m_ltEndList.Add(item);
            }
            // The second pass runs callbacks after the scan, so a callback that calls Destory or
            // starts a new upload does not change the list being scanned.
            for (int i = 0; i < m_ltEndList.Count; i++)
            {
                UploadItemBase item = m_ltEndList[i];
                // Destoryed by an earlier callback of this frame.
                if (!m_ltRunList.Remove(item))
                    continue;
                // Finish disposes the request and sets it to null; this is safe because the item
                // has already left the run list and will not be started again.
                string error = item.Finish();
                if (error == null)
                {
                    if (item.m_OnSuccess != null) item.m_OnSuccess(item);
                }
                else
                {
                    LogSystem.Instance.LogError("Upload " + item.URL + " error:" + error);
                    if (item.m_OnError != null) item.m_OnError(item, error);
                }
            }
            // Cleared every frame so an item is handled only once.
            m_ltEndList.Clear();
        }
    }
}
