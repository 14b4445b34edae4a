/*
 * Orders download items by descending priority, so higher priority sorts first.
 */
using System.Collections.Generic;

namespace Download
{
    public class stDownloadWaitComparer : IComparer<DownloadItem>
    {
        public int Compare(DownloadItem a, DownloadItem b)
        {
            return b.priority - a.priority;
        }
    }
}
