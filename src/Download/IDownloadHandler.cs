namespace Download
{
    /// <summary>
    /// What DownloadItem needs from the download handler of its request.
    /// </summary>
    public interface IDownloadHandler
    {
        /// <summary>
        /// 0..1 over the whole file.
        /// </summary>
        float progress { get; }
        bool IsHappenError();
        /// <summary>
        /// Closes the file and gives the buffer back; must be called.
        /// </summary>
        void Release();
    }
}
