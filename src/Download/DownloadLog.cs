/*
 * Collects download timing and throughput figures, but only while the symbol DOWNLOAD_STARTLOG is
 * defined: the Conditional attribute removes every call to these methods at compile time
 * otherwise. Init creates all shared static state and must run before any other method, because
 * each one locks m_dataLock. A logged item moves through StartDownload, repeated
 * UpdateDownloadInfo samples, optional StartWriteFile and CompletedWriteFile, then
 * CompletedDownload and DestoryDownload. DestoryDownload adds the record to the totals and moves
 * it to the completed list. CalcDownloadModelInfo separately takes a snapshot of queue, pool and
 * version counts from the manager, the dispatcher and the version object.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;
using System;

namespace Download
{
    public class DownloadLog
    {
        protected static object                             m_dataLock;
        protected static DownloadTotalLog                   m_totalData;
        /// <summary>
        /// Records of destroyed items, kept after their figures have been added to m_totalData.
        /// </summary>
        protected static List<DownloadItemLog>              m_completedData;

        /// <summary>
        /// Parallel lists: m_runningLog[i] is the record for m_runningItem[i], so every add and
        /// every remove must change both lists at the same index.
        /// </summary>
        protected static List<DownloadItemLog>              m_runningLog;
        protected static List<DownloadItem>                 m_runningItem;

        protected static DownloadModelLog                   m_modelData;

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void Init()
        {
            // Created first because every other method locks on it, and a lock on a null object
            // throws ArgumentNullException.
            m_dataLock = new object();

            m_totalData = new DownloadTotalLog();
            m_completedData = new List<DownloadItemLog>();
            m_runningLog = new List<DownloadItemLog>();
            m_runningItem = new List<DownloadItem>();
            m_modelData = new DownloadModelLog();
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void CalcDownloadModelInfo()
        {
            // Copies all counts under the lock, so no other logging method can run in the middle
            // of the snapshot.
            lock (m_dataLock)
            {
                m_modelData.DispatchPoolCount       = DownloadDispatch.Instance.GetPoolCount();
                m_modelData.DispatchNowCount        = DownloadDispatch.Instance.GetNowCount();
                m_modelData.DownloadWaitCount       = DownloadManager.Instance.WaitListCount;
                m_modelData.DownloadRunningCount    = DownloadManager.Instance.RunListCount;
                m_modelData.DownloadNotDestoryCount = DownloadManager.Instance.NDListCount;
                m_modelData.DownloadPoolCount       = DownloadManager.Instance.PoolCount;
                m_modelData.DownloadMaxCount        = DownloadManager.Instance.MaxDownloadCount;

                m_modelData.NowClientVersion        = DownloadResVersion.Instance.BigVersion;
                m_modelData.NowAppVersion           = DownloadResVersion.Instance.AppVersion;

                m_modelData.ServerVersionFileCount  = DownloadResVersion.Instance.ServerListCount;
                m_modelData.ClientVersionFileCount  = DownloadResVersion.Instance.ClientListCount;
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void StartDownload(DownloadItem item)
        {
            lock (m_dataLock)
            {
                LogSystem.Instance.Assert(!m_runningItem.Contains(item), "Download start log exsist item.");

                // Returns on a duplicate whatever the assert does. One item then never gets two
                // records, and the two lists stay paired.
                if (m_runningItem.Contains(item)) return;

                DownloadItemLog data    = new DownloadItemLog();
                data.strURL             = item.Data.m_strUrl;
                data.iRangeStart        = item.Data.m_iRangeStart;
                data.iRangeSize         = item.Data.m_iRangeSize;
                data.iPriority          = item.priority;
                data.fStartTime         = Time.time;
                // Setting fPreTime to the start time makes the first sample's speed cover the
                // whole time since the start.
                data.fPreTime           = Time.time;
                m_runningLog.Add(data);
                m_runningItem.Add(item);
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void UpdateDownloadInfo(DownloadItem item)
        {
            lock (m_dataLock)
            {
                int inx = m_runningItem.IndexOf(item);

                LogSystem.Instance.Assert(inx >= 0, "Download update log not exsist item.");
                LogSystem.Instance.Assert(item.State == EDownloadState.Running, "Download update log not running state.");

                // Samples only tracked items still in Running state; other items leave the record
                // unchanged.
                if (inx < 0 || item.State != EDownloadState.Running) return;

                DownloadItemLog data = m_runningLog[inx];
                data.iSamplingCount++;
                // The previous total is saved before the new size is read, so the speed delta
                // covers just this interval.
                data.fPreSize = data.iTotalSize;
                data.iTotalSize = (int)item.Data.bData.size;
                // Two samples in the same frame share Time.time, so speed is set to 0 instead of
                // dividing by zero. Example: 1000 at 1.0 s, then 3000 at 1.5 s, gives (3000 -
                // 1000) / 0.5 = 4000 per second.
                if (data.fPreTime == Time.time)
                    data.fNowSpeed = 0;
                else
                    data.fNowSpeed = (data.iTotalSize - data.fPreSize) / (Time.time - data.fPreTime);
                data.fMaxSpeed = Math.Max(data.fMaxSpeed, data.fNowSpeed);
                data.fAverageSpeed = (data.fAverageSpeed + data.fNowSpeed) / data.iSamplingCount;
                data.fPreTime = Time.time;
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void CompletedDownload(DownloadItem item, string errorInfo=null)
        {
            lock (m_dataLock)
            {
                int inx = m_runningItem.IndexOf(item);

                LogSystem.Instance.Assert(inx >= 0, "Download completed log not exsist item.");

                if (inx < 0) return;

                DownloadItemLog data  = m_runningLog[inx];
                data.strErrorInfo = errorInfo;
                // Records the final state and error text but leaves the record in the running
                // lists; DestoryDownload removes it later.
                data.state = item.State;    
                data.fCompTime = Time.time;
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void DestoryDownload(DownloadItem item)
        {
            lock (m_dataLock)
            {
                int inx = m_runningItem.IndexOf(item);

                LogSystem.Instance.Assert(inx >= 0, "Download destory log not exsist item.");

                if (inx < 0) return;

                DownloadItemLog data = m_runningLog[inx];
                data.state = EDownloadState.Disposed;
                data.fEndTime = Time.time;

                m_totalData.fTotalTime += data.fEndTime - data.fStartTime;
                // An item counts as a success only when CompletedDownload recorded no error text,
                // whatever its final state.
                if (string.IsNullOrEmpty(data.strErrorInfo))
                    m_totalData.iSuccessCount++;
                else
                    m_totalData.iErrorCount++;

                m_totalData.iRequestCount++;
                m_totalData.iTotalSize += data.iTotalSize;

                // Removing from both lists at the same index keeps the record and item pairing
                // intact for the entries that remain.
                m_runningItem.RemoveAt(inx);
                m_runningLog.RemoveAt(inx);
                m_completedData.Add(data);
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void StartWriteFile(DownloadItem item)
        {
            lock (m_dataLock)
            {
                int inx = m_runningItem.IndexOf(item);

                LogSystem.Instance.Assert(inx >= 0, "Download write file log not exsist item.");

                if (inx < 0) return;

                DownloadItemLog data = m_runningLog[inx];
                // StartWriteFile and CompletedWriteFile only stamp times; the gap between the two
                // is the file write duration.
                data.fStartWriteFile = Time.time;
            }
        }

        [Conditional("DOWNLOAD_STARTLOG")]
        public static void CompletedWriteFile(DownloadItem item)
        {
            lock (m_dataLock)
            {
                int inx = m_runningItem.IndexOf(item);

                LogSystem.Instance.Assert(inx >= 0, "Download write file log not exsist item.");

                if (inx < 0) return;

                DownloadItemLog data = m_runningLog[inx];
                data.fEndWriteFile = Time.time;
            }
        }
    }
}
