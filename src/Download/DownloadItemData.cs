/*
 * Holds the settings, counters, callbacks and temp-file naming for one DownloadItem, which reads
 * and writes these fields directly. Temp names come either from a counter (DownloadTemp/T1, T2,
 * and so on) or from the expected MD5. The MD5 form keeps one file's temp data under the same name
 * across attempts, which is what lets a request resume. Reset returns every field to its default
 * for reuse. DownloadItemLog is a separate set of public fields for timing and speed figures.
 */
using System.Collections.Generic;
using Memory;

namespace Download
{
    /// <summary>
    /// 下载Item的数据
    /// </summary>
    public class DownloadItemData
    {
        /// <summary>
        /// Called by DownloadItem when a waiting item's priority changes.
        /// </summary>
        protected internal static OnPriorityChanged PriorityChanged = null;

        #region 重用缓存
        /// <summary>
        /// Names pushed here are handed out before new counter names are made.
        /// </summary>
        protected static Stack<string> m_ltTempFileName = new Stack<string>();
        protected static int m_iMaxTempFile = 0;
        #endregion

        protected static string TryGetTempFileName()
        {
            if (m_ltTempFileName.Count == 0)
            {
                // Example: with an empty stack the first call returns "DownloadTemp/T1" and the
                // next "DownloadTemp/T2".
                ++m_iMaxTempFile;
                return "DownloadTemp/T" + m_iMaxTempFile;
            }
            return m_ltTempFileName.Pop();
        }

        protected internal static string GetTempFileName()
        {
            string tempFileName = TryGetTempFileName();
            System.IO.FileStream writer = null;
            // The file is created empty, and an empty name is returned if that fails.
            if (!FileSystem.Instance.CreateFileStreamWrite(tempFileName, out writer ))
            {
                return string.Empty;
            }
            FileSystem.Instance.CloseOpeningFile(tempFileName, writer);

            return tempFileName;
        }

        protected internal static void RecoveryTempFileName(string fileName)
        {
        }


        /// <summary>
        /// The try and error limits are enforced only when above 0, and a TimerOut of -1 turns the
        /// stall check off.
        /// </summary>
        public int iMaxTryCount = 5;
        public float TimerOut = -1;
        public int iMaxErrorNum = 50;

        /// <summary>
        /// 具体下载URL
        /// </summary>
        public string URL
        {
            get
            {
                return m_strUrl;
            }
        }

        #region 最终数据
        public MemoryBuffer bData = null;
        /// <summary>
        /// 临时文件名
        /// </summary>
        public string fileName
        {
            get
            {
                return m_strTempFileName;
            }
        }
        #endregion

        #region 传递值
        protected internal int m_iPriority = 0;
        protected internal int m_iTryLoadCount = 0;
        protected internal int m_iHappenErrorCount = 0;
        protected internal int m_iRangeStart = 0;
        protected internal int m_iRangeSize = 0;
        protected internal string m_sMD5 = string.Empty;
        protected internal bool m_bIsUseNet = true;
        protected internal bool m_bIsContinue = false;
        protected internal string m_strUrl = string.Empty;
        /// <summary>
        /// False makes an empty response count as an error.
        /// </summary>
        protected internal bool m_bCanNullDownloaded = true;
        #endregion

        #region 中间数据
        /// <summary>
        /// Starts at -1 so the first progress read always differs and resets the stall timer.
        /// </summary>
        protected internal float m_fOldProgress = -1;
        protected internal float m_fOldTime = -1;
        protected internal string m_strTempFileName = string.Empty;
        protected internal bool m_useMemoryBuffer = true;
        protected internal bool isStreamming = false;
        protected internal bool isInit = false;
        public string GetMD5TempFileName()
        {
            string tempFileName;
            // With no MD5 a counter name is used, and it is a new one on each call while the stack
            // is empty.
            if (string.IsNullOrEmpty(m_sMD5))
            {
                tempFileName = TryGetTempFileName();
            }
            else
            {
                tempFileName = "DownloadTemp/" + m_sMD5;
            }
            // The file is created only when missing, so an existing partial file keeps its bytes
            // for resuming.
            if (!FileSystem.Instance.Exists(tempFileName))
            {
                System.IO.FileStream writer = null;
                if (!FileSystem.Instance.CreateFileStreamWrite(tempFileName, out writer))
                {
                    return string.Empty;
                }
                FileSystem.Instance.CloseOpeningFile(tempFileName, writer);
            }
            return tempFileName;
        }

        public int GetMD5TempFileSize()
        {
            string tempFileName = GetMD5TempFileName();
            if (FileSystem.Instance.Exists(tempFileName))
            {
                return (int)FileSystem.Instance.GetFileSize(tempFileName);
            }
            return 0;
        }
        #endregion

        #region 回调函数
        protected internal OnDownloadSuccess OnSuccess;
        protected internal OnDownloadError OnError;
        protected internal OnDownloadProgress OnProgress;
        protected internal void Reset()
        {
            m_iTryLoadCount = 0;
            m_iHappenErrorCount = 0;
            iMaxTryCount = 5;
            iMaxErrorNum = 50;

            OnSuccess = null;
            OnError = null;
            OnProgress = null;

            m_iPriority = 0;
            TimerOut = -1;
            m_strUrl = string.Empty;
            m_bCanNullDownloaded = true;
            m_iRangeStart = 0;
            m_iRangeSize = 0;
            bData = null;
            m_fOldProgress = -1;
            m_fOldTime = -1;
            m_strTempFileName = string.Empty;
            m_useMemoryBuffer = true;
            m_bIsUseNet = true;
            isStreamming = false;
            isInit = false;
            m_sMD5 = string.Empty;
            m_bIsContinue = false;
        }

        #endregion


        /// <summary>
        /// 512 * 1024 = 524288 bytes, and 3 * 1024 * 1024 = 3145728 bytes; DownloadGlobal.Init
        /// replaces both with values from config.
        /// </summary>
        public static uint MAX_PREALLOC = 512 * 1024u;
        public static int BIG_SIZE_THRESHOLD = 3 * 1024 * 1024;
    }

    public class DownloadItemLog
    {
        #region 初始化
        public string strURL;
        public int iRangeStart;
        public int iRangeSize;
        public int iPriority;
        public float fStartTime;

        public override string ToString()
        {
            return "";
        }
        #endregion

        #region 下载中
        public float fCompTime = -1;
        public float fEndTime = -1;
        public int iTotalSize = 0;
        public float fAverageSpeed = 0f;
        /// <summary>
        /// float.MinValue, so the first sample is always larger.
        /// </summary>
        public float fMaxSpeed = float.MinValue;
        public float fNowSpeed = 0f;
        protected internal float fPreSize = 0f;
        protected internal float fPreTime = 0f;
        protected internal int iSamplingCount = 0;
        #endregion

        #region 操作结束
        public string strErrorInfo = string.Empty;
        public string state = EDownloadState.Running;
        #endregion

        #region 文件
        public float fStartWriteFile = 0f;
        public float fEndWriteFile = 0f;
        #endregion

    }
}
