/*
 * Runs one URL download as a state machine driven by its manager. Init puts the item in Waiting,
 * Start sends a UnityWebRequest into a temp file, and Update, polled while Running, reports
 * progress, checks for stalls and ends in Completed, Error or a retry. Retrying goes back to
 * Waiting through Retry, Destory marks the item Disposed, and Release returns it to None, deletes
 * the temp file and resets its DownloadItemData. A byte range is sent as a Range header, and a
 * timeout retry resumes after the bytes already on disk. EDownloadState holds the state names as
 * strings, compared by value.
 */
using System;
using Memory;
using UnityEngine;
using UnityEngine.Networking;

namespace Download
{
    /// <summary>
    /// 单个下载URL
    /// </summary>
    public class DownloadItem : IDownloadItem
    {
        /// <summary>
        /// Null except while a request is in flight; every path that drops it releases its handler
        /// first.
        /// </summary>
        protected internal UnityWebRequest m_loader;
        protected DownloadItemData m_Data = new DownloadItemData();
        public DownloadItemData Data
        {
            get
            {
                return m_Data;
            }
        }

        protected internal string m_state = EDownloadState.None;
        /// <summary>
        /// 状态
        /// </summary>
        public string State
        {
            get
            {
                return m_state;
            }
        }
        /// <summary>
        /// 优先级越大下载速度越快
        /// </summary>
        public int priority
        {
            get
            {
                return m_Data.m_iPriority;
            }
            set
            {
                // An unchanged value returns early, and a change is only announced while waiting,
                // when queue order still matters.
                if (m_Data.m_iPriority == value) return;
                m_Data.m_iPriority = value;
                if (m_state == EDownloadState.Waiting)
                {
                    if (DownloadItemData.PriorityChanged != null)
                    {
                        DownloadItemData.PriorityChanged(this);
                    }
                }
            }
        }

        protected void SetState(string state)
        {
            // Allowed moves: None or Retrying to Waiting, Waiting to Running, Running to Error or
            // Completed, Running or Retrying to Retrying, anything except None or Disposed to
            // Disposed, and Disposed to None. Any other move only logs an assertion, and the state
            // is still set.
            LogSystem.Instance.Assert((state == EDownloadState.Waiting && (m_state == EDownloadState.None || m_state == EDownloadState.Retrying) ||
                (state == EDownloadState.Running && m_state == EDownloadState.Waiting) ||
                (state == EDownloadState.Error && m_state == EDownloadState.Running) ||
                (state == EDownloadState.Retrying && (m_state == EDownloadState.Running || m_state == EDownloadState.Retrying)) ||
                (state == EDownloadState.Completed && m_state == EDownloadState.Running) ||
                (state == EDownloadState.Disposed && m_state != EDownloadState.None && m_state != EDownloadState.Disposed) ||
                (state == EDownloadState.None && m_state == EDownloadState.Disposed)), DownloadGlobal.s_StringBuffer.Append("Download item set state error.").Append(state).Append(" ").Append(m_state).ToString());
            m_state = state;
        }

        protected internal override void Init()
        {
            LogSystem.Instance.Assert(m_loader == null, "download start loader is not empty.");
            // Counters restart for each use, and empty bodies are accepted unless the dispatcher
            // forbids them afterwards.
            m_Data.m_iTryLoadCount = 0;
            m_Data.m_bCanNullDownloaded = true;
            SetState(EDownloadState.Waiting);
        }

        //下载请求重试
        protected internal void RequestRetry()
        {
            // Resume is enabled only here, so a timeout retry continues from the bytes already in
            // the temp file (HappenError turns it off again).
            if(m_state == EDownloadState.Running)
            {
                LogSystem.Instance.Assert(m_loader != null, "download retry loader is empty.");
                m_Data.m_bIsContinue = true;
                (m_loader.downloadHandler as IDownloadHandler).Release();
                m_loader.Dispose();
                m_loader = null;

                SetState(EDownloadState.Retrying);
            }
        }

        //等待下次下载重试
        protected internal void Retry()
        {
            // Also reached from Retrying after RequestRetry has already cleared the loader; in
            // that case only the state changes.
            if (m_loader != null)
            {
                (m_loader.downloadHandler as IDownloadHandler).Release();
                m_loader.Dispose();
                m_loader = null;
                m_Data.m_bIsContinue = false;
            }
            SetState(EDownloadState.Waiting);
        }

