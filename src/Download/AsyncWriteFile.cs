/*
 * Copies downloaded files into place after confirming their MD5 on background workers. WriteFile
 * queues a request, and Update starts at most one request per frame on a free DownloadWriteData
 * while fewer than eight are running. Each worker hashes the source, compares it with the expected
 * hash and copies the file to its destination. The worker then posts WriteEnd to the main thread.
 * That calls OnCompleted, which lowers the running count and passes the request's callback either
 * the updated local file name or an empty string on failure.
 */
using Memory;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Download
{
    public class DownloadWriteData : CalculateFileMD5
    {
        /// <summary>
        /// Null or empty means success. It is set on a hash mismatch, a failed copy or an
        /// exception.
        /// </summary>
        public string errInfo = null;
        /// <summary>
        /// True from StartWrite until WriteEnd; GetCanRunWorker only hands out workers where it is
        /// false.
        /// </summary>
        public bool isStart = false;
        public Action<DownloadWriteData> m_CallBack;
        public AsyncWriteFile.stWaitWriteFlie data;
        public void Init(AsyncWriteFile.stWaitWriteFlie value, Action<DownloadWriteData> callback)
        {
            errInfo = null;
            data = value;
            m_CallBack = callback;

        }

        public void StartWrite()
        {
            isStart = true;
            ThreadPoolManager.Instance.RunAsync(AsyncWrite);
        }
        protected void AsyncWrite()
        {
            try
            {
                string md5_calculate = GetMD5ByHashAlgorithm(data.SrcFileName, data.isFullPath);
                // On a mismatch the source is never copied, and errInfo records the target name,
                // the computed hash, the expected hash and the source name.
                if (data.fileVersion.md5.CompareTo(md5_calculate) == 0)
                {
                    // The source may be an absolute path, but the destination is always resolved
                    // by file name under the data directory.
                    string srcPath = GetFullPath(data.SrcFileName, data.isFullPath);
                    string desPath = GetFullPath(data.fileVersion.FileName);
                    if (!FileSystem.Instance.CopyFile(srcPath, desPath, true))
                    {
                        errInfo = "copy file error. from " + data.SrcFileName + " copy to " + data.fileVersion.FileName;
                    }
                }
                else
                {
                    errInfo = string.Format("fileName: {0}, Md5({1}, {2}, {3})", data.fileVersion.FileName, md5_calculate, data.fileVersion.md5, data.SrcFileName);
                }
            }
            catch (Exception e)
            {
                errInfo = e.Message + "\r\n" + e.StackTrace;
            }
            // The result is delivered through the main thread, so OnCompleted and the request
            // callback run there rather than on the worker's thread.
            ThreadPoolManager.Instance.QueueOnMainThread(WriteEnd);
        }
        /// <summary>
        /// isStart is cleared before the callback, so the worker already counts as free while the
        /// callback runs. The callback and error are cleared afterwards so that a reused worker
        /// starts clean.
        /// </summary>
        public void WriteEnd()
        {
            isStart = false;
            if (m_CallBack != null) m_CallBack(this);
            m_CallBack = null;
            errInfo = null;
        }
    }
    public class AsyncWriteFile
    {

        #region 成员变量
        /// <summary>
        /// One queued write request, copied by value into the worker's data field.
        /// </summary>
        public struct stWaitWriteFlie
        {
            public DownloadResVersion.stFileVersion fileVersion;
            public string SrcFileName;
            public Action<string> callBack;
            public bool isFullPath;
        }
        private static AsyncWriteFile s_Instance;
        
        protected List<stWaitWriteFlie> m_ltWaitList = new List<stWaitWriteFlie>();
        protected List<DownloadWriteData> m_ltRunList = new List<DownloadWriteData>();
        /*完成回调*/
        protected Action<DownloadWriteData> m_CompletedFunc = null;
        /// <summary>
        /// Number of writes started but not yet completed. It is capped at 8, the same as the
        /// worker count.
        /// </summary>
        protected int m_iNowRunningCount = 0;
        #endregion

        #region 静态和初始化
        public static AsyncWriteFile Instance
        {
            get { if (s_Instance == null) { s_Instance = new AsyncWriteFile(); } return s_Instance; }
        }

        public void Init()
        {
            m_CompletedFunc = OnCompleted;
            // Eight workers, matching the limit checked in Update and the loop bound in
            // GetCanRunWorker.
            for (int i = 0; i < 8; i++)
            {
                m_ltRunList.Add(new DownloadWriteData());
            }
            CoreGlobal.RegisterUpdate(Update, "AsyncWriteFile");
        }

        public DownloadWriteData GetCanRunWorker()
        {
            for (int i = 0; i < 8; i++)
            {
                if (!m_ltRunList[i].isStart)
                {
                    return m_ltRunList[i];
                }
            }
            return null;
        }
        #endregion

        #region 驱动

        private void Update()
        {
            // Starts at most one queued write per frame, taking the oldest request first.
            if (m_ltWaitList.Count > 0 && m_iNowRunningCount < 8)
            {
                stWaitWriteFlie value = m_ltWaitList[0];
                m_ltWaitList.RemoveAt(0);
                m_iNowRunningCount++;
                DownloadWriteData onerun = GetCanRunWorker();
                if (onerun == null)
                {
                    LogSystem.Instance.LogError("Write file error.");
                    return;
                }
                onerun.Init(value, m_CompletedFunc);
                onerun.StartWrite();
            }
        }

        protected void OnCompleted(DownloadWriteData data)
        {
            m_iNowRunningCount--;
            if (!string.IsNullOrEmpty(data.errInfo))
            {
                LogSystem.Instance.LogError("AsyncWriteFile Error:" + data.errInfo);
                // A failure reports an empty string to the caller.
                data.data.callBack(string.Empty);
            }
            else
            {
                string updateLocalFileName = data.data.fileVersion.FileName;
                //修改本地文件的信息
                DownloadResVersion.Instance.UpdateNeedDownLoad(ref updateLocalFileName);
                data.data.callBack(updateLocalFileName);
            }
        }

        public void WriteFile(DownloadResVersion.stFileVersion fileVersion, string strSrcFileName, Action<string> callBack, bool isFullPath)
        {
            // Requests with a null version or an empty source are answered at once without
            // queuing. A null version gives an empty string; a missing source gives the version's
            // file name.
            if (fileVersion == null || string.IsNullOrEmpty(strSrcFileName))
            {
                callBack(fileVersion == null ? string.Empty : fileVersion.FileName);
                return;
            }
            stWaitWriteFlie value = new stWaitWriteFlie();
            value.fileVersion = fileVersion;
            value.SrcFileName = strSrcFileName;
            value.callBack = callBack;
            value.isFullPath = isFullPath;
            m_ltWaitList.Add(value);
        }

        internal protected void ClearMemory()
        {
            // Trims spare list capacity down to the current count.
            m_ltWaitList.Capacity = m_ltWaitList.Count;
        }
        #endregion
    }
}
