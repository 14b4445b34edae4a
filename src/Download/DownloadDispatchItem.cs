/*
 * Wraps one resource download for callers. Start looks up the file's version record and skips the
 * network when the local copy's MD5 matches; otherwise it asks DownloadManager for a DownloadItem
 * bound to this object's own success, error and progress handlers. When the dispatcher wants a
 * finished download saved, it goes to AsyncWriteFile, and the success callbacks run only after the
 * write reports back with the expected file name. Callers chain OnSuccess, OnError, OnProgress and
 * OnAlwaysRetry around Start. Success, error and Stop each end by firing the static
 * CompletedCallBack, and Release (also run by Init) clears the object for reuse.
 */
using System;
using System.Collections.Generic;
using Memory;

namespace Download
{
    /// <summary>
    /// 下载分发Item
    /// </summary>
    public class DownloadDispatchItem : IDownloadItem
    {
        /// <summary>
        /// The underlying request. It is null before Start, after Stop or Release, and when Start
        /// finished without needing the network.
        /// </summary>
        protected DownloadItem m_item;
        /// <summary>
        /// m_ltSuccess[i] is always called with m_ltSucAttachObj[i], and OnSuccess adds to both
        /// lists together so their counts stay equal; the progress and error lists below pair up
        /// the same way.
        /// </summary>
        protected List<OnDownloadDispatchSuccess> m_ltSuccess;
        protected List<object> m_ltSucAttachObj;

        protected List<OnDownloadDispatchProgress> m_ltProgress;
        protected List<object> m_ltProAttachObj;

        protected List<OnDownloadDispatchError> m_ltError;
        protected List<object> m_ltErrAttachObj;

        /// <summary>
        /// Set by the caller before Start. Start passes it by ref to the version lookup, so it can
        /// be replaced, and WriteFileCompleted compares the writer's reported name against it.
        /// </summary>
        public string m_FileName = string.Empty;
        protected Action<string> WriteCallBack;

        /// <summary>
        /// Bound once in the constructor, so every Start passes the same delegate instances to
        /// DownloadManager.
        /// </summary>
        protected OnDownloadSuccess m_OnDownloadSuccess;
        protected OnDownloadError m_OnDownloadError;
        protected OnDownloadProgress m_OnDownloadProgress;

        protected DownloadResVersion.stFileVersion m_stFileVersion;

        /// <summary>
        /// 优先级越大下载速度越快
        /// </summary>
        protected int m_iPriority = 0;
        /// <summary>
        /// Kept so OnAlwaysRetry works before or after Start: Start copies it into the item as an
        /// unlimited try count of -1.
        /// </summary>
        protected bool m_bAlwasRetry = false;

        /// <summary>
        /// 资源大小
        /// </summary>
        public int Size
        {
            get
            {
                // Returns 0 until Start has found the version record, and again after Release.
                if (m_stFileVersion != null)
                {
                    return m_stFileVersion.bytesLen;
                }
                return 0;
            }
        }

        public int priority
        {
            get
            {
                return m_iPriority;
            }
            set
            {
                m_iPriority = value;
                // Forwarded so an existing request sees the change; DownloadItem only announces it
                // while the request is still waiting.
                if (m_item != null)
                {
                    m_item.priority = value;
                }
            }
        }

        public DownloadDispatchItem()
        {
            WriteCallBack = WriteFileCompleted;
            m_OnDownloadSuccess = DownloadCompleted;
            m_OnDownloadError = DownloadError;
            m_OnDownloadProgress = DownloadProgress;
        }

        protected void OperateComplete()
        {
            // A single static hook shared by all dispatch items; it fires after success, error or
            // Stop, and nothing happens while it is null.
            if (CompletedCallBack != null)
            {
                CompletedCallBack(this);
            }
        }

        protected void WriteFileCompleted(string fileName)
        {
            // An empty name from the writer means the save failed, so the error callbacks run
            // instead of the success ones.
            if (string.IsNullOrEmpty(fileName))
            {
                DownloadError(m_item, "Write file failed.");
            }
            else
            {
                // A finished write for any other name is ignored, so success callbacks fire only
                // for this item's file.
                if (fileName != m_FileName) return;
                MemoryBuffer cache = null;
                // cache stays null when no request was made, for example when the local file
                // already matched, so success callbacks must accept a null buffer.
                if (m_item != null) cache = m_item.Data.bData;

                if (m_ltSuccess != null)
                {
                    for (int i = 0; i < m_ltSuccess.Count; ++i)
                    {
                        m_ltSuccess[i](m_FileName, cache, m_ltSucAttachObj[i]);
                    }
                }
                OperateComplete();
            }
        }

