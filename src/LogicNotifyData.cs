/*
 * Every factory shares the one name G and is picked by its argument list; each fills a single
 * LogicNotifyData subclass field by field and returns it typed as LogicNotifyDataBase, so a
 * receiver has to cast to the concrete class to read the fields.
 */
using Action.Base;
using UnityEngine;

/// <summary>
/// Builds the notification payloads LogicNotifyData1-7; each call gives a new object.
/// </summary>
public static class LogicNotifyData
{
    /// <summary>
    /// "AnimationEnd": nowAnimName is the clip that ended.
    /// </summary>
    public static LogicNotifyDataBase G(AnimationObject aniObj, string nowAnimName, string preAnimName, WrapMode preWrapMode)
    {
        // preWrapMode is the wrap mode of the previous clip, kept beside both clip names.
        LogicNotifyData1 data = new LogicNotifyData1();
        data.animObj = aniObj;
        data.nowAnimName = nowAnimName;
        data.preAnimName = preAnimName;
        data.preWrapMode = preWrapMode;
        return data;
    }

    /// <summary>
    /// Differs from the "AnimationEnd" overload only by argument count; it carries just the clip to
    /// play.
    /// </summary>
    public static LogicNotifyDataBase G(AnimationObject aniObj, string clipName)
    {
        LogicNotifyData2 data = new LogicNotifyData2();
        data.animObj = aniObj;
        data.playAnimName = clipName;
        return data;
    }

    /// <summary>
    /// "AnimationChanged".
    /// </summary>
    public static LogicNotifyDataBase G(AnimationObject aniObj, string nowAnimName, string preAnimName, WrapMode mode, bool bClearPreAnim, float fFadeTime, QueueMode queueMode)
    {
        LogicNotifyData3 data = new LogicNotifyData3();
        data.animObj = aniObj;
        data.nowAnimName = nowAnimName;
        data.preAnimName = preAnimName;
        data.wrapMode = mode;
        data.bClearPreAnim = bClearPreAnim;
        data.fFadeTime = fFadeTime;
        data.queueMode = queueMode;
        return data;
    }

    /// <summary>
    /// Skill payload: the target object and a separate world position travel together.
    /// </summary>
    public static LogicNotifyDataBase G(int skillID, CreatureObject owner, CreatureObject target, Vector3 targetPos)
    {
        LogicNotifyData4 data = new LogicNotifyData4();
        data.SkillID = skillID;
        data.Owner = owner;
        data.Target = target;
        data.vTargetPos = targetPos;
        return data;
    }

    /// <summary>
    /// "ActionChanged": the running action and the one replacing it.
    /// </summary>
    public static LogicNotifyDataBase G(IObjectAction nowAction, IObjectAction newAction, CreatureObject owner)
    {
        // Holds both actions, so a listener can compare them before the switch.
        LogicNotifyData5 data = new LogicNotifyData5();
        data.nowAction = nowAction;
        data.newAction = newAction;
        data.Owner = owner;
        return data;
    }

    /// <summary>
    /// The array is stored by reference, so later changes to it show through the payload.
    /// </summary>
    public static LogicNotifyDataBase G(Renderer[] renderers)
    {
        LogicNotifyData6 data = new LogicNotifyData6();
        data.renderers = renderers;
        return data;
    }

    /// <summary>
    /// Unlike the "ActionChanged" payload, this carries only the current action and no replacement.
    /// </summary>
    public static LogicNotifyDataBase G(CreatureObject owner, IObjectAction nowAction)
    {
        LogicNotifyData7 data = new LogicNotifyData7();
        data.Owner = owner;
        data.nowAction = nowAction;
        return data;
    }
}
