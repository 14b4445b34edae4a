namespace ResourceLoad
{
    /// <summary>
    /// Life of a load item: Wait, Running, then for bundle items WaitCreate, Creating, WaitLoad,
    /// Loading; it ends in Complete, Error or Stopped, and Disposed once back in its pool.
    /// </summary>
    public enum EAsyncloadState
    {
        Wait,
        Running,
        WaitCreate,
        Creating,
        WaitLoad,
        Loading,
        Complete,
        Error,
        Stopped,
        Disposed,
    }

    /// <summary>
    /// Result of one create or load operation.
    /// </summary>
    public enum EAsyncloadOperate
    {
        Success,
        Error,
    }
}
