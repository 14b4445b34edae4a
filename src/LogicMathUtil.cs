/*
 * Converts colors to and from a packed ARGB uint, with alpha in the top byte. The reverse
 * conversion keeps a one-entry cache.
 */
using UnityEngine;

/// <summary>
/// 数学相关辅助操作
/// </summary>
public class LogicMathUtil
{
    public static uint Color32ToUnit(Color32 clr)
    {
        uint color = 0;
        // For example, r=255, g=128, b=0, a=255 packs to 0xFFFF8000.
        color |= (uint)clr.a << 24;
        color |= (uint)clr.r << 16;
        color |= (uint)clr.g << 8;
        color |= (uint)clr.b;
        return color;
    }

    private static uint s_LastuiColor = 0xffffffff;
    private static Color s_LastFloatColor = Color.white;

    public static Color UintToColor(uint uc)
    {
        // A repeated value returns the cached Color. The initial 0xffffffff already matches
        // Color.white.
        if (uc == s_LastuiColor)
            return s_LastFloatColor;

        s_LastuiColor = uc;
        float x = 1 / 255f;
        // Each byte is scaled by 1/255, so 0x80 becomes about 0.502.
        s_LastFloatColor.a = (float)((uc & 0xff000000) >> 24) * x;
        s_LastFloatColor.r = (float)((uc & 0xff0000) >> 16) * x;
        s_LastFloatColor.g = (float)((uc & 0xff00) >> 8) * x;
        s_LastFloatColor.b = (float)(uc & 0xff) * x;
        return s_LastFloatColor;
    }
}
