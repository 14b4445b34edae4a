using UnityEngine;
using Action.Base;

/// <summary>
/// An animated object driven by one action at a time (IObjectAction). AddAction asks the running
/// action through Cancel whether the new one replaces it (Cancel), waits until it ends
/// (DontCancel) or is dropped (DontCancelAndNoWait). An action whose Run returns false is ended and
/// followed by the waiting one, or by idle. Every switch raises "ActionChanged" (LogicNotifyData5).
/// </summary>
public class CreatureObject : AnimationObject
{
    protected IObjectAction m_nowAction = null;
    /// <summary>
    /// The action waiting for the running one to end.
    /// </summary>
    protected IObjectAction m_nextAction = null;
    protected bool m_bLockAction = false;
    protected float m_fMoveSpeed = 0;
    protected float m_fVolume = 0;

    /// <summary>
    /// Turning speed, kept for Lua.
    /// </summary>
    public float fRotateSpeed = 0;

    /// <summary>
    /// While set, RotateController leaves the facing alone.
    /// </summary>
    public bool LockRotate = false;

    /// <summary>
    /// While set, path moves are not started for this creature.
    /// </summary>
    public bool IsLockPostion = false;

    public CreatureObject(AnimationComponent Component)
        : base(Component)
    {
    }

    /// <summary>
    /// Body radius added to reach distances; 0 means none.
    /// </summary>
    public float Volume
    {
        get { return m_fVolume; }
        set { m_fVolume = value; }
    }

    public bool IsLockAction
    {
        get { return m_bLockAction; }
    }

    public virtual float GetMoveSpeed()
    {
        return m_fMoveSpeed;
    }

    public virtual void SetMoveSpeed(float speed)
    {
        m_fMoveSpeed = speed;
    }

    public IObjectAction GetNowAction()
    {
        return m_nowAction;
    }

    /// <summary>
    /// Returns false when the action is dropped (null, actions locked, or refused by the running
    /// one); a dropped action goes back to ActionPool.
    /// </summary>
    public bool AddAction(IObjectAction action)
    {
        if (action == null)
            return false;
        if (m_bLockAction || action == m_nowAction)
        {
            if (action != m_nowAction)
                ActionPool.Instance.RecoverObject(action);
            return false;
        }
        if (m_nowAction == null)
        {
            ChangeAction(null, action);
            return true;
        }

        switch (m_nowAction.Cancel(action))
        {
            case EActionCancelType.Cancel:
                ChangeAction(m_nowAction, action);
                return true;
            case EActionCancelType.DontCancel:
                if (m_nextAction != null)
                    ActionPool.Instance.RecoverObject(m_nextAction);
                m_nextAction = action;
                return true;
            default:
                ActionPool.Instance.RecoverObject(action);
                return false;
        }
    }

    /// <summary>
    /// Puts the creature in action (when not null) without asking the running one, and refuses
    /// every other action until UnlockAction.
    /// </summary>
    public void LockAction(IObjectAction action)
    {
        m_bLockAction = false;
        if (action != null && action != m_nowAction)
        {
            if (m_nextAction != null)
                ActionPool.Instance.RecoverObject(m_nextAction);
            m_nextAction = null;
            ChangeAction(m_nowAction, action);
        }
        m_bLockAction = true;
    }

    public void UnlockAction()
    {
        m_bLockAction = false;
    }

    /// <summary>
    /// Ends the running action as if it had finished.
    /// </summary>
    public void StopNowAction()
    {
        if (m_nowAction != null)
            FinishNowAction();
    }

    public override void Update()
    {
        base.Update();

        IObjectAction action = m_nowAction;
        if (action == null || m_State != Logic.Mono.ModelObjectState.Running)
            return;
        // Run may itself start another action, which then is left running.
        if (!action.Run() && m_nowAction == action)
            FinishNowAction();
    }

    /// <summary>
    /// Ends the running action and starts the waiting one, or idle. An action added while End runs
    /// is started instead.
    /// </summary>
    protected void FinishNowAction()
    {
        IObjectAction action = m_nowAction;
        m_nowAction = null;
        action.End();
        if (m_nowAction != null)
        {
            ActionPool.Instance.RecoverObject(action);
            return;
        }
        IObjectAction next = m_nextAction;
        m_nextAction = null;
        if (next == null)
        {
            next = Action.ActionInterface.Instance.GetActionForType(typeof(Action.SubAction.IdleAction));
            next.Init(this);
        }
        ChangeAction(action, next);
    }

    /// <summary>
    /// The old action goes back to the pool after listeners have heard of the switch; the new one
    /// begins unless a listener has already started another.
    /// </summary>
    protected void ChangeAction(IObjectAction oldAction, IObjectAction newAction)
    {
        m_nowAction = newAction;
        Notify("ActionChanged", LogicNotifyData.G(oldAction, newAction, this));
        if (oldAction != null)
            ActionPool.Instance.RecoverObject(oldAction);
        if (m_nowAction == newAction)
            newAction.Begin();
    }

    public override void Release()
    {
        if (m_State == Logic.Mono.ModelObjectState.Destory || m_State == Logic.Mono.ModelObjectState.None)
            return;
        IObjectAction action = m_nowAction;
        m_nowAction = null;
        if (action != null)
            ActionPool.Instance.RecoverObject(action);
        if (m_nextAction != null)
            ActionPool.Instance.RecoverObject(m_nextAction);
        m_nextAction = null;
        m_bLockAction = false;
        base.Release();
    }
}
