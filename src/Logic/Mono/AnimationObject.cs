using UnityEngine;

/// <summary>
/// A world object whose model plays legacy Animation clips. The current clip name is kept even
/// before the model has loaded and is started on the model when it attaches.
/// Raises "AnimationChanged" (LogicNotifyData3) for each clip started, "AnimationEnd"
/// (LogicNotifyData1) when a clip that does not loop has played its length, and
/// "AnimationClipIsNull" (LogicNotifyData2) when the model lacks the clip asked for.
/// </summary>
public class AnimationObject : LogicObjectBase
{
    protected AnimationComponent m_AnimComp = null;
    protected Animation m_Animation = null;
    protected string m_AnimName = string.Empty;
    protected string m_PreAnimName = string.Empty;
    protected WrapMode m_WrapMode = WrapMode.Default;
    protected AnimationState m_CurQueuedState = null;
    protected AnimationCullingType m_AnimCullType = AnimationCullingType.AlwaysAnimate;
    protected bool m_bLockAnimation = false;
    protected bool m_bPause = false;
    protected bool m_bPlayBack = false;
    /// <summary>
    /// Clip time played so far and whether "AnimationEnd" has been raised for the current clip.
    /// </summary>
    protected float m_fAnimTime = 0;
    protected bool m_bAnimEnd = false;

    public AnimationObject(AnimationComponent component)
    {
        m_AnimComp = component;
        if (m_AnimComp != null)
            AddComponent(AnimationComponent.CompName, m_AnimComp);
    }

    public AnimationComponent AnimComp
    {
        get { return m_AnimComp; }
    }

    public string AnimName
    {
        get { return m_AnimName; }
        set { m_AnimName = value; }
    }

    public string PreAnimName
    {
        get { return m_PreAnimName; }
    }

    /// <summary>
    /// While set, PlayAnimation and PlayBackAnimation are ignored.
    /// </summary>
    public bool LockAnimation
    {
        get { return m_bLockAnimation; }
        set { m_bLockAnimation = value; }
    }

    /// <summary>
    /// The state made by the last restart through CrossFadeQueued.
    /// </summary>
    public AnimationState CurQueuedAnimationState
    {
        get { return m_CurQueuedState; }
    }

    public AnimationCullingType AnimCullType
    {
        get { return m_AnimCullType; }
        set
        {
            m_AnimCullType = value;
            if (m_Animation != null)
                m_Animation.cullingType = m_AnimCullType;
        }
    }

    /// <summary>
    /// Showing the object again restarts the current clip, since a hidden model stops animating.
    /// </summary>
    public override bool Visible
    {
        get { return base.Visible; }
        set
        {
            bool show = value && !base.Visible;
            base.Visible = value;
            if (show)
                PlayOnBody(false, 0);
        }
    }

    /// <summary>
    /// The animation part is added again when a released object is initialised anew.
    /// </summary>
    public override void Init()
    {
        base.Init();
        if (m_AnimComp != null && GetComponent(AnimationComponent.CompName) == null)
            AddComponent(AnimationComponent.CompName, m_AnimComp);
    }

    public Animation GetAnimation()
    {
        return m_Animation;
    }

    public override void SetAttachGameObject(GameObject go)
    {
        base.SetAttachGameObject(go);
        m_Animation = null;
        m_CurQueuedState = null;
        if (m_MainBody == null)
            return;
        m_Animation = m_MainBody.GetComponent<Animation>();
        if (m_Animation == null)
            m_Animation = m_MainBody.GetComponentInChildren<Animation>();
        if (m_Animation == null)
            return;
        m_Animation.cullingType = m_AnimCullType;
        PlayOnBody(false, 0);
    }

    public bool IsAnimationPlay()
    {
        return m_Animation != null && !string.IsNullOrEmpty(m_AnimName) && !m_bAnimEnd && !m_bPause;
    }

    public bool ExsitAnimation(string animName)
    {
        return m_Animation != null && !string.IsNullOrEmpty(animName) && m_Animation.GetClip(animName) != null;
    }

    /// <summary>
    /// Length in seconds, or 0 when the model or the clip is missing.
    /// </summary>
    public float GetClipLength(string animName)
    {
        if (!ExsitAnimation(animName))
            return 0;
        return m_Animation.GetClip(animName).length;
    }

    public void AddAniClip(AnimationClip clip, string name)
    {
        if (m_Animation != null && clip != null)
            m_Animation.AddClip(clip, name);
    }

    public void RemoveAniClip(AnimationClip clip)
    {
        if (m_Animation != null && clip != null)
            m_Animation.RemoveClip(clip);
    }

    /// <summary>
    /// Replays the current clip from its start, or the default clip when none has played.
    /// </summary>
    public void PlayAnimation()
    {
        string name = m_AnimName;
        if (string.IsNullOrEmpty(name) && m_AnimComp is ActionAnimationComp)
            name = (m_AnimComp as ActionAnimationComp).DefaultName;
        PlayAnimation(name, 0, m_WrapMode, true);
    }

    /// <summary>
    /// Fades to animName over fFadeTime seconds. The same clip still running is left as it is
    /// unless bClearPreAnim is set, which restarts it through a queued copy (QueueMode.PlayNow).
    /// WrapMode.Default keeps the clip's own wrap mode.
    /// </summary>
    public void PlayAnimation(string animName, float fFadeTime, WrapMode mode = WrapMode.Default, bool bClearPreAnim = false)
    {
        StartAnimation(animName, fFadeTime, mode, bClearPreAnim, false);
    }