        protected void DownloadCompleted(DownloadItem item)
        {
            if (item != null)
            {
                // When the dispatcher does not want the file saved, success is reported at once
                // with whatever buffer the item holds.
                if (DownloadDispatch.Instance.IsSaveFile(m_stFileVersion))
                {
                    // The temp file is written out asynchronously, and WriteCallBack brings
                    // control back through WriteFileCompleted.
                    AsyncWriteFile.Instance.WriteFile(m_stFileVersion, item.Data.m_strTempFileName, WriteCallBack, item.Data.isStreamming);
                }
                else
                {
                    WriteFileCompleted(m_FileName);
                }
            }
            else
            {
                // A null item is how Start reports a local file that needs no download.
                WriteFileCompleted(m_FileName);
            }
        }

        protected void DownloadError(DownloadItem item, string strErrorInfo)
        {
            // Reached from DownloadManager on a failed request and directly from Start, so item
            // may be null; each error callback gets the file name, its attach object and the
            // message, and then completion fires.
            LogSystem.Instance.LogError(m_FileName + " " + strErrorInfo);
            if (m_ltError != null)
            {
                for (int i = 0; i < m_ltError.Count; ++i)
                {
                    m_ltError[i](m_FileName, m_ltErrAttachObj[i], strErrorInfo);
                }
            }
            OperateComplete();
        }

        protected void DownloadProgress(float precent)
        {
            if (m_ltProgress != null)
            {
                for (int i = 0; i < m_ltProgress.Count; ++i)
                {
                    m_ltProgress[i](precent, m_ltProAttachObj[i]);
                }
            }
        }

        protected internal override void Init()
        {
            // Clearing first lets a pooled instance start from defaults.
            Release();
        }

        /// <summary>
        /// 开始下载
        /// </summary>
        /// <param name="m_bUseMemoryBuffer">是否使用内存缓存,如果大文件不要保存内存会对内存造成大量压力，建议保存成文件</param>
        /// <returns></returns>
        public DownloadDispatchItem Start(bool m_bUseMemoryBuffer, float TimerOut)
        {
            // Calling Start again while a request exists does nothing and returns the same object.
            if (m_item != null) return this;

            m_stFileVersion = DownloadResVersion.Instance.GetFileVersion(ref m_FileName);
            if (m_stFileVersion == null)
            {
                // Takes the same path as a failed request, so the error callbacks and
                // CompletedCallBack both run.
                m_OnDownloadError(null, "Can't find file version.");
                return this;
            }

            // The local file's MD5 is computed once per version record; bChecked keeps the verdict
            // in needDownLoad for later Starts of the same file.
            if (!m_stFileVersion.bChecked)
            {
                string fileMD5 = DownloadManager.CalculateMD5.GetMD5ByHashAlgorithm(m_FileName, false);
                m_stFileVersion.needDownLoad = (fileMD5 != m_stFileVersion.md5);
                m_stFileVersion.bChecked = true;
            }
            // Success without a request needs both an up-to-date version and a file that actually
            // exists.
            if (!DownloadResVersion.Instance.NeedDownload(ref m_FileName) && FileSystem.Instance.Exists(m_FileName))
            {
                m_OnDownloadSuccess(null);
                return this;
            }

            m_item = DownloadManager.Instance.DownloadForURL(DownloadDispatch.Instance.GetFileURL(m_stFileVersion), m_OnDownloadSuccess, m_OnDownloadError, m_OnDownloadProgress, m_bUseMemoryBuffer, m_iPriority);

            // Publish files add nothing to the traffic counters in DownloadGlobal and get no
            // request timeout, because m_bIsUseNet gates both in DownloadItem.
            if (m_stFileVersion.eFileFlag == DownloadResVersion.EFileFlag.PublishFile) m_item.Data.m_bIsUseNet = false;
            // The MD5 names the temp file (DownloadTemp/<md5>), so a later attempt for the same
            // file finds the bytes already written and can resume.
            m_item.Data.m_sMD5 = m_stFileVersion.md5;

            // Ranged files are fetched as a byte slice; the start and size come from the version
            // data and become the item's Range header.
            if (DownloadDispatch.Instance.IsHaveRange(m_stFileVersion))
            {
                DownloadResVersion.Instance.GetFileRange(ref m_FileName, ref m_item.Data.m_iRangeStart, ref m_item.Data.m_iRangeSize);
                // A zero or negative size cannot form a range, so the request is reported as
                // failed.
                if (m_item.Data.m_iRangeSize <= 0)
                {
                    m_OnDownloadError(null, "Download Error:Get url faild.");
                    return this;
                }
                // With a range, an empty response body counts as an error rather than success.
                m_item.Data.m_bCanNullDownloaded = false;

                if (DownloadGlobal.OpenLog)
                {
                    LogSystem.Instance.Log(DownloadGlobal.s_StringBuffer.Append("RequestDownload:").Append(m_item.Data.URL).Append(" ").Append(m_FileName).Append(" Size:").Append(m_item.Data.m_iRangeSize).ToString());
                }
            }

            // Applied after the request is created; a TimerOut above 0 turns on the stall check in
            // DownloadItem.Update.
            if (m_item != null) m_item.Data.TimerOut = TimerOut;
            if (m_item != null && m_bAlwasRetry) m_item.Data.iMaxTryCount = -1;

            return this;
        }

