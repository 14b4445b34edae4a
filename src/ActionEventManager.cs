/// <summary>
/// Start-up hook of the action events: InitPre runs with the core modules (ModelDispatch.Init),
/// Init with the logic managers (GamePlayer). Nothing in C# registers an action event; the
/// events are set up from Lua, so both steps have nothing to prepare here.
/// </summary>
public class ActionEventManager : CoreSingleton<ActionEventManager>
{
    public void InitPre()
    {
    }

    public void Init()
    {
    }
}
