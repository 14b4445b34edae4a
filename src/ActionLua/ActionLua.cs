/*
 * Creatures get one-off behaviour actions through ActionLuaController, which takes a pooled action
 * object by key, binds it to the creature with Init and hands it to the creature through
 * AddAction. The four IObjectAction classes below each drive the creature's animation in their own
 * way. StruggleAction loops an animation until a time window has passed. TalkAction and PickAction
 * play a clip once and switch to a follow-up clip on the end notification. SitAction poses the
 * body at the last frame of a clip. Each Cancel method decides the outcome when another action of
 * a given __Type arrives.
 */
using Action.Base;
using UnityEngine;

namespace ActionLua
{
    /// <summary>
    /// 一个角色自身的Action 不是放动画 是动作似乎一样
    /// 
    /// 这个Action只针对角色自身
    /// </summary>
    public class ActionLuaController : CoreSingleton<ActionLuaController>
    {
        /// <summary>
        /// Each entry point asks the pool for the same key that the action class returns from
        /// __Type. If the pool hands back another type, the `as` cast yields null and the next line
        /// throws.
        /// </summary>
        public void Pick(CreatureObject gameObject)
        {
            PickAction action = ActionPool.Instance.GetObject<PickAction>("CaiJiAct") as PickAction;
            action.Init(gameObject);
            gameObject.AddAction(action);
        }

        /// <summary>
        /// beginTime is compared against Time.time in StruggleAction.Run, so it must be on that
        /// clock, and duration is in the same seconds.
        /// </summary>
        public void Struggle(CreatureObject gameObject, float beginTime, float duration)
        {
            StruggleAction action = ActionPool.Instance.GetObject<StruggleAction>("Struggle") as StruggleAction;
            action.Init(gameObject);
            action.SetData(beginTime, duration);
            gameObject.AddAction(action);
        }

        public void Talk(CreatureObject gameObject)
        {
            TalkAction action = ActionPool.Instance.GetObject<TalkAction>("Talk") as TalkAction;
            action.Init(gameObject);
            gameObject.AddAction(action);
        }

        public void Sit(CreatureObject gameObject)
        {
            SitAction action = ActionPool.Instance.GetObject<SitAction>("Sit") as SitAction;
            action.Init(gameObject);
            gameObject.AddAction(action);
        }

    }

}



public class StruggleAction : IObjectAction
{
    protected CreatureObject m_Owner;

    private float m_BeginTime;

    private float m_Duration;
    private float m_NowTime;
    private float m_PassTime;

    public string __Type
    {
        get
        {
            return "Struggle";
        }
    }

    public void Init(CreatureObject owner)
    {
        m_Owner = owner;
    }



    public void SetData(float beginTime, float duration)
    {
        this.m_BeginTime = beginTime;
        this.m_Duration = duration;
    }

    public void Begin()
    {
        m_Owner.PlayAnimation("struggle", 0.2f, WrapMode.Loop);
    }

    /// <summary>
    /// Reports true while the time since m_BeginTime is at most m_Duration. Example: beginTime 10
    /// and duration 3 give true at Time.time 13 (3 &gt; 3 is false) and false at 13.5 (3.5 &gt; 3).
    /// </summary>
    public bool Run()
    {
        m_NowTime = Time.time;
        m_PassTime = m_NowTime - m_BeginTime;
       
        if(m_PassTime > m_Duration)
        {
            return false;
        }

        return true;
    }

    public void End()
    {

    }

    public void Recover()
    {

    }

    public void Release()
    {

    }

    /// <summary>
    /// Only an incoming action of type "_Die" gets DontCancel and every other type gets Cancel.
    /// Talk, Pick and Sit do the reverse, giving Cancel only for "_Idle".
    /// </summary>
    public EActionCancelType Cancel(IObjectAction action)
    {
        if (action.__Type == "_Die")
        {
            return EActionCancelType.DontCancel;
        }
        return  EActionCancelType.Cancel;
    }

}

public class TalkAction : IObjectAction
{
    protected CreatureObject m_Owner;

    public string __Type
    {
        get
        {
            return "Talk";
        }
    }

    public void Init(CreatureObject owner)
    {
        m_Owner = owner;
    }

    /// <summary>
    /// The callback is stored once here, so Begin registers the same delegate instance each time
    /// this pooled object is reused.
    /// </summary>
    public TalkAction()
    {
        m_OnAttackAnimEnd = OnAttackAnimEnd;
    }