        //获取请求的下载地址
        protected string GetRange(ref bool isSuccess,ref int downloadedSize)
        {
            isSuccess = false;
            // Without a range size there is no Range header, and null is returned.
            if(m_Data.m_iRangeSize > 0)
            {
                int startPos = m_Data.m_iRangeStart;
                if (m_Data.m_bIsContinue)
                {
                    // The size of the MD5-named temp file is the number of bytes already
                    // downloaded.
                    int resumingPos = m_Data.GetMD5TempFileSize();
                    // Example: start 1000, size 500 and 200 bytes on disk give the range
                    // "1200-1499" and a downloadedSize of 200.
                    startPos = m_Data.m_iRangeStart + resumingPos;
                    downloadedSize = resumingPos;
                    LogSystem.Instance.Assert(resumingPos <= m_Data.m_iRangeSize, DownloadGlobal.s_StringBuffer.Append("LoadError: startpos = ").Append(startPos).Append(" > endpos = ").Append(m_Data.m_iRangeStart + m_Data.m_iRangeSize - 1).ToString());

                    // More bytes on disk than the range holds cannot be resumed, so the request
                    // restarts from the slice start.
                    if (resumingPos > m_Data.m_iRangeSize)
                    {
                        startPos = m_Data.m_iRangeStart;
                        m_Data.m_bIsContinue = false;
                        downloadedSize = 0;
                    }
                    else if(resumingPos == m_Data.m_iRangeSize)
                    {
                        LogSystem.Instance.LogError("文件已经下载完了，直接回调成功.");
                        // All bytes are already on disk, so Start skips the request and reports
                        // success.
                        isSuccess = true;
                    }
                }
                // The end offset is inclusive, hence the -1.
                return DownloadGlobal.s_StringBuffer.Append(startPos).Append("-").Append(m_Data.m_iRangeStart + m_Data.m_iRangeSize - 1).ToString();
            }
            else
            {
                // Without a range nothing can be resumed: a retry writes the whole body anew.
                m_Data.m_bIsContinue = false;
                if(m_Data.m_bIsUseNet && DownloadGlobal.OpenLog)
                {
                    LogSystem.Instance.Log(DownloadGlobal.s_StringBuffer.Append("RequestDownload:").Append(m_Data.URL).ToString());
                }
            }
            return null;
        }

        /// <summary>
        /// 状态改为了下载中则开始直正下载，这个是用于最大支持的同时下载文件数的
        /// </summary>
        protected internal void Start()
        {
            // The timer starts here, so the stall check measures from the send.
            SetState(EDownloadState.Running);   
            m_Data.m_fOldTime = Time.time;   
            // Streaming items send no request; Update reports them done on its first pass.
            if (m_loader == null&&!Data.isStreamming)
            {
                bool isSuccess = false;
                int downloadedSize = 0;
                string strRangeData = GetRange(ref isSuccess,ref downloadedSize);
                if(isSuccess)
                {
                    OnSuccess();
                    return;
                }
                m_loader = UnityWebRequest.Get(m_Data.m_strUrl);

                if (!string.IsNullOrEmpty(strRangeData))
                {
                    m_loader.SetRequestHeader("Range", DownloadGlobal.s_StringBuffer.Append("bytes=").Append(strRangeData).ToString());
                    // isInit is set only at the end of Start, so the "&rg=" suffix is added to the
                    // URL on the first send and not again on retries.
                    if(!m_Data.isInit)
                    {
                        string strRangeExtend = DownloadManager.URLExtend ? DownloadGlobal.s_StringBuffer.Append("&rg=").Append(strRangeData).ToString() : "";
                        m_Data.m_strUrl = DownloadGlobal.s_StringBuffer.Append(m_Data.m_strUrl).Append(strRangeExtend).ToString();
                    }
                }
                m_loader.SetRequestHeader("Cache-Control", "max-age=0,no-cache, no-store");
                m_loader.SetRequestHeader("Prama", "no-cache");

                // The handler gets the temp file, a fixed buffer of MAX_PREALLOC bytes, the resume
                // flag, the bytes already present, and the range size for progress.
                if (DownloadGlobal.s_GetDownloadHandler != null) m_loader.downloadHandler = DownloadGlobal.s_GetDownloadHandler(m_Data.m_strTempFileName, MemoryAllocator.Instance.GetFixedBuffer(DownloadItemData.MAX_PREALLOC), m_Data.m_bIsContinue,m_Data.m_bIsUseNet, downloadedSize,m_Data.m_iRangeSize);
                else m_loader.downloadHandler = new DownloadHandlerFile(m_Data.m_strTempFileName, MemoryAllocator.Instance.GetFixedBuffer(DownloadItemData.MAX_PREALLOC), m_Data.m_bIsContinue,m_Data.m_bIsUseNet, downloadedSize,m_Data.m_iRangeSize);

                // Only network requests get the manager's timeout.
                if (m_Data.m_bIsUseNet && DownloadManager.Instance.TimeOunt > 0)
                {
                    m_loader.timeout = DownloadManager.Instance.TimeOunt;
                }

                m_loader.Send();
                if (DownloadGlobal.OpenLog)
                {
                    LogSystem.Instance.Log("===Download===Start:" + m_Data.m_strUrl);
                }
            }
            m_Data.isInit = true;

            LogSystem.Instance.Assert(!m_Data.m_strUrl.Contains("\\"), "DownloadItem url Exsist \\ symbol");
        }

