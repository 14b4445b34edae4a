/*
 * Static helpers for logic code: a shared notifier, a reused string builder, log calls forwarded
 * to LogSystem, and delegate slots for registering update callbacks.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// 一些辅助操作
/// </summary>
public class LogicBaseGlobal
{
    /// <summary>
    /// 通知基类
    /// </summary>
    public static NotifyBase LogicGlobalNotify = new NotifyBase();

    /// <summary>
    /// 字符串缓冲
    /// </summary>
    static StringBuilder s_StringBilder = new StringBuilder();
    public static StringBuilder s_StringBuffer
    {
        get
        {
            // Every read empties the shared builder, so text built through an earlier reference is
            // lost once anyone reads this property again.
            s_StringBilder.Length = 0;
            return s_StringBilder;
        }
    }

    public static void LogError(string info)
    {
        LogSystem.Instance.LogError(info);
    }

    public static void Log(string info)
    {
        LogSystem.Instance.Log(info);
    }

    public delegate void RegisterUpdateDelegate(System.Action action, string _tag);
    /// <summary>
    /// Starts as null. Invoking it before a handler is assigned throws NullReferenceException.
    /// </summary>
    public static RegisterUpdateDelegate RegisterUpdate;

    public static RegisterUpdateDelegate RegisterLateUpdate;
}
