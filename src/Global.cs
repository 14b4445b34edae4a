/*
 * Declares the easing curve choices used by tweens, and the interface an object implements to
 * receive asynchronous load results or errors.
 */
using System;
using UnityEngine;

/// <summary>
/// 基本的类型
/// </summary>

public enum EEaseType
{
    easeInQuad,
    easeOutQuad,
    easeInOutQuad,
    easeInCubic,
    easeOutCubic,
    easeInOutCubic,
    easeInQuart,
    easeOutQuart,
    easeInOutQuart,
    easeInQuint,
    easeOutQuint,
    easeInOutQuint,
    easeInSine,
    easeOutSine,
    easeInOutSine,
    easeInExpo,
    easeOutExpo,
    easeInOutExpo,
    easeInCirc,
    easeOutCirc,
    easeInOutCirc,
    linear,
    spring,
    easeInBounce,
    easeOutBounce,
    easeInOutBounce,
    easeInBack,
    easeOutBack,
    easeInOutBack,
    easeInElastic,
    easeOutElastic,
    easeInOutElastic,
    InQuadCustom,
    LoopPingPong
}

public interface IAsynLoadObject
{
    /// <summary>
    /// Receives the loaded resource, the name it was requested under, and whatever object the
    /// caller attached to the request.
    /// </summary>
    bool AsyncLoadNotify(System.Object resObj, string strObjectName, System.Object attachObject);

    void AsyncLoadError(string strFileName, System.Object attachObject, string strErrorInfo);
}