    /// <summary>
    /// Like PlayAnimation, but the clip runs backwards from its end.
    /// </summary>
    public void PlayBackAnimation(string animName, float fFadeTime, WrapMode mode = WrapMode.Default, bool bClearPreAnim = false)
    {
        StartAnimation(animName, fFadeTime, mode, bClearPreAnim, true);
    }

    /// <summary>
    /// Pausing stops every clip of the model where it is; resuming gives them the play speed back.
    /// </summary>
    public void PauseAnimation(bool bPause)
    {
        m_bPause = bPause;
        SetAnimationSpeed(PlaySpeed);
    }

    /// <summary>
    /// Sets the speed of every clip of the model (negative for a clip played backwards).
    /// </summary>
    public void SetAnimationSpeed(float fSpeed)
    {
        if (m_Animation == null)
            return;
        if (m_bPause)
            fSpeed = 0;
        foreach (AnimationState state in m_Animation)
        {
            state.speed = (m_bPlayBack && state.name == m_AnimName) ? -fSpeed : fSpeed;
        }
    }

    public override void Update()
    {
        base.Update();
        UpdateAnimationEnd();
    }

    public override void Release()
    {
        if (m_State == Logic.Mono.ModelObjectState.Destory || m_State == Logic.Mono.ModelObjectState.None)
            return;
        base.Release();
        m_Animation = null;
        m_CurQueuedState = null;
        m_AnimName = string.Empty;
        m_PreAnimName = string.Empty;
        m_WrapMode = WrapMode.Default;
        m_bLockAnimation = false;
        m_bPause = false;
        m_bPlayBack = false;
        m_fAnimTime = 0;
        m_bAnimEnd = false;
    }

    protected float PlaySpeed
    {
        get
        {
            ActionAnimationComp comp = m_AnimComp as ActionAnimationComp;
            return comp != null ? comp.GetPlayAnimationSpeed() : 1f;
        }
    }

    void StartAnimation(string animName, float fFadeTime, WrapMode mode, bool bClearPreAnim, bool bPlayBack)
    {
        if (m_bLockAnimation || string.IsNullOrEmpty(animName))
            return;

        if (m_Animation != null && m_Animation.GetClip(animName) == null)
        {
            Notify("AnimationClipIsNull", LogicNotifyData.G(this, animName));
            return;
        }

        string preName = m_AnimName;
        // The same clip still running goes on unless a restart is asked for.
        bool restart = bClearPreAnim || animName != preName || m_bAnimEnd || bPlayBack != m_bPlayBack;
        if (animName != preName)
            m_PreAnimName = preName;
        m_AnimName = animName;
        m_WrapMode = mode;
        m_bPlayBack = bPlayBack;
        if (restart)
        {
            m_fAnimTime = 0;
            m_bAnimEnd = false;
            PlayOnBody(bClearPreAnim, fFadeTime);
        }
        else if (m_Animation != null && mode != WrapMode.Default)
        {
            m_Animation[animName].wrapMode = mode;
        }

        Notify("AnimationChanged", LogicNotifyData.G(this, animName, preName, mode, bClearPreAnim, fFadeTime, QueueMode.PlayNow));
    }

    /// <summary>
    /// Starts the current clip on the loaded model.
    /// </summary>
    protected void PlayOnBody(bool bClearPreAnim, float fFadeTime)
    {
        if (m_Animation == null || string.IsNullOrEmpty(m_AnimName) || m_Animation.GetClip(m_AnimName) == null)
            return;

        AnimationState state = m_Animation[m_AnimName];
        if (m_WrapMode != WrapMode.Default)
            state.wrapMode = m_WrapMode;
        float speed = m_bPause ? 0 : PlaySpeed;
        state.speed = m_bPlayBack ? -speed : speed;
        state.time = m_bPlayBack ? state.length : 0;

        if (bClearPreAnim)
        {
            m_CurQueuedState = m_Animation.CrossFadeQueued(m_AnimName, fFadeTime, QueueMode.PlayNow);
            if (m_CurQueuedState != null)
            {
                m_CurQueuedState.wrapMode = state.wrapMode;
                m_CurQueuedState.speed = state.speed;
                m_CurQueuedState.time = state.time;
            }
        }
        else if (fFadeTime > 0)
        {
            m_Animation.CrossFade(m_AnimName, fFadeTime);
        }
        else
        {
            m_Animation.Play(m_AnimName);
        }
    }

    void UpdateAnimationEnd()
    {
        if (m_bAnimEnd || m_bPause || m_Animation == null || string.IsNullOrEmpty(m_AnimName))
            return;
        AnimationClip clip = m_Animation.GetClip(m_AnimName);
        if (clip == null)
            return;
        WrapMode mode = m_WrapMode == WrapMode.Default ? clip.wrapMode : m_WrapMode;
        if (mode == WrapMode.Loop || mode == WrapMode.PingPong)
            return;
        m_fAnimTime += Time.deltaTime * Mathf.Abs(PlaySpeed);
        if (m_fAnimTime < clip.length)
            return;
        m_bAnimEnd = true;
        Notify("AnimationEnd", LogicNotifyData.G(this, m_AnimName, m_PreAnimName, mode));
    }
}
