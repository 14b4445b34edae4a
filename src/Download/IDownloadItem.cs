namespace Download
{
    /// <summary>
    /// Base of every item kept in a DownloadPool: Init when taken from the pool, Release when
    /// given back.
    /// </summary>
    public abstract class IDownloadItem
    {
        protected internal abstract void Init();
        protected internal abstract void Release();
    }
}