        /// <summary>
        /// 如果是模型请外面添加这个无限制重试下载
        /// </summary>
        public DownloadDispatchItem OnAlwaysRetry()
        {
            m_bAlwasRetry = true;
            // -1 removes the try limit, because HappenTimeOutError and HappenError stop only when
            // iMaxTryCount > 0.
            if (m_item != null) m_item.Data.iMaxTryCount = -1;
            return this;
        }

        /// <summary>
        /// 停止下载
        /// </summary>
        public void Stop()
        {
            if (m_item != null)
            {
                // The item goes back to the manager, and completion fires even if no request
                // existed.
                DownloadManager.Instance.DestoryItem(m_item);
                m_item = null;
            }
            OperateComplete();
        }

        /// <summary>
        /// 加速下载
        /// </summary>
        public void StickDownload()
        {
            if (m_item != null)
            {
                // Moves this request ahead of the others in the manager's queue.
                DownloadManager.Instance.TopDownload(m_item);
            }
        }

        /// <summary>
        /// 成功下载的时候调用
        /// </summary>
        /// <param name="func">回调函数</param>
        /// <param name="attachObject">附加对象</param>
        public DownloadDispatchItem OnSuccess(OnDownloadDispatchSuccess func, object attachObject = null)
        {
            // A null function is ignored and no attach object is stored, which keeps the two lists
            // aligned.
            if (func == null) return this;
            if (m_ltSuccess == null) m_ltSuccess = new List<OnDownloadDispatchSuccess>();
            if (m_ltSucAttachObj == null) m_ltSucAttachObj = new List<object>();
            m_ltSuccess.Add(func);
            m_ltSucAttachObj.Add(attachObject);
            return this;
        }

        /// <summary>
        /// 出问题的时候调用
        /// </summary>
        /// <param name="func">回调函数</param>
        /// <param name="attachObject">附加对象</param>
        public DownloadDispatchItem OnError(OnDownloadDispatchError func, object attachObject = null)
        {
            if (func == null) return this;
            if (m_ltError == null) m_ltError = new List<OnDownloadDispatchError>();
            if (m_ltErrAttachObj == null) m_ltErrAttachObj = new List<object>();
            m_ltError.Add(func);
            m_ltErrAttachObj.Add(attachObject);
            return this;
        }

        /// <summary>
        /// 在下载过程中调用
        /// </summary>
        /// <param name="func">回调函数</param>
        /// <param name="attachObject">附加对象</param>
        public DownloadDispatchItem OnProgress(OnDownloadDispatchProgress func, object attachObject = null)
        {
            if (func == null) return this;
            if (m_ltProgress == null) m_ltProgress = new List<OnDownloadDispatchProgress>();
            if (m_ltProAttachObj == null) m_ltProAttachObj = new List<object>();
            m_ltProgress.Add(func);
            m_ltProAttachObj.Add(attachObject);
            return this;
        }

        protected internal override void Release()
        {
            if (m_item != null)
            {
                DownloadManager.Instance.DestoryItem(m_item);
                m_item = null;
            }
            // The lists are cleared rather than dropped, so a reused instance keeps their
            // capacity.
            if (m_ltSuccess != null) m_ltSuccess.Clear();
            if (m_ltProgress != null) m_ltProgress.Clear();
            if (m_ltError != null) m_ltError.Clear();
            if (m_ltSucAttachObj != null) m_ltSucAttachObj.Clear();
            if (m_ltProAttachObj != null) m_ltProAttachObj.Clear();
            if (m_ltErrAttachObj != null) m_ltErrAttachObj.Clear();

            m_FileName = string.Empty;
            m_iPriority = 0;
            m_stFileVersion = null;
            m_bAlwasRetry = false;
        }

        public static OperateCompletedDelegate CompletedCallBack = null;

        /// <summary>
        /// 打印调试信息
        /// </summary>
        public void ToString()
        {
            // Logs the file name, then each non-null success attach object.
            LogSystem.Instance.Log(m_FileName);
            if (m_ltSucAttachObj != null)
            {
                for (int i = 0; i < m_ltSucAttachObj.Count; ++i)
                {
                    if (m_ltSucAttachObj[i] != null) LogSystem.Instance.Log(m_ltSucAttachObj[i].ToString());
                }
            }
            else
            {
                LogSystem.Instance.Log("attach param is null");
            }
        }

    }

}
