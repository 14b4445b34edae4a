/// <summary>
/// One timer of CustomTimerController; the handle that AddListener returns.
/// </summary>
public class CustomTimer
{
    public CustomTimerController.OnTimerEvent TimerEvent;
    public object ParamList;
    /// <summary>
    /// Time.time at which the timer fires next.
    /// </summary>
    public float nextTime;
    public float duration;
    public bool isLoop;
    /// <summary>
    /// Set by RemoveListener; the controller drops the timer on its next pass.
    /// </summary>
    public bool isDestory;

    public CustomTimer()
    {
    }
}
