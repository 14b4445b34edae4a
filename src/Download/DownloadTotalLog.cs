/*
 * Plain data holders for DownloadLog. DownloadTotalLog accumulates figures as each logged item is
 * destroyed, and DownloadModelLog holds the counts that CalcDownloadModelInfo copies.
 */
namespace Download
{
    public class DownloadTotalLog
    {
        /// <summary>
        /// Sum over destroyed items of end time minus start time, in Time.time seconds.
        /// </summary>
        public float        fTotalTime;
        public int          iTotalSize;
        public int          iRequestCount;
        public int          iSuccessCount;
        public int          iErrorCount;
    }

    public class DownloadModelLog
    {
        public int          WriteFileWaitCount          = 0;
        public int          DispatchPoolCount           = 0;
        public int          DispatchNowCount            = 0;
        public int          DownloadWaitCount           = 0;
        public int          DownloadRunningCount        = 0;
        public int          DownloadNotDestoryCount     = 0;
        public int          DownloadPoolCount           = 0;
        public int          DownloadMaxCount            = 0;

        public int          NowClientVersion            = 0;
        public int          NowAppVersion               = 0;

        public int          ServerVersionFileCount      = 0;
        public int          ClientVersionFileCount      = 0;
    }
}
