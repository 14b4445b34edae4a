using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// Runs work on worker threads and hands results back to the main thread, whose queue is
/// emptied once per frame by Update.
/// </summary>
public class ThreadPoolManager
{
    private static ThreadPoolManager s_Instance;
    public static ThreadPoolManager Instance
    {
        get { if (s_Instance == null) { s_Instance = new ThreadPoolManager(); } return s_Instance; }
    }

    protected object m_MainLocker = new object();
    protected List<System.Action> m_ltMainActions = new List<System.Action>();
    protected List<System.Action> m_ltRunActions = new List<System.Action>();
    protected WaitCallback m_RunWorker;

    private ThreadPoolManager()
    {
        m_RunWorker = RunWorker;
    }

    /// <summary>
    /// Needs CoreGlobal.RegisterUpdate to be set.
    /// </summary>
    public void Init()
    {
        CoreGlobal.RegisterUpdate(Update, "ThreadPoolManager");
    }

    /// <summary>
    /// Runs action on a worker thread. An exception it throws is logged, not rethrown.
    /// </summary>
    public void RunAsync(System.Action action)
    {
        ThreadPool.QueueUserWorkItem(m_RunWorker, action);
    }

    protected void RunWorker(object state)
    {
        try
        {
            ((System.Action)state)();
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("ThreadPoolManager RunAsync:" + e.Message + "\r\n" + e.StackTrace);
        }
    }

    /// <summary>
    /// Any thread may call this; action runs on the main thread in the next Update, in order.
    /// </summary>
    public void QueueOnMainThread(System.Action action)
    {
        lock (m_MainLocker)
        {
            m_ltMainActions.Add(action);
        }
    }

    /// <summary>
    /// Main thread, once per frame. Actions queued while these run wait for the next frame.
    /// </summary>
    public void Update()
    {
        lock (m_MainLocker)
        {
            if (m_ltMainActions.Count == 0)
                return;
            List<System.Action> temp = m_ltRunActions;
            m_ltRunActions = m_ltMainActions;
            m_ltMainActions = temp;
        }
        for (int i = 0; i < m_ltRunActions.Count; i++)
        {
            try
            {
                m_ltRunActions[i]();
            }
            catch (Exception e)
            {
                LogSystem.Instance.LogError("ThreadPoolManager QueueOnMainThread:" + e.Message + "\r\n" + e.StackTrace);
            }
        }
        m_ltRunActions.Clear();
    }
}
