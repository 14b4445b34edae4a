/*
 * Makes Unity's overloaded null check callable from Lua, so destroyed objects also report true.
 */
using System;
using UnityEngine;
using XLua;


[LuaCallCSharp(XLua.GenFlag.No)]
[XLua.ReflectionUse]
public static class UnityEngineObjectExtention
{
    public static bool IsNull(this UnityEngine.Object o)
    {
        return o == null;
    }
}
