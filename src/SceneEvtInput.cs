/// <summary>
/// Start-up hook of the scene-event input, started with the logic managers (GamePlayer). Scene
/// events themselves go through ScenceEventTriggerNotify from the triggers; nothing else is
/// prepared in C#.
/// </summary>
public class SceneEvtInput : CoreSingleton<SceneEvtInput>
{
    public void Init()
    {
    }
}
