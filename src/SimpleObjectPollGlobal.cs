/// <summary>
/// Settings shared by every SimpleObjectPoll.
/// </summary>
public static class SimpleObjectPollGlobal
{
    /// <summary>
    /// Most nodes one pool keeps; 0 (GCController.LowMemory) keeps none.
    /// </summary>
    public static int iMaxNodeCount = 100;
}
