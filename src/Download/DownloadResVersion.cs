using System;
using System.Collections.Generic;
using System.IO;

namespace Download
{
    /// <summary>
    /// The server's file list (version, size, MD5, where to fetch each file) and the client's
    /// record of the versions it has. Lists are read with BinaryReader (strings are BinaryWriter
    /// strings):
    /// - server list: int count, then per file: string name, byte EFileFlag, int version, int size,
    ///   string md5 (lowercase hex), and when isPackage an int start offset of the file inside
    ///   "&lt;c_VerFileName&gt;&lt;version&gt;/ResData.bytes";
    /// - inner list (files shipped in the app): int count, then per file: string name, int
    ///   version, int size, string md5;
    /// - client list: int BigVersion, int count, then per file: string name, int version.
    /// Thread-safe: workers read entries while the main thread updates them.
    /// </summary>
    public class DownloadResVersion
    {
        public enum EFileFlag
        {
            None,
            /// <summary>
            /// Part of the big ResData.bytes of its version, fetched by byte range.
            /// </summary>
            DowmLoadFile,
            /// <summary>
            /// Published as a file of its own.
            /// </summary>
            PublishFile,
        }

        public class stFileVersion
        {
            public string FileName = string.Empty;
            public EFileFlag eFileFlag = EFileFlag.None;
            public int iVersion = 0;
            public int bytesLen = 0;
            public string md5 = string.Empty;
            /// <summary>
            /// Offset inside ResData.bytes (DowmLoadFile).
            /// </summary>
            public int iRangeStart = 0;
            /// <summary>
            /// The local file's MD5 has been compared; needDownLoad holds the result.
            /// </summary>
            public bool bChecked = false;
            public bool needDownLoad = true;
        }

        /// <summary>
        /// Orders the server list by file name (ordinal), so names are found by binary search.
        /// </summary>
        public class stFileVersionSort : IComparer<stFileVersion>
        {
            public int Compare(stFileVersion x, stFileVersion y)
            {
                return string.CompareOrdinal(x.FileName, y.FileName);
            }
        }

        private static DownloadResVersion s_Instance;
        public static DownloadResVersion Instance
        {
            get { if (s_Instance == null) { s_Instance = new DownloadResVersion(); } return s_Instance; }
        }

        protected object m_Locker = new object();
        protected List<stFileVersion> m_ltServerList = new List<stFileVersion>();
        protected Dictionary<string, int> m_ClientVersions = new Dictionary<string, int>();
        protected stFileVersionSort m_Sort = new stFileVersionSort();
        protected string m_strClientVersionPath = string.Empty;

        /// <summary>
        /// The client's resource version (saved with the client list).
        /// </summary>
        public int BigVersion { get; set; }
        /// <summary>
        /// Version of the installed app; big files are fetched from at least this version's folder.
        /// </summary>
        public int AppVersion { get; set; }
        /// <summary>
        /// Folder prefix of the versioned big files on the big-file URL.
        /// </summary>
        public string c_VerFileName = "Version";

        public int ServerListCount
        {
            get { lock (m_Locker) { return m_ltServerList.Count; } }
        }

        public int ClientListCount
        {
            get { lock (m_Locker) { return m_ClientVersions.Count; } }
        }

        public DownloadResVersion()
        {
        }

        #region 解析
        protected List<stFileVersion> ReadServerList(BinaryReader reader, bool isPackage, bool isInner)
        {
            int iCount = reader.ReadInt32();
            List<stFileVersion> list = new List<stFileVersion>(iCount);
            for (int i = 0; i < iCount; i++)
            {
                stFileVersion version = new stFileVersion();
                version.FileName = reader.ReadString();
                if (!isInner) version.eFileFlag = (EFileFlag)reader.ReadByte();
                version.iVersion = reader.ReadInt32();
                version.bytesLen = reader.ReadInt32();
                version.md5 = reader.ReadString();
                if (isPackage) version.iRangeStart = reader.ReadInt32();
                list.Add(version);
            }
            return list;
        }

        /// <summary>
        /// Adds the files that the server list does not have yet; with bReplace the list is
        /// replaced. False when the data cannot be read (the list is then unchanged).
        /// </summary>
        protected bool ParseServerList(BinaryReader reader, bool isPackage, bool isInner, bool bReplace)
        {
            List<stFileVersion> list;
            try
            {
                list = ReadServerList(reader, isPackage, isInner);
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError("Parse server version error:" + e.Message);
                return false;
            }
            lock (m_Locker)
            {
                if (bReplace) m_ltServerList.Clear();
                HashSet<string> names = new HashSet<string>();
                for (int i = 0; i < m_ltServerList.Count; i++) names.Add(m_ltServerList[i].FileName);
                for (int i = 0; i < list.Count; i++)
                {
                    if (names.Add(list[i].FileName)) m_ltServerList.Add(list[i]);
                }
                m_ltServerList.Sort(m_Sort);
            }
            return true;
        }

        public bool ParseServerVersion(BinaryReader reader, bool isPackage = true)
        {
            return ParseServerList(reader, isPackage, false, true);
        }

        /// <summary>
        /// A backup server list: only files missing from the current list are taken.
        /// </summary>
        public bool ParseServerVersionBeifen(BinaryReader reader, bool isPackage = true)
        {
            return ParseServerList(reader, isPackage, false, false);
        }

        /// <summary>
        /// The list shipped inside the app: missing files are added with EFileFlag.None.
        /// </summary>
        public bool ParseInnerServerVersion(BinaryReader reader)
        {
            return ParseServerList(reader, false, true, false);
        }

