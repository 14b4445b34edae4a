/// <summary>
/// Abstract base with a protected constructor, so only derived notification data classes are
/// created.
/// </summary>
public abstract class LogicNotifyDataBase
{
    protected LogicNotifyDataBase()
    { }
}
