/*
 * A reusable worker that hashes one file and decides whether that file needs downloading. Start
 * records the file, index and expected hash and queues AsyncCheckRun through
 * ThreadPoolManager.RunAsync; the run then hands the worker back through
 * AsyncCheckFileMD5.CheckCompleted.
 */
using System;
using System.Security.Cryptography;


namespace Download
{
    public class AsyncCheckMD5Data : CalculateFileMD5
    {
        protected string m_MD5 = string.Empty;
        protected string m_FileName = string.Empty;
        protected bool m_Need = true;
        protected bool m_bIsRuning = true;
        protected int m_iIndex = 0;
        protected bool m_bIsStart = false;
        public bool Running { get { return m_bIsRuning; } }
        public int Index { get { return m_iIndex; } }
        public bool NeedDownload { get { return m_Need; } }
        public AsyncCheckMD5Data()
        {
            m_bIsRuning = true;
        }
        public void Start(string filename, int index, string md5)
        {
            // A worker holds only one job at a time; starting it again before the run clears
            // m_bIsStart trips this assert.
            LogSystem.Instance.Assert(!m_bIsStart, "this item is starting");
            m_FileName = filename;
            m_MD5 = md5;
            m_iIndex = index;
            m_Need = true;
            m_bIsStart = true;
            ThreadPoolManager.Instance.RunAsync(AsyncCheckRun);
        }

        public void AsyncCheckRun()
        {
            try
            {
                string md5_calculate = GetMD5ByHashAlgorithm(m_FileName, false);
                // An empty hash means the file could not be opened, so the file is marked as
                // needing download. Otherwise the comparison is exact and case-sensitive, so the
                // expected hash must be lowercase hex to match.
                if (string.IsNullOrEmpty(md5_calculate))
                    m_Need = true;
                else
                    m_Need = md5_calculate != m_MD5;
            }
            catch (System.Exception err)
            {
                LogSystem.Instance.LogError(err.Message);
                m_Need = true;
            }
            // Cleared before reporting, because CheckCompleted puts this worker back in the idle
            // queue where Update may start it again.
            m_bIsStart = false;
            AsyncCheckFileMD5.Instance.CheckCompleted(this);
        }
        public void Destory()
        {
            m_bIsRuning = false;
        }
    }
}
