using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game timers on Time.time, ticked every frame by the UpdaterManager once Init has run.
/// </summary>
public class CustomTimerController : CoreSingleton<CustomTimerController>
{
    public delegate void OnTimerEvent(CustomTimer timer, object paramList);

    protected List<CustomTimer> m_listTimer = new List<CustomTimer>();

    public CustomTimerController()
    {
    }

    public void Init()
    {
        Updater.UpdaterManager.Instance.RegisterUpdater(Update, "CustomTimerController");
    }

    /// <summary>
    /// Calls the event once, time seconds from now (0: on the next pass).
    /// </summary>
    public void DoOnce(OnTimerEvent _event, object param, float time)
    {
        AddTimer(_event, param, time, false);
    }

    /// <summary>
    /// Calls the event every time seconds (0: every frame) until RemoveListener.
    /// </summary>
    public CustomTimer AddListener(OnTimerEvent _event, object param, float time = 0f)
    {
        return AddTimer(_event, param, time, true);
    }

    public void RemoveListener(CustomTimer timer)
    {
        if (null != timer)
            timer.isDestory = true;
    }

    protected CustomTimer AddTimer(OnTimerEvent _event, object param, float time, bool isLoop)
    {
        if (null == _event)
            return null;
        CustomTimer timer = new CustomTimer();
        timer.TimerEvent = _event;
        timer.ParamList = param;
        timer.duration = time;
        timer.nextTime = Time.time + time;
        timer.isLoop = isLoop;
        m_listTimer.Add(timer);
        return timer;
    }

    protected void Update()
    {
        float now = Time.time;
        // Timers added by a callback wait for the next pass.
        int count = m_listTimer.Count;
        for (int i = 0; i < count; ++i)
        {
            CustomTimer timer = m_listTimer[i];
            if (timer.isDestory || now < timer.nextTime)
                continue;
            // The state is moved on before the call, so the callback may remove or re-add timers.
            if (timer.isLoop)
                timer.nextTime = now + timer.duration;
            else
                timer.isDestory = true;
            if (null != timer.TimerEvent)
                timer.TimerEvent(timer, timer.ParamList);
        }
        m_listTimer.RemoveAll(t => t.isDestory);
    }
}
