using UnityEngine;

/// <summary>
/// Picks the clips the actions ask for (stand, idle, move, hurt, death, get-up, talk) and holds the
/// play speed. Subclasses choose other clips per object kind and react to clip ends in
/// AnimationEnd.
/// </summary>
public class ActionAnimationComp : AnimationComponent
{
    /// <summary>
    /// Play speed of every clip; 0 freezes the model.
    /// </summary>
    protected float m_AniSpeed = 1f;
    protected LogicalMessageNotifyCallback m_OnAnimationEnd;

    public ActionAnimationComp()
    {
        m_OnAnimationEnd = OnAnimationEnd;
    }

    public virtual string DefaultName
    {
        get { return "stand1"; }
    }

    public virtual void PlayStandAnimation()
    {
        if (m_AnimObj != null)
            m_AnimObj.PlayAnimation(DefaultName, 0.3f, WrapMode.Loop, false);
    }

    /// <summary>
    /// The occasional idle clip, played only when the model has it.
    /// </summary>
    public virtual void PlayIdleAnimation()
    {
        if (m_AnimObj != null && m_AnimObj.ExsitAnimation("stand3"))
            m_AnimObj.PlayAnimation("stand3", 0.3f, WrapMode.Once, false);
    }

    public virtual void PlayMoveAnimation(bool isRun)
    {
        if (m_AnimObj != null)
            m_AnimObj.PlayAnimation(isRun ? "run" : "walk", 0.3f, WrapMode.Loop, false);
    }

    public virtual void PlayInjuredAnimation(bool ClearPreAnim = false)
    {
        if (m_AnimObj == null || m_AniSpeed == 0f)
            return;
        m_AnimObj.PlayAnimation("injured1", 0.1f, WrapMode.Once, ClearPreAnim);
    }

    /// <summary>
    /// The death clip holds its last frame.
    /// </summary>
    public virtual void PlayDeathAnimation(bool ClearPreAnim)
    {
        if (m_AnimObj != null)
            m_AnimObj.PlayAnimation("death", 0.1f, WrapMode.ClampForever, ClearPreAnim);
    }

    public virtual void PlayReviveAnimation()
    {
        if (m_AnimObj != null)
            m_AnimObj.PlayAnimation("getup", 0.1f, WrapMode.Once, true);
    }

    public virtual void PlayTalkAnimation()
    {
        if (m_AnimObj != null)
            m_AnimObj.PlayAnimation("talk", 0.3f, WrapMode.Once, false);
    }

    public void SetPlayAnimationSpeed(float fSpeed)
    {
        m_AniSpeed = fSpeed;
        if (m_AnimObj != null)
            m_AnimObj.SetAnimationSpeed(m_AniSpeed);
    }

    public float GetPlayAnimationSpeed()
    {
        return m_AniSpeed;
    }

    /// <summary>
    /// nowName is the clip that has just ended, preName the one before it. Getting up hands back to
    /// standing.
    /// </summary>
    protected virtual void AnimationEnd(AnimationObject anim, string nowName, string preName, WrapMode preWrapMode)
    {
        if (nowName == "getup")
            PlayStandAnimation();
    }

    void OnAnimationEnd(object value, object attachParam)
    {
        LogicNotifyData1 data = value as LogicNotifyData1;
        if (data != null && data.animObj == m_AnimObj)
            AnimationEnd(data.animObj, data.nowAnimName, data.preAnimName, data.preWrapMode);
    }

    public override void Added()
    {
        base.Added();
        if (m_AnimObj != null)
            m_AnimObj.AddNotify("AnimationEnd", m_OnAnimationEnd);
    }

    public override void Removed()
    {
        if (m_AnimObj != null)
            m_AnimObj.RemoveNotify("AnimationEnd", m_OnAnimationEnd);
        base.Removed();
    }
}