    /// <summary>
    /// Unregisters itself on the first AnimationEnd after Begin, whichever clip ended. It only
    /// switches to a looping "stand1" when the finished clip was "stand3".
    /// </summary>
    private void OnAttackAnimEnd(System.Object value, System.Object attachParam)
    {
        LogicNotifyData1 animData = value as LogicNotifyData1;
        animData.animObj.RemoveNotify("AnimationEnd", OnAttackAnimEnd);

        if (animData.nowAnimName == "stand3")
        {
            animData.animObj.PlayAnimation("stand1", 0f, WrapMode.Loop, true);
        }
    }

    protected LogicalMessageNotifyCallback m_OnAttackAnimEnd;

    public void Begin()
    {
        m_Owner.PlayAnimation("stand3", 0f, WrapMode.Once);
        m_Owner.AddNotify("AnimationEnd", m_OnAttackAnimEnd);
    }

    public bool Run()
    {
        return true;
    }

    public void End()
    {

    }

    /// <summary>
    /// Removes the handler in case the action is recovered before "stand3" ended, then drops the
    /// owner, so Init must run again before the next Begin.
    /// </summary>
    public void Recover()
    {
        m_Owner.RemoveNotify("AnimationEnd", OnAttackAnimEnd);
        m_Owner = null;
    }

    public void Release()
    {

    }

    public EActionCancelType Cancel(IObjectAction action)
    {
        if (action.__Type == "_Idle")
        {
            return EActionCancelType.Cancel;
        }
        return EActionCancelType.DontCancel;
    }
}

public class PickAction : IObjectAction
{
    protected LogicalMessageNotifyCallback m_OnAttackAnimEnd;

    protected CreatureObject m_Owner;

    public PickAction()
    {
        m_OnAttackAnimEnd = OnAttackAnimEnd;
    }

    public string __Type
    {
        get
        {
            return "CaiJiAct";
        }
    }

    /// <summary>
    /// Like the Talk handler, this one unregisters on the first AnimationEnd. When "gather1" was
    /// the clip that ended, it continues with "gather2" on a loop, so gathering plays a once-only
    /// lead-in and then a loop.
    /// </summary>
    private void OnAttackAnimEnd(System.Object value, System.Object attachParam)
    {
        LogicNotifyData1 animData = value as LogicNotifyData1;
        animData.animObj.RemoveNotify("AnimationEnd", OnAttackAnimEnd);

        if (animData.nowAnimName == "gather1")
        {
            animData.animObj.PlayAnimation("gather2", 0f, WrapMode.Loop);
        }
    }

    public void Init(CreatureObject owner)
    {
        m_Owner = owner;
    }

    public void Begin()
    {
        m_Owner.PlayAnimation("gather1", 0f, WrapMode.Once);
        m_Owner.AddNotify("AnimationEnd", m_OnAttackAnimEnd);
    }

    public bool Run()
    {
        return true;
    }

    public void End()
    {

    }

    public void Recover()
    {

    }

    public void Release()
    {

    }

    public EActionCancelType Cancel(IObjectAction action)
    {
        if (action.__Type == "_Idle")
        {
            return EActionCancelType.Cancel;
        }
        return EActionCancelType.DontCancel;
    }
}

public class SitAction : IObjectAction
{
    protected CreatureObject m_Owner;

    public string __Type
    {
        get
        {
            return "Sit";
        }
    }

    public void Init(CreatureObject owner)
    {
        m_Owner = owner;
    }

    public void Begin()
    {
        // Poses MainBody at the final frame of the "ready" clip by sampling it at clip.length
        // instead of playing it. If the creature has no Animation or no such clip, nothing
        // changes.
        Animation an = m_Owner.GetAnimation();
        if (an != null)
        {
            AnimationClip clip = an.GetClip("ready");
            if (clip != null)
            {
                clip.SampleAnimation(m_Owner.MainBody, clip.length);
            }
        }
    }

    public bool Run()
    {
        return true;
    }

    public void End()
    {

    }

    public void Recover()
    {

    }

    public void Release()
    {

    }

    public EActionCancelType Cancel(IObjectAction action)
    {
        if (action.__Type == "_Idle")
        {
            return EActionCancelType.Cancel;
        }
        return EActionCancelType.DontCancel;
    }
}
