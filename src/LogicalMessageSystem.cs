/// <summary>
/// Callback signature and registration record for logical message notifications, keyed by id.
/// </summary>
public delegate void LogicalMessageNotifyCallback(object value,object attachParam);

public struct NotifyData
{
    public int id;
    public LogicalMessageNotifyCallback callback;
    public object attachObj;
}
