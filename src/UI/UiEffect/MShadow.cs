/*
 * Wraps UGUI's Shadow so that its colour, alpha, offset and graphic-alpha flag can each be set on
 * their own, including from strings and ints through UIUtil conversions.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UiEffect
{
    [Serializable]
    /// <summary>
    /// ui 阴影。需要动态添加时，需要MShadow效果的文本 check 此类
    /// </summary>
    public class MShadow : Shadow, IUiEffectComp
    {
        public static string CompCfgTag = "MShadow";
        /// <summary>
        /// 效果颜色
        /// </summary>
        public virtual Color effectRGB
        {
            // The setter replaces only RGB and keeps the existing alpha, while the getter returns
            // the whole colour, alpha included.
            set { effectColor = new Color(value.r, value.g, value.b, effectColor.a); }
            get { return effectColor; }
        }
        /// <summary>
        /// 效果颜色
        /// </summary>
        public virtual string effectRGBStr
        {
            // The string and int forms route through effectRGB, so alpha is preserved for them
            // too.
            set { effectRGB = UIUtil.NewColor(value); }
            get { return UIUtil.ColorToStr(effectRGB); }
        }
        /// <summary>
        /// 效果颜色
        /// </summary>
        public virtual int effectRGBInt
        {
            set { effectRGB = UIUtil.NewColor(value); }
            get { return UIUtil.ColorToInt(effectRGB); }
        }
        /// <summary>
        /// 效果颜色透明度
        /// </summary>
        public virtual float effectAlpha
        {
            // Replaces only alpha and keeps the current RGB.
            set { effectColor = new Color(effectColor.r, effectColor.g, effectColor.b, value); }
            get { return effectColor.a; }
        }
        /// <summary>
        /// X方向效果距离
        /// </summary>
        public virtual float effectDisX
        {
            // Updates one axis of effectDistance and keeps the other. Vector2 is a struct, so
            // assigning the shared UIUtil.tV2 copies it.
            set { UIUtil.tV2.Set(value, effectDistance.y); effectDistance = UIUtil.tV2; }
            get { return effectDistance.x; }
        }
        /// <summary>
        /// Y方向效果距离
        /// </summary>
        public virtual float effectDisY
        {
            set { UIUtil.tV2.Set(effectDistance.x, value); effectDistance = UIUtil.tV2; }
            get { return effectDistance.y; }
        }
        /// <summary>
        /// 使用widget透明通道
        /// </summary>
        public virtual string useGraphicAlphaStr
        {
            // The string is converted to and from the bool flag with UIUtil helpers.
            set { useGraphicAlpha = UIUtil.ConvertStrToBool(value); }
            get { return UIUtil.ConvertBoolToStr(useGraphicAlpha); }
        }

        public MShadow()
        {

        }
    }
}
