/*
 * Checks a list of local files against their expected MD5 hashes using a fixed pool of reusable
 * workers, each started through ThreadPoolManager.RunAsync. Init fills the pool, and Begin resets
 * the counters and takes the file count from DownloadResVersion. Each Update then hands idle
 * workers the next file indexes until every index has been dispatched. Workers report back through
 * CheckCompleted, which records the result on the file's version entry and returns the worker to
 * the idle queue under m_completedLock. Progress is reported every running frame, and the
 * completion callback fires once when the finished count reaches the file count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Download
{
    public class AsyncCheckFileMD5 : MonoBehaviour
    {
        /// <summary>
        /// Guards m_stkIdles and CheckEndNum, because CheckCompleted is reached from each worker's
        /// AsyncCheckRun while Update dequeues on the frame loop.
        /// </summary>
        protected object m_completedLock = new object();
        private AsyncCheckMD5Progress m_ProgressFun = null;
        private AsyncCheckMD5Complete m_CompleteFun = null;
        private static AsyncCheckFileMD5 m_Instance = null; 
        /// <summary>
        /// Number of workers Init creates, and so the most checks that can be in flight at once.
        /// </summary>
        public int MaxCheckNum = 20;
        /// <summary>
        /// uiCount starts at 1 and the loop stops once it exceeds this value, so at most this many
        /// checks start per frame, and fewer when idle workers run out.
        /// </summary>
        public int FrameMaxChecker = 30;//每帧进行的校验文件数量
        /// <summary>
        /// Next file index to dispatch; it stays -1 until Begin sets it to 0.
        /// </summary>
        protected int NowIndex = -1;
        protected int CheckEndNum = 0;
        protected int CheckCount = 0;
        protected List<AsyncCheckMD5Data> m_items = new List<AsyncCheckMD5Data>();
        protected Queue<AsyncCheckMD5Data> m_stkIdles = new Queue<AsyncCheckMD5Data>();
        public static AsyncCheckFileMD5 Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = CoreGlobal.AddDontDestroyOnLoadScript(typeof(AsyncCheckFileMD5), true) as AsyncCheckFileMD5;
                return m_Instance;
            }
        }

        #region 初始化
        /// <summary>
        /// Must run before Begin. Update only dispatches from m_stkIdles, so without workers no
        /// file is ever checked and completion only fires for a count of zero.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < MaxCheckNum; i++)
            {
                AsyncCheckMD5Data data = new AsyncCheckMD5Data();
                m_items.Add(data);
                m_stkIdles.Enqueue(data);
            }
        }
        public void Begin(AsyncCheckMD5Complete complete, AsyncCheckMD5Progress progress)
        {
            NowIndex = 0;
            CheckEndNum = 0;
            m_ProgressFun = progress;
            m_CompleteFun = complete;
            // A negative count makes CheckCanRun return false without ever completing.
            CheckCount = DownloadResVersion.Instance.ServerListCount;
        }

        /// <summary>
        /// An empty list completes at once. The callback is cleared once called so it runs only
        /// once.
        /// </summary>
        public bool CheckCanRun()
        {
            if (CheckCount < 0)
                return false;
            else
            {
                if (CheckEndNum >= CheckCount)//验证完毕
                {
                    if (m_CompleteFun != null)
                    {
                        m_CompleteFun();
                        m_CompleteFun = null;
                    }
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region 驱动
        private void Update()
        {
            if (!CheckCanRun()) return;

            int uiCount = 1;
            while (true)
            {
                // Example: with 45 files and 20 workers, the first frame starts indexes 0 to 19
                // and then stops on the empty idle queue. Later frames start more indexes as
                // workers come back.
                if (m_stkIdles.Count == 0 || uiCount > FrameMaxChecker || NowIndex >= CheckCount) break;//当前没有空闲的验证对象
                AsyncCheckMD5Data data;
                // Workers give jobs back under the same lock.
                lock (m_completedLock) { data = m_stkIdles.Dequeue(); }
                if (data == null) break;
                ++uiCount;
                DownloadResVersion.stFileVersion version = DownloadResVersion.Instance.GetFileVersion(NowIndex);
                data.Start(version.FileName, NowIndex, version.md5);
                NowIndex++;
            }
            if (m_ProgressFun != null)
                m_ProgressFun(CheckEndNum, CheckCount);
        }

        public void CheckCompleted(AsyncCheckMD5Data data)
        {
            lock (m_completedLock)
            {
                // Each worker carries the index it was started with, so the result lands on the
                // matching entry whatever order the workers finish in.
                DownloadResVersion.stFileVersion fileVersion = DownloadResVersion.Instance.GetFileVersion(data.Index);
                fileVersion.needDownLoad = data.NeedDownload;
                fileVersion.bChecked = true;
                CheckEndNum++;
                m_stkIdles.Enqueue(data);
            }
        }
        /// <summary>
        /// Marks every worker as no longer running, empties both collections and removes the
        /// component through CoreGlobal.
        /// </summary>
        public void Destory()
        {
            for (int i = 0; i < m_items.Count; i++)
            {
                m_items[i].Destory();
            }
            m_items.Clear();
            m_stkIdles.Clear();
            CoreGlobal.RemoveDontDestroyOnLoadScript(typeof(AsyncCheckFileMD5));
        }
        #endregion
    }
}
