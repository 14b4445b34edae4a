/// <summary>
/// Holds eight float settings for a third-person follow camera. Two static SetData overloads fill
/// an instance, one from separate values and one by copying another instance, and a null argument
/// makes either do nothing.
/// </summary>
public class ThirdPersonCameraData
{
    /// <summary>
    /// No range checks are made anywhere, so a Min larger than its Max is stored exactly as given.
    /// </summary>
    public float fDistFactorMin;
    public float fDistFactorMax;
    public float fFollowPitchMin;
    public float fFollowPitchMax;
    public float fFollowOffsetMinY;
    public float fFollowOffsetMaxY;
    public float fFollowEulerY;
    public float fFollowFactor;

    public ThirdPersonCameraData()
    {
    }

    /// <summary>
    /// Parameters map one to one onto the fields in declaration order; a null target is ignored.
    /// </summary>
    public static void SetData(ThirdPersonCameraData target,float fDistFactorMin, float fDistFactorMax, float fFollowPitchMin, float fFollowPitchMax, 
        float fFollowOffsetMinY, float fFollowOffsetMaxY, float fFollowEulerY, float fFollowFactor)
    {
        if (null == target)
            return;

        target.fDistFactorMin = fDistFactorMin;
        target.fDistFactorMax = fDistFactorMax;
        target.fFollowPitchMin = fFollowPitchMin;
        target.fFollowPitchMax = fFollowPitchMax;
        target.fFollowOffsetMinY = fFollowOffsetMinY;
        target.fFollowOffsetMaxY = fFollowOffsetMaxY;
        target.fFollowEulerY = fFollowEulerY;
        target.fFollowFactor = fFollowFactor;
    }

    /// <summary>
    /// Copies every field from src into target and leaves src unchanged. If either is null,
    /// nothing happens.
    /// </summary>
    public static void SetData(ThirdPersonCameraData target, ThirdPersonCameraData src)
    {
        if (null == target || null == src)
            return;
        target.fDistFactorMin        = src.fDistFactorMin;
        target.fDistFactorMax        = src.fDistFactorMax;
        target.fFollowPitchMin       = src.fFollowPitchMin;
        target.fFollowPitchMax       = src.fFollowPitchMax;
        target.fFollowOffsetMinY     = src.fFollowOffsetMinY;
        target.fFollowOffsetMaxY     = src.fFollowOffsetMaxY;
        target.fFollowEulerY         = src.fFollowEulerY; 
        target.fFollowFactor         = src.fFollowFactor;

    }


}
