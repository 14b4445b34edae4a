/*
 * Holds process-wide download settings and helpers. Init starts the download, write and upload
 * managers, sets pool sizes, wipes the DownloadTemp folder and reads the preallocation and
 * big-size limits from GlobalConfig. The class also supplies a shared StringBuilder, the log
 * switch, a reader that loads a file into a pooled MemoryBuffer, two pool-size presets, and two
 * byte counters that DownloadHandlerFile adds to.
 */
using System.IO;
using System.Text;
using Memory;
using UnityEngine.Networking;

namespace Download
{
    public class DownloadGlobal
    {
        /// <summary>
        /// Http请求获取Handler
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="preAllocBuffer">预缓存</param>
        /// <param name="isContinue">是否续传</param>
        /// <param name="useNet">计算下载流量</param>
        public delegate DownloadHandler GetDownloadHandler(string fileName, MemoryBuffer preAllocBuffer, bool isContinue, bool useNet,int downloadSize,int realSize);
        /// <summary>
        /// When set, DownloadItem.Start uses it to build the response handler; otherwise it creates
        /// a DownloadHandlerFile with the same arguments.
        /// </summary>
        public static GetDownloadHandler s_GetDownloadHandler;
        public const string DONWLOAD_NAME = "DOWNLOAD";

        static StringBuilder s_StringBuilder = new StringBuilder(2048);
        /// <summary>
        /// Each get empties the builder, so a chain must call ToString before the next get or its
        /// text is lost.
        /// </summary>
        protected static internal StringBuilder s_StringBuffer
        {
            get
            {
                s_StringBuilder.Length = 0;
                return s_StringBuilder;
            }
        }

        protected static bool bOpenLog = false;
        public static bool OpenLog
        {
            get
            {
                return bOpenLog;
            }
            set
            {
                bOpenLog = value;
            }
        }

        public static void Init()
        {
            DownloadManager.Instance.Init();
            AsyncWriteFile.Instance.Init();
            UploadManager.Instance.Init();
            SetDefaultPool();

            // Temp files left from a previous run are removed before any request picks a temp
            // name.
            FileSystem.Instance.DeleteDirectory("DownloadTemp");
            // These replace the defaults in DownloadItemData (512 KiB and 3 MiB).
            DownloadItemData.MAX_PREALLOC = uint.Parse(GlobalConfig.GetValue("DOWNLOAD_MAX_PREALLOC"));
            DownloadItemData.BIG_SIZE_THRESHOLD = int.Parse(GlobalConfig.GetValue("DOWNLOAD_BIG_SIZE_THRESHOLD"));
        }

        //读取文件
        protected static internal MemoryBuffer ReadFileBuffer(string fileName,bool isAllPath = false)
        {
            BinaryReader binaryReader = null;
            if(!FileSystem.Instance.OpenBinaryReader(fileName,out binaryReader,isAllPath))
            {
                return null;
            }
            // Returns null when the file cannot be opened; otherwise the buffer is sized to the
            // whole stream.
            MemoryBuffer bufferFile = MemoryAllocator.Instance.GetBuffer((uint)binaryReader.BaseStream.Length);

            // The whole file is read with one call into bytes 0 to size.
            binaryReader.Read(bufferFile.bytes, 0, (int)bufferFile.size);

            FileSystem.Instance.CloseOpeningFile(fileName, binaryReader.BaseStream);
            binaryReader.Close();
            return bufferFile;
        }

        public static void SetDefaultPool()
        {
            // Gives each pool 100 nodes, where LimitPool sets the same pools to 0.
            DownloadManager.Instance.m_pool.iMaxNodeCount = 100;
            DownloadDispatch.Instance.m_pool.iMaxNodeCount = 100;
            UploadManager.Instance.m_PoolFile.iMaxNodeCount = 100;
            UploadManager.Instance.m_PoolForm.iMaxNodeCount = 100;
        }

        public static void LimitPool()
        {
            DownloadManager.Instance.m_pool.iMaxNodeCount = 0;
            DownloadDispatch.Instance.m_pool.iMaxNodeCount = 0;
            UploadManager.Instance.m_PoolFile.iMaxNodeCount = 0;
            UploadManager.Instance.m_PoolForm.iMaxNodeCount = 0;
        }

        public static void ClearAllPool()
        {
            AsyncWriteFile.Instance.ClearMemory();
            DownloadDispatch.Instance.ClearMemory();
            DownloadManager.Instance.ClearMemory();
            UploadManager.Instance.m_PoolFile.Clear();
            UploadManager.Instance.m_PoolForm.Clear();
        }
        /// <summary>
        /// For network downloads, this sums the content lengths servers announced, while
        /// DownloadActualSize sums the bytes actually received.
        /// </summary>
        public static long DownloadRequestSize = 0;
        public static long DownloadActualSize = 0;
    }
}
