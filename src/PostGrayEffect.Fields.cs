using UnityEngine;

/// <summary>
/// The state of PostGrayEffect (the other half of the partial class).
/// </summary>
public partial class PostGrayEffect
{
    protected static PostGrayEffect s_Instance = null;
    /// <summary>
    /// Made from the shader "Hidden/PostGraysEffect" on the first frame drawn.
    /// </summary>
    protected Material m_GrayMaterial = null;
    /// <summary>
    /// Time.time when the fade started.
    /// </summary>
    protected float m_fFadeTime = 0f;
    /// <summary>
    /// Length of the fade in seconds.
    /// </summary>
    protected float m_fDelayTime = 0f;
    /// <summary>
    /// Fading to gray (true) or back to colour (false).
    /// </summary>
    protected bool m_bGray = false;
}
