/*
 * A singleton that builds download URLs for file versions and tracks one dispatch item per file
 * name. The URL chosen depends on whether a big-file URL is set and on the file's flag. Per-name
 * items come from a pool, are held in two parallel lists, and go back to the pool when
 * DownloadDispatchItem.CompletedCallBack reaches OperateComplete. The constructor wires that
 * static callback and fixes the URL suffix for the life of the instance.
 */
using System;

namespace Download
{
    public class DownloadDispatch
    {
        public void SetResRoot(string strResPath)
        {
            m_strResRoot = strResPath;
        }

        public void SetBigFileURL(string bigFileURL)
        {
            m_strBigFileURL = bigFileURL;
        }
        public void SetPublishFileURL(string publishFileURL)
        { m_strPublishFileURL = publishFileURL; }

        /// <summary>
        /// Without a big-file URL, every file is fetched from the resource root plus its name. With
        /// one, publish files use the publish URL, download files share a versioned ResData.bytes
        /// path, and any other flag gives an empty string.
        /// </summary>
        internal protected string GetFileURL(DownloadResVersion.stFileVersion fileVersion)
        {
            if (string.IsNullOrEmpty(m_strBigFileURL))
            {
                return DownloadGlobal.s_StringBuffer.Append(m_strResRoot).Append(fileVersion.FileName).ToString();
            }
            else
            {
                if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.PublishFile)
                {
                    return DownloadGlobal.s_StringBuffer.Append(m_strPublishFileURL).Append(fileVersion.FileName).ToString();
                }
                else if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.DowmLoadFile)
                {
                    // Uses the larger of the app version and the file version. For example, app
                    // version 5 with file version 7 gives 7, producing the big-file URL +
                    // c_VerFileName + "7/ResData.bytes" plus the optional suffix.
                    int resVersion = DownloadResVersion.Instance.AppVersion >= fileVersion.iVersion ? DownloadResVersion.Instance.AppVersion : fileVersion.iVersion; ;
                    string strExtend = DownloadManager.URLExtend ? m_strURLExtend : "";
                    return DownloadGlobal.s_StringBuffer.Append(m_strBigFileURL).Append(DownloadResVersion.Instance.c_VerFileName).
                        Append(resVersion.ToString()).Append("/ResData.bytes").Append(strExtend).ToString();
                }
                return "";
            }
        }

        /// <summary>
        /// True only when a big-file URL is set and the file is a download file, which is the same
        /// case where GetFileURL points at the shared ResData.bytes path.
        /// </summary>
        internal protected bool IsHaveRange(DownloadResVersion.stFileVersion fileVersion)
        {
            if (string.IsNullOrEmpty(m_strBigFileURL))
            {
                return false;
            }
            else
            {
                if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.PublishFile)
                {
                    return false;
                }
                else if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.DowmLoadFile)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Every branch returns true, whatever the URL settings or the flag.
        /// </summary>
        internal protected bool IsSaveFile(DownloadResVersion.stFileVersion fileVersion)
        {
            if(string.IsNullOrEmpty(m_strBigFileURL))
            {
                return true;
            }
            else
            {
                if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.PublishFile)
                {
                    return true;
                }
                else if (fileVersion.eFileFlag == DownloadResVersion.EFileFlag.DowmLoadFile)
                {
                    return true;
                }
                else
                {
                    return true;
                }
            }
        }
        protected string GetUTCTime()
        {
            // Whole seconds since the Unix epoch, truncated to Int32; 90 seconds past the epoch
            // gives "90".
            Int32 timestamp = (Int32)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
            return timestamp.ToString();
        }

        protected internal DownloadPool<DownloadDispatchItem> m_pool = new DownloadPool<DownloadDispatchItem>();
        /// <summary>
        /// Parallel to m_ltItemList: index i of each list describes the same item, and
        /// OperateComplete removes both entries at the same index.
        /// </summary>
        protected System.Collections.Generic.List<string> m_ltNameList = new System.Collections.Generic.List<string>();
        protected System.Collections.Generic.List<DownloadDispatchItem> m_ltItemList = new System.Collections.Generic.List<DownloadDispatchItem>();
        /*<资源的根目录*/
        protected string m_strResRoot = string.Empty;
        /*默认文件根目录*/
        protected string m_strBigFileURL = string.Empty;

        protected string m_strPublishFileURL = string.Empty;

        /// <summary>
        /// Set once in the constructor, so every URL this instance builds carries the same "?v="
        /// seconds value whenever DownloadManager.URLExtend is on.
        /// </summary>
        protected string m_strURLExtend = string.Empty;
        private static DownloadDispatch s_Instance;
        private DownloadDispatch()
        {
            // A static hook, so the completion of any DownloadDispatchItem is routed to this
            // instance.
            DownloadDispatchItem.CompletedCallBack = OperateComplete;
            m_strURLExtend = "?v=" + GetUTCTime();
        }

        protected void OperateComplete(DownloadDispatchItem item)
        {
            if (item == null) return;
            int idx = m_ltItemList.IndexOf(item);
            if (idx < 0) return;
            // Items that are not tracked here are ignored rather than recovered, so an item goes
            // back to the pool at most once through this path.
            m_pool.RecoverNode(m_ltItemList[idx]);
            m_ltItemList.RemoveAt(idx);
            m_ltNameList.RemoveAt(idx);
        }

        public DownloadDispatchItem GetResource(string strFileName)
        {
            DownloadDispatchItem item = null;
            // A name that is already tracked returns the existing item, so repeated requests for
            // one file share a single item.
            int idx = m_ltNameList.IndexOf(strFileName);
            if (idx < 0)
            {
                item = m_pool.GetNode();
                item.m_FileName = strFileName;
                m_ltItemList.Add(item);
                m_ltNameList.Add(strFileName);
            }
            else
            {
                item = m_ltItemList[idx];
            }
            return item;
        }

        /// <summary>
        /// Looks the name up without creating an item and returns null for untracked names.
        /// </summary>
        public DownloadDispatchItem GetItem(ref string strFileName)
        {
            int idx = m_ltNameList.IndexOf(strFileName);
            if (idx < 0) return null;
            return m_ltItemList[idx];
        }

        public int GetPoolCount()
        {
            return m_pool.GetCount();
        }

        public int GetNowCount()
        {
            return m_ltNameList.Count;
        }

        internal protected void ClearMemory()
        {
            // Clears the pool and trims spare list capacity; tracked items are kept.
            m_pool.Clear();
            m_ltNameList.Capacity = m_ltNameList.Count;
            m_ltItemList.Capacity = m_ltItemList.Count;
        }

        public static DownloadDispatch Instance
        {
            get { if (s_Instance == null) { s_Instance = new DownloadDispatch(); } return s_Instance; }
        }
    }
}
