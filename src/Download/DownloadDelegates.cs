using Memory;

namespace Download
{
    public delegate void OnDownloadSuccess(DownloadItem item);
    public delegate void OnDownloadError(DownloadItem item, string strErrorInfo);
    public delegate void OnDownloadProgress(float progress);
    /// <summary>
    /// A waiting item's priority changed, so the queue order must be updated.
    /// </summary>
    public delegate void OnPriorityChanged(DownloadItem item);

    /// <summary>
    /// buffer is null when the file was already up to date or no memory buffer was asked for.
    /// </summary>
    public delegate void OnDownloadDispatchSuccess(string fileName, MemoryBuffer buffer, object attachObject);
    public delegate void OnDownloadDispatchError(string fileName, object attachObject, string strErrorInfo);
    public delegate void OnDownloadDispatchProgress(float progress, object attachObject);
    /// <summary>
    /// A dispatch item has finished (success, error or stop).
    /// </summary>
    public delegate void OperateCompletedDelegate(DownloadDispatchItem item);

    public delegate void AsyncCheckMD5Complete();
    public delegate void AsyncCheckMD5Progress(int iCheckedNum, int iTotalNum);
}