        public void ParseClientVersion(BinaryReader reader)
        {
            try
            {
                int iBigVersion = reader.ReadInt32();
                int iCount = reader.ReadInt32();
                Dictionary<string, int> versions = new Dictionary<string, int>(iCount);
                for (int i = 0; i < iCount; i++)
                {
                    string name = reader.ReadString();
                    versions[name] = reader.ReadInt32();
                }
                lock (m_Locker)
                {
                    BigVersion = iBigVersion;
                    m_ClientVersions = versions;
                }
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError("Parse client version error:" + e.Message);
            }
        }

        /// <summary>
        /// Where SaveClientVersionToFile writes, a FileSystem name.
        /// </summary>
        public void SetClientVersionPath(string path)
        {
            m_strClientVersionPath = path;
        }

        public void SaveClientVersionToFile()
        {
            BinaryWriter writer = null;
            if (string.IsNullOrEmpty(m_strClientVersionPath) || !FileSystem.Instance.OpenBinaryWriter(m_strClientVersionPath, out writer, false))
            {
                LogSystem.Instance.LogError("Save client version error:" + m_strClientVersionPath);
                return;
            }
            lock (m_Locker)
            {
                writer.Write(BigVersion);
                writer.Write(m_ClientVersions.Count);
                foreach (KeyValuePair<string, int> pair in m_ClientVersions)
                {
                    writer.Write(pair.Key);
                    writer.Write(pair.Value);
                }
            }
            writer.Flush();
            FileSystem.Instance.CloseOpeningFile(m_strClientVersionPath, writer.BaseStream);
            writer.Close();
        }
        #endregion

        #region 查询
        /// <summary>
        /// Index in the server list, or a negative number. Call under m_Locker.
        /// </summary>
        protected int FindIndex(string path)
        {
            int iLow = 0, iHigh = m_ltServerList.Count - 1;
            while (iLow <= iHigh)
            {
                int iMid = (iLow + iHigh) >> 1;
                int iCmp = string.CompareOrdinal(m_ltServerList[iMid].FileName, path);
                if (iCmp == 0) return iMid;
                if (iCmp < 0) iLow = iMid + 1;
                else iHigh = iMid - 1;
            }
            return -1;
        }

        /// <summary>
        /// The server entry of the file, or null.
        /// </summary>
        public stFileVersion GetFileVersion(ref string path)
        {
            lock (m_Locker)
            {
                int idx = path == null ? -1 : FindIndex(path);
                return idx < 0 ? null : m_ltServerList[idx];
            }
        }

        /// <summary>
        /// The id-th server entry (ids run from 0 to ServerListCount - 1), or null.
        /// </summary>
        public stFileVersion GetFileVersion(int id)
        {
            lock (m_Locker)
            {
                return id < 0 || id >= m_ltServerList.Count ? null : m_ltServerList[id];
            }
        }

        public EFileFlag GetFileFlag(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            return version == null ? EFileFlag.None : version.eFileFlag;
        }

        public int GetFileSize(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            return version == null ? 0 : version.bytesLen;
        }

        /// <summary>
        /// Byte range of the file inside its ResData.bytes; size 0 when the file is unknown.
        /// </summary>
        public void GetFileRange(ref string path, ref int start, ref int size)
        {
            stFileVersion version = GetFileVersion(ref path);
            start = version == null ? 0 : version.iRangeStart;
            size = version == null ? 0 : version.bytesLen;
        }

        /// <summary>
        /// -1 when the server list does not have the file.
        /// </summary>
        public int GetServerFileVersion(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            return version == null ? -1 : version.iVersion;
        }

        public string GetServerFileMd5(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            return version == null ? string.Empty : version.md5;
        }

        /// <summary>
        /// -1 when the client has no version of the file.
        /// </summary>
        public int GetClientFileVersion(ref string path)
        {
            lock (m_Locker)
            {
                int iVersion;
                return path != null && m_ClientVersions.TryGetValue(path, out iVersion) ? iVersion : -1;
            }
        }

        /// <summary>
        /// The client has the server's version of the file.
        /// </summary>
        public bool FileVersionIsSame(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            return version != null && GetClientFileVersion(ref path) == version.iVersion;
        }

        /// <summary>
        /// After the MD5 check its result; before it, whether the client's version differs from the
        /// server's. False for files the server list does not have.
        /// </summary>
        public bool NeedDownload(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            if (version == null) return false;
            if (version.bChecked) return version.needDownLoad;
            return GetClientFileVersion(ref path) != version.iVersion;
        }

        public bool IsNeedDownLoad(string path)
        {
            return NeedDownload(ref path);
        }

        /// <summary>
        /// Needs a download and is fetched over HTTP (not a file of the app, EFileFlag.None).
        /// </summary>
        public bool NeedHttpDownload(ref string path)
        {
            return GetFileFlag(ref path) != EFileFlag.None && NeedDownload(ref path);
        }
        #endregion

        #region 修改
        public void SetFileNeedDownLoad(int id, bool needDownload)
        {
            stFileVersion version = GetFileVersion(id);
            if (version == null) return;
            version.needDownLoad = needDownload;
            version.bChecked = true;
        }

        /// <summary>
        /// The file is now on disk in the server's version.
        /// </summary>
        public void UpdateNeedDownLoad(ref string path)
        {
            stFileVersion version = GetFileVersion(ref path);
            if (version == null) return;
            version.needDownLoad = false;
            version.bChecked = true;
            lock (m_Locker)
            {
                m_ClientVersions[version.FileName] = version.iVersion;
            }
        }

        public void UpdateClientVersion(ref string path, int ver)
        {
            lock (m_Locker)
            {
                m_ClientVersions[path] = ver;
            }
        }
        #endregion
    }
}
