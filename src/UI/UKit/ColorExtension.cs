using UnityEngine;

namespace UI.UKit
{
    /// <summary>
    /// Colour conversions as extension methods, in the forms of UIUtil.
    /// </summary>
    public static class ColorExtension
    {
        public static string ColorToStr(this Color color)
        {
            return UIUtil.ColorToStr(color);
        }

        public static int ColorToInt(this Color color)
        {
            return UIUtil.ColorToInt(color);
        }
    }
}
