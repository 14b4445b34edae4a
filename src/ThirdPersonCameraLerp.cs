using UnityEngine;

/// <summary>
/// The follow settings of ThirdPersonCamera and their blends: a camera trigger blends to its own
/// settings over a time with an ease, and leaving it blends back to the initial settings.
/// </summary>
public class ThirdPersonCameraLerp : CoreSingleton<ThirdPersonCameraLerp>
{
    protected ThirdPersonCameraData m_InitData = new ThirdPersonCameraData();
    protected ThirdPersonCameraData m_FromData = new ThirdPersonCameraData();
    protected ThirdPersonCameraData m_ToData = new ThirdPersonCameraData();
    protected ThirdPersonCameraData m_CurData = new ThirdPersonCameraData();
    /// <summary>
    /// The trigger whose settings are in use; only its leave blends back.
    /// </summary>
    protected GameObject m_TriggerGo;
    protected float m_fStartTime;
    protected float m_fTotalTime;
    protected EEaseType m_EaseType = EEaseType.linear;

    public ThirdPersonCameraLerp()
    {
        // Distance 6..12, pitch 30..45, look-at height 1..1.5, yaw 45, halfway between.
        ThirdPersonCameraData.SetData(m_InitData, 6f, 12f, 30f, 45f, 1f, 1.5f, 45f, 0.5f);
        ThirdPersonCameraData.SetData(m_ToData, m_InitData);
        ThirdPersonCameraData.SetData(m_CurData, m_InitData);
    }

    public ThirdPersonCameraData GetInitData()
    {
        return m_InitData;
    }

    public void SetData(GameObject go, float totalTime, float fDistFactorMin, float fDistFactorMax, float fFollowPitchMin, float fFollowPitchMax,
        float fFollowOffsetMinY, float fFollowOffsetMaxY, float fFollowEulerY, float fFollowFactor, EEaseType easeType)
    {
        m_TriggerGo = go;
        ThirdPersonCameraData.SetData(m_FromData, GetCurData());
        ThirdPersonCameraData.SetData(m_ToData, fDistFactorMin, fDistFactorMax, fFollowPitchMin, fFollowPitchMax, fFollowOffsetMinY, fFollowOffsetMaxY, fFollowEulerY, fFollowFactor);
        Begin(totalTime, easeType);
    }

    /// <summary>
    /// Blends back to the initial settings, when go is the trigger in use.
    /// </summary>
    public void ResetParam(GameObject go, float totalTime)
    {
        if (go != m_TriggerGo)
        {
            return;
        }
        m_TriggerGo = null;
        ThirdPersonCameraData.SetData(m_FromData, GetCurData());
        ThirdPersonCameraData.SetData(m_ToData, m_InitData);
        Begin(totalTime, EEaseType.linear);
    }

    /// <summary>
    /// Ends the running blend at once.
    /// </summary>
    public void ImmediatelyLerp()
    {
        m_fTotalTime = 0f;
    }

    /// <summary>
    /// The settings at this moment of the blend.
    /// </summary>
    public ThirdPersonCameraData GetCurData()
    {
        float t = m_fTotalTime <= 0f ? 1f : Mathf.Clamp01((Time.time - m_fStartTime) / m_fTotalTime);
        if (t >= 1f)
        {
            ThirdPersonCameraData.SetData(m_CurData, m_ToData);
            return m_CurData;
        }
        float k = EaseUtils.Instance.GetValue(0f, 1f, t, m_EaseType);
        ThirdPersonCameraData.SetData(m_CurData,
            Mathf.LerpUnclamped(m_FromData.fDistFactorMin, m_ToData.fDistFactorMin, k),
            Mathf.LerpUnclamped(m_FromData.fDistFactorMax, m_ToData.fDistFactorMax, k),
            Mathf.LerpUnclamped(m_FromData.fFollowPitchMin, m_ToData.fFollowPitchMin, k),
            Mathf.LerpUnclamped(m_FromData.fFollowPitchMax, m_ToData.fFollowPitchMax, k),
            Mathf.LerpUnclamped(m_FromData.fFollowOffsetMinY, m_ToData.fFollowOffsetMinY, k),
            Mathf.LerpUnclamped(m_FromData.fFollowOffsetMaxY, m_ToData.fFollowOffsetMaxY, k),
            m_FromData.fFollowEulerY + Mathf.DeltaAngle(m_FromData.fFollowEulerY, m_ToData.fFollowEulerY) * k,
            Mathf.LerpUnclamped(m_FromData.fFollowFactor, m_ToData.fFollowFactor, k));
        return m_CurData;
    }

    protected void Begin(float totalTime, EEaseType easeType)
    {
        m_fStartTime = Time.time;
        m_fTotalTime = totalTime;
        m_EaseType = easeType;
    }
}
