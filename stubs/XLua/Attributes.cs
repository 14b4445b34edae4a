// Replacement for the xLua runtime written from its callers: the attributes that the game and the generated wraps carry.
using System;

namespace XLua
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type) { }
    }

    /// <summary>Marks a type as reachable from Lua; GenFlag.No means reflection only.</summary>
    public class LuaCallCSharpAttribute : Attribute
    {
        public GenFlag Flag { get; private set; }
        public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { Flag = flag; }
    }

    /// <summary>Marks a class whose extension methods are merged into the extended types by reflection.</summary>
    public class ReflectionUseAttribute : Attribute { }
}

namespace AOT
{
}