        //处理下载错误
        protected void HappenTimeOutError(string errorInfo)
        {
            // Both counters grow, but only the try count is checked here; a limit of 0 or -1 means
            // retry forever.
            m_Data.m_iHappenErrorCount++;
            m_Data.m_iTryLoadCount++;
            // Example: with the default limit of 5, the sixth timeout ends in Error.
            if (m_Data.iMaxTryCount > 0 && m_Data.m_iTryLoadCount > m_Data.iMaxTryCount)
            {
                LogSystem.Instance.LogError("(" + m_Data.m_strUrl + "):" + errorInfo);
                SetState(EDownloadState.Error);
                if (m_Data.OnError != null) m_Data.OnError(this, errorInfo);
            }
            else
            {
                RequestRetry();
            }
        }

        protected void HappenError(string errorInfo, bool addTry)
        {
            if (DownloadGlobal.OpenLog)
            {
                LogSystem.Instance.Log("===Download===OnSuccess:" + m_Data.m_strUrl + " " + errorInfo);
            }
            m_Data.m_iHappenErrorCount++;
            if (addTry)
            {
                m_Data.m_iTryLoadCount++;
                LogSystem.Instance.LogError("(" + m_Data.m_strUrl + "):" + errorInfo);
            }
            // Cleared before the checks, so the Error paths also leave no resume state.
            m_Data.m_bIsContinue = false;
            // The error limit is checked first; it counts every error, including those that add no
            // try.
            if (m_Data.iMaxErrorNum > 0 && m_Data.m_iHappenErrorCount > m_Data.iMaxErrorNum)
            {
                SetState(EDownloadState.Error);
                if (m_Data.OnError != null) m_Data.OnError(this, "DownLoad Url:" + m_Data.m_strUrl + " ErrorNum Max errorInfo = " + errorInfo);
            }
            else if (m_Data.iMaxTryCount > 0 && m_Data.m_iTryLoadCount > m_Data.iMaxTryCount)
            {
                SetState(EDownloadState.Error);
                if (m_Data.OnError != null) m_Data.OnError(this, m_loader.error);
            }
            else
            {
                RequestRetry();
                // RequestRetry turns resume on; after an error the temp file may hold a bad body.
                m_Data.m_bIsContinue = false;
            }
        }

        protected void OnSuccess()
        {
            if (DownloadGlobal.OpenLog)
            {
                LogSystem.Instance.Log("===Download===OnSuccess:" + m_Data.m_strUrl);
            }
            // In memory mode the whole temp file is loaded into a pooled buffer for the success
            // callbacks.
            if (m_Data.m_useMemoryBuffer)
            {
                m_Data.bData = DownloadGlobal.ReadFileBuffer(m_Data.m_strTempFileName,Data.isStreamming);
                LogSystem.Instance.Assert(m_Data.bData != null,"Download "+ m_Data.fileName +" size = 0");
            }
            SetState(EDownloadState.Completed);
            if (m_Data.OnSuccess != null) m_Data.OnSuccess(this);
        }

