/*
 * Maps a progress fraction to a value between a start and an end, using one of many easing curves:
 * linear, polynomial, exponential, sine, circular, elastic, back and bounce. Every branch works
 * out a shaping factor f from currPercent and returns start + (end - start) * f, so f = 0 gives
 * start and f = 1 gives end. One shared instance is created on first use and serves callers such
 * as the Lua binding. The bounce-in and in-out variants call back into the out-bounce branch
 * through that instance. currPercent is never clamped, so values outside 0..1 extrapolate or, for
 * some curves, yield NaN.
 */
using System;
using UnityEngine;

/// <summary>
/// 线性插值
/// </summary>
public class EaseUtils
{

    /// <summary>
    /// Backing field for Instance; it stays null until the getter first runs.
    /// </summary>
    static EaseUtils instance;
    public static EaseUtils Instance
    {
        get {
            // The ?? assignment builds the object on the first read and returns that same object
            // afterwards; the public default constructor still lets other instances exist beside
            // it.
            instance = instance ?? new EaseUtils();
            return instance;
        }
    }

    #region 曲线采样（https://easings.net/zh-cn）

    /// <summary>
    /// 插值
    /// </summary>
    /// <param name="start">起始数值</param>
    /// <param name="end">结束数值</param>
    /// <param name="currPercent">当前值占总（0~1）</param>
    /// <param name="type">插值缓动类型</param>
    public float GetValue(float start, float end, float currPercent, EEaseType type = EEaseType.linear)
    {
        // cur is used as given, with no clamp to 0..1: a linear call with start 0, end 10 and cur
        // 1.5 returns 15.
        float cur = currPercent;
        // Starting from start means any type not matched below returns start unchanged.
        float result = start;

        if (type == EEaseType.linear)
        {
            result = cur * (end - start) + start;
        }
        else if (type == EEaseType.easeInQuad)
        {
            result = start + (end - start) * (cur * cur);
        }
        else if (type == EEaseType.easeOutQuad)
        {
            result = start + (end - start) * (1 - (1 - cur) * (1 - cur));
        }
        else if (type == EEaseType.easeInOutQuad)
        {
            // The halves meet at 0.5, since 2*0.25 = 0.5 and 1 - 2*0.25 = 0.5; at cur 0.25 the
            // factor is 0.125 and at 0.75 it is 0.875, mirror images of each other.
            if (cur < 0.5f)
                result = start + (end - start) * (2 * cur * cur);
            else
                result = start + (end - start) * (1 - 2 * (1 - cur) * (1 - cur));
        }
        else if (type == EEaseType.easeInCubic)
        {
            result = start + (end - start) * (cur * cur * cur);
        }
        else if (type == EEaseType.easeOutCubic)
        {
            result = start + (end - start) * (1 - (1 - cur) * (1 - cur) * (1 - cur));
        }
        else if (type == EEaseType.easeInOutCubic)
        {
            // The upper half uses (2(1 - cur))^3 / 2, which equals (-2cur + 2)^3 / 2; at cur 0.5
            // both halves give 0.5.
            if (cur < 0.5f)
                result = start + (end - start) * (4 * cur * cur * cur);
            else
                result = start + (end - start) * (1 - (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) / 2);
        }
        else if (type == EEaseType.easeInQuart)
        {
            result = start + (end - start) * (cur * cur * cur * cur);
        }
        else if (type == EEaseType.easeOutQuart)
        {
            result = start + (end - start) * (1 - (1 - cur) * (1 - cur) * (1 - cur) * (1 - cur));
        }
        else if (type == EEaseType.easeInOutQuart)
        {
            // The factor 8 keeps the halves joined: 8 * 0.5^4 = 0.5, matching 1 - 1^4 / 2 on the
            // other side.
            if (cur < 0.5f)
                result = start + (end - start) * (8 * cur * cur * cur * cur);
            else
                result = start + (end - start) * (1 - (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) / 2);

        }
        else if (type == EEaseType.easeInQuint)
        {
            result = start + (end - start) * (cur * cur * cur * cur * cur);
        }
        else if (type == EEaseType.easeOutQuint)
        {
            result = start + (end - start) * (1 - (1 - cur) * (1 - cur) * (1 - cur) * (1 - cur) * (1 - cur));
        }
        else if (type == EEaseType.easeInOutQuint)
        {
            // 16 * 0.5^5 = 0.5, so the lower half ends exactly where the upper half begins.
            if (cur < 0.5f)
                result = start + (end - start) * (16 * cur * cur * cur * cur * cur);
            else
                result = start + (end - start) * (1 - (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) * (2 * (1 - cur)) / 2);
        }
        else if (type == EEaseType.easeInExpo)
        {
            // cur 1 is pinned to end; below that the factor 2^(10cur - 10) is small near 0, for
            // example about 0.001 of the span at cur 0.
            if (cur == 1.0f)
                result = end;
            else
                result = start + (end - start) * (float)(Math.Pow(2, 10 * cur - 10));
        }
        else if (type == EEaseType.easeOutExpo)
        {
            // 1 - 2^(-10cur) only reaches about 0.999 at cur 1, so that case is snapped to end to
            // land on it exactly.
            if (cur == 1.0f)
                result = end;
            else
                result = start + (end - start) * (float)(1 - Math.Pow(2, -10 * cur));
        }
        else if (type == EEaseType.easeInOutExpo)
        {
            // The cur 1 test comes first, so the upper formula, which gives just under 1 there, is
            // never used at the endpoint.
            if (cur == 1.0f)
                result = end;
            else if (cur < 0.5f)
                result = start + (end - start) * (float)(Math.Pow(2, 20 * cur - 10) / 2);
            else
                result = start + (end - start) * (float)((2 - Math.Pow(2, -20 * cur + 10)) / 2);
        }
        else if (type == EEaseType.easeInSine)
        {
            // 1 - cos(cur * π / 2) runs from 0 to 1 as cur goes from 0 to 1, starting slowly.
            result = start + (end - start) * (float)(1 - Math.Cos(cur * Math.PI / 2));
        }
        else if (type == EEaseType.easeOutSine)
        {
            result = start + (end - start) * (float)Math.Sin(cur * Math.PI / 2);
        }
        else if (type == EEaseType.easeInOutSine)
        {
            // At cur 0.5 the factor is -(cos(π/2) - 1) / 2 = 0.5, and the curve is symmetric about
            // that midpoint.
            result = start + (end - start) * (float)(-(Math.Cos(Math.PI * cur) - 1) / 2);
        }
        else if (type == EEaseType.easeInCirc)
        {
            // The circular curves take the square root of 1 - x^2; a cur outside 0..1 makes that
            // negative, and Math.Sqrt returns NaN, which the float cast keeps.
            result = start + (end - start) * (float)(1 - Math.Sqrt(1 - Math.Pow(cur, 2)));
        }
        else if (type == EEaseType.easeOutCirc)
        {
            result = start + (end - start) * (float)Math.Sqrt(1 - Math.Pow(cur - 1, 2));
        }
        else if (type == EEaseType.easeInOutCirc)
        {
            if (cur < 0.5f)
                result = start + (end - start) * (float)((1 - Math.Sqrt(1 - Math.Pow(2 * cur, 2))) / 2);
            else
                result = start + (end - start) * (float)((Math.Sqrt(1 - Math.Pow(-2 * cur + 2, 2)) + 1) / 2);
        }
        else if (type == EEaseType.easeInElastic)
        {
            // Exact 0 and 1 return start and end; in between, the sine term makes the factor swing
            // outside 0..1 before it settles.
            var c4 = (2 * Math.PI) / 3;

            if (cur == 0.0f)
                result = start;
            else if (cur == 1.0f)
                result = end;
            else
                result = start + (end - start) * (float)(-Math.Pow(2, 10 * cur - 10) * Math.Sin((cur * 10 - 10.75) * c4));
        }
        else if (type == EEaseType.easeOutElastic)
        {
            var c4 = (2 * Math.PI) / 3;

            if (cur == 0.0f)
                result = start;
            else if (cur == 1.0f)
                result = end;
            else
                result = start + (end - start) * (float)(Math.Pow(2, -10 * cur) * Math.Sin((cur * 10 - 0.75) * c4) + 1);
        }
        else if (type == EEaseType.easeInOutElastic)
        {
            // Same endpoint pinning as the other elastic curves; each half is a half-height
            // elastic swing around the 0.5 midpoint.
            var c5 = (2 * Math.PI) / 4.5;

            if (cur == 0.0f)
                result = start;
            else if (cur == 1.0f)
                result = end;
            else if (cur < 0.5f)
                result = start + (end - start) * (float)(-(Math.Pow(2, 20 * cur - 10) * Math.Sin((20 * cur - 11.125) * c5)) / 2);
            else
                result = start + (end - start) * (float)(Math.Pow(2, -20 * cur + 10) * Math.Sin((20 * cur - 11.125) * c5) / 2 + 1);
        }
        else if (type == EEaseType.easeInBack)
        {
            // c1 sets the overshoot: at cur 0.5 the factor is 2.70158*0.125 - 1.70158*0.25 ≈
            // -0.088, so the value dips below start before it rises to end at cur 1.
            float c1 = 1.70158f;
            float c3 = c1 + 1;
            float formula = c3 * cur * cur * cur - c1 * cur * cur;

            result = (end - start) * formula + start;
        }
        else if (type == EEaseType.easeOutBack)
        {
            float c1 = 1.70158f;
            float c3 = c1 + 1;
            // Mirror of easeInBack: at cur 1 both power terms are 0 and the factor is 1; just
            // before that the value rises past end and settles back.
            float formula = 1 + c3 * (float)Math.Pow(cur - 1, 3) + c1 * (float)Math.Pow(cur - 1, 2);

            result = (end - start) * formula + start;
        }
        else if (type == EEaseType.easeInOutBack)
        {
            var c1 = 1.70158;
            // c2 ≈ 2.595 is the overshoot used by both halves; at cur 0.5 the lower formula gives
            // 1/2 and the upper gives (1 * -1 + 2) / 2 = 0.5, so they join.
            var c2 = c1 * 1.525;
            double formula = 0.0f;

            if (cur < 0.5f)
                formula = (float)((Math.Pow(2 * cur, 2) * ((c2 + 1) * 2 * cur - c2)) / 2);
            else
                formula = (float)((Math.Pow(2 * cur - 2, 2) * ((c2 + 1) * (cur * 2 - 2) + c2) + 2) / 2);
            result = (end - start) * (float)formula + start;
        }

        else if (type == EEaseType.easeInBounce)
        {
            // Mirrors easeOutBounce in both time and value: the out curve is sampled at 1 - cur
            // and flipped. For example, cur 0.8 samples 0.2, which gives 0.3025, so the factor is
            // 0.6975.
            result = (end - start) * (1 - EaseUtils.Instance.GetValue(0f, 1f, 1 - cur, EEaseType.easeOutBounce)) + start;
        }
        else if (type == EEaseType.easeOutBounce)
        {
            // Four parabola arcs split at 1/2.75 ≈ 0.364, 2/2.75 ≈ 0.727 and 2.5/2.75 ≈ 0.909.
            // Each later arc is shifted so its lowest point sits at 0.75, 0.9375 or 0.984375. At
            // cur 1 the last arc gives 0.015625 + 0.984375 = 1.
            var n1 = 7.5625f;
            var d1 = 2.75f;

            if (cur < 1.0f / d1)
                result = start + (end - start) * (n1 * cur * cur);
            else if (cur < 2.0f / d1)
                result = start + (end - start) * (float)(n1 * (cur - 1.5 / d1) * (cur - 1.5 / d1) + 0.75);
            else if (cur < 2.5f / d1)
                result = start + (end - start) * (float)(n1 * (cur - 2.25 / d1) * (cur - 2.25 / d1) + 0.9375);
            else
                result = start + (end - start) * (float)(n1 * (cur - 2.625 / d1) * (cur - 2.625 / d1) + 0.984375);
        }
        else if (type == EEaseType.easeInOutBounce)
        {
            // Each half packs a full bounce into half the time and half the height. The lower half
            // flips the out curve at 1 - 2cur and the upper half reuses it at 2cur - 1; both give
            // 0.5 at cur 0.5.
            if (cur < 0.5f)
                result = (end - start) * (0.5f * (1 - EaseUtils.Instance.GetValue(0f, 1f, 1 - 2 * cur, EEaseType.easeOutBounce))) + start;
            else
                result = (end - start) * (0.5f * (1 + EaseUtils.Instance.GetValue(0f, 1f, 2 * cur - 1, EEaseType.easeOutBounce))) + start;
        }

        // Tested apart from the chain above; it computes the same value as easeInQuad.
        if (type == EEaseType.InQuadCustom)
        {
            result = (end - start) * (cur * cur) + start;
        }

        // The span times cur is folded back and forth between 0 and the span by Mathf.PingPong, so
        // the value loops instead of running past end: start 0, end 10 and cur 1.5 give 15, which
        // folds to 5.
        if (type == EEaseType.LoopPingPong)
        {
            result = (end - start) * cur;
            result = start + Mathf.PingPong(result, (end - start));
        }

        return result;
    }

    #endregion
}
