/// <summary>
/// Plain holder for follow settings; nothing checks that each Min is below its Max.
/// </summary>
public class ThirdPersonCameraData
{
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

    public static void SetData(ThirdPersonCameraData source,float fDistFactorMin, float fDistFactorMax, float fFollowPitchMin, float fFollowPitchMax, 
        float fFollowOffsetMinY, float fFollowOffsetMaxY, float fFollowEulerY, float fFollowFactor)
    {
        // A null target is ignored.
        if (null == source)
            return;

        source.fDistFactorMin = fDistFactorMin;
        source.fDistFactorMax = fDistFactorMax;
        source.fFollowPitchMin = fFollowPitchMin;
        source.fFollowPitchMax = fFollowPitchMax;
        source.fFollowOffsetMinY = fFollowOffsetMinY;
        source.fFollowOffsetMaxY = fFollowOffsetMaxY;
        source.fFollowEulerY = fFollowEulerY;
        source.fFollowFactor = fFollowFactor;
    }

    /// <summary>
    /// Copies every field from dest into source and leaves dest unchanged. If either is null,
    /// nothing happens.
    /// </summary>
    public static void SetData(ThirdPersonCameraData source, ThirdPersonCameraData dest)
    {
        if (null == source || null == dest)
            return;
        source.fDistFactorMin        = dest.fDistFactorMin;
        source.fDistFactorMax        = dest.fDistFactorMax;
        source.fFollowPitchMin       = dest.fFollowPitchMin;
        source.fFollowPitchMax       = dest.fFollowPitchMax;
        source.fFollowOffsetMinY     = dest.fFollowOffsetMinY;
        source.fFollowOffsetMaxY     = dest.fFollowOffsetMaxY;
        source.fFollowEulerY         = dest.fFollowEulerY; 
        source.fFollowFactor         = dest.fFollowFactor;

    }


}