        /// <summary>
        /// 检测下载完成情况
        /// </summary>
        protected internal void Update()
        {
            // Only running items are polled; waiting items wait for the manager's Start.
            if (m_state != EDownloadState.Running) return;
            if(Data.isStreamming)
            {
                OnSuccess();
                return;
            }
            // A write failure in the handler is checked before progress and always counts as a
            // try.
            if ((m_loader.downloadHandler as IDownloadHandler).IsHappenError())
            {
                HappenError(m_loader.error, true);
                return;
            }
            if (m_Data.OnProgress != null) m_Data.OnProgress((m_loader.downloadHandler as IDownloadHandler).progress);

            if (m_loader.isDone)
            {
                if(DownloadHasError(m_loader,m_Data.m_bCanNullDownloaded))
                {
                    // Only HTTP errors add a try; other errors count only toward iMaxErrorNum.
                    HappenError(m_loader.error, m_loader.isHttpError);
                    return;
                }
                OnSuccess();
                return;
            }
            else
            {
                // The stall check runs only when TimerOut > 0 and the recorded progress is still
                // below 1.
                if (m_Data.TimerOut > 0 && m_Data.m_fOldProgress < 1f)
                {
                    // m_fOldProgress starts at -1, so the first poll records real progress and
                    // resets the timer.
                    if (m_loader.downloadProgress == m_Data.m_fOldProgress)
                    {
                        // Example: with TimerOut 10, progress unchanged for more than 10 seconds
                        // of Time.time triggers a timeout.
                        if (Time.time - m_Data.m_fOldTime > m_Data.TimerOut)
                        {
                            HappenTimeOutError("File DownLoad TimeOut");
                            return;
                        }
                    }
                    else
                    {
                        m_Data.m_fOldProgress = m_loader.downloadProgress;
                        m_Data.m_fOldTime = Time.time;
                    }
                }
            }
        }

        static bool DownloadHasError(UnityWebRequest w,bool bCanNullDownloaded)
        {
            // Any error text fails the download; otherwise a zero-byte result fails only when
            // empty bodies are not allowed.
            if (!System.String.IsNullOrEmpty(w.error)) return true;
            if (bCanNullDownloaded) return false;
            if (w.downloadedBytes == 0UL) return true;
            return false;
        }

        /// <summary>
        /// 放入释放队列
        /// </summary>
        public void Destory()
        {
            // Repeated calls, and calls on an item that was never started, do nothing.
            if (m_state == EDownloadState.Disposed || m_state == EDownloadState.None) return;
            SetState(EDownloadState.Disposed);
        }

        /// <summary>
        /// 与Init成对调用
        /// </summary>
        protected internal override void Release()
        {
            // Has to follow Destory, since only Disposed may move to None.
            SetState(EDownloadState.None);
            if (m_loader != null)
            {
                (m_loader.downloadHandler as IDownloadHandler).Release();
                m_loader.Dispose();
                m_loader = null;
            }
            // The temp file is deleted, so a later download of this file starts from zero.
            FileSystem.Instance.DeleteFile(m_Data.m_strTempFileName, false);
            DownloadItemData.RecoveryTempFileName(m_Data.m_strTempFileName);

            m_Data.Reset();
        }
    }

    /// <summary>
    /// 所有下载URL的当前状态
    /// </summary>
    public class EDownloadState
    {
        /// <summary>
        /// 没有状态
        /// </summary>
        public static string None = "None";
        /// <summary>
        /// 等待下载
        /// </summary>
        public static string Waiting = "Waiting";
        /// <summary>
        /// 正在下载
        /// </summary>
        public static string Running = "Running";
        /// <summary>
        /// 下载错误
        /// </summary>
        public static string Error = "Error";
        /// <summary>
        /// 下载完成
        /// </summary>
        public static string Completed = "Completed";
        /// <summary>
        /// 废弃状态，调用Destroy后会变成这个状态
        /// </summary>
        public static string Disposed = "Disposed";

        /// <summary>
        /// Holds the item between a failed attempt and the Retry call that puts it back in Waiting.
        /// </summary>
        public static string Retrying = "Retrying";
    }
}
