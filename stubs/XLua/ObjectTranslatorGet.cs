// Replacement for the xLua runtime written from its callers: ObjectTranslator's Lua -> C# side (GetObject for any type, the argument checks, delegates from Lua functions).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        public bool Assignable<T>(IntPtr L, int idx)
        {
            return CheckScore(L, idx, typeof(T)) > 0;
        }

        public void Get<T>(IntPtr L, int idx, out T v)
        {
            // In this stub this always converts through GetObject, because getters given to
            // RegisterPushAndGetAndUpdate are not kept; xLua uses the getter registered for T when
            // there is one.
            v = (T)GetObject(L, idx, typeof(T));
        }

        public T GetDelegate<T>(IntPtr L, int idx) where T : class
        {
            return (T)GetObject(L, idx, typeof(T));
        }

        static bool IsNumeric(TypeCode tc)
        {
            return tc >= TypeCode.Char && tc <= TypeCode.Decimal;
        }

        static bool IsIntegral(TypeCode tc)
        {
            return tc >= TypeCode.Char && tc <= TypeCode.UInt64;
        }

        static bool FromTableType(Type t)
        {
            if (t.IsArray || t == typeof(LuaTable)) return true;
            if (t.IsGenericType)
            {
                Type g = t.GetGenericTypeDefinition();
                if (g == typeof(List<>) || g == typeof(IList<>) || g == typeof(Dictionary<,>) || g == typeof(IDictionary<,>)) return true;
            }
            if (t.IsPrimitive || t.IsEnum || t.IsAbstract || t.IsInterface || t == typeof(string) || typeof(Delegate).IsAssignableFrom(t)) return false;
            return t.IsValueType || t.GetConstructor(Type.EmptyTypes) != null;
        }

        /// <summary>How well the Lua value fits a parameter of type t: 0 = not at all, higher = closer.</summary>
        internal int CheckScore(IntPtr L, int idx, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            LuaTypes lt = LuaAPI.lua_type(L, idx);
            Type nt = Nullable.GetUnderlyingType(t);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE) return !t.IsValueType || nt != null ? 2 : 0;
            if (nt != null) t = nt;
            if (t == typeof(object)) return 1;
            TypeCode tc = Type.GetTypeCode(t);
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    if (t.IsEnum) return 1;
                    if (!IsNumeric(tc)) return 0;
                    return (LuaAPI.lua_isinteger(L, idx) != 0) == IsIntegral(tc) ? 3 : (IsIntegral(tc) ? 1 : 2);
                case LuaTypes.LUA_TSTRING:
                    return t == typeof(string) ? 3 : t == typeof(byte[]) ? 2 : 0;
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool) ? 3 : 0;
                case LuaTypes.LUA_TFUNCTION:
                    return typeof(Delegate).IsAssignableFrom(t) || t == typeof(LuaFunction) ? 2 : 0;
                case LuaTypes.LUA_TTABLE:
                    if (t == typeof(Type)) return GetObject(L, idx, t) != null ? 2 : 0;
                    return FromTableType(t) ? (t == typeof(LuaTable) ? 2 : 1) : 0;
                case LuaTypes.LUA_TUSERDATA:
                    object o;
                    if (!TryGetUd(L, idx, out o)) return 0;
                    if (o == null) return t.IsValueType ? 0 : 1;
                    return o.GetType() == t ? 3 : t.IsInstanceOfType(o) ? 2 : 0;
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return t == typeof(IntPtr) ? 3 : 0;
            }
            return 0;
        }

        /// <summary>The Lua value as a C# value of type t; nil gives null or the default of a value type,
        /// a value that does not fit gives null.</summary>
        public object GetObject(IntPtr L, int idx, Type t)
        {
            if (t.IsByRef) t = t.GetElementType();
            LuaTypes lt = LuaAPI.lua_type(L, idx);
            Type nt = Nullable.GetUnderlyingType(t);
            if (lt == LuaTypes.LUA_TNIL || lt == LuaTypes.LUA_TNONE)
                return t.IsValueType && nt == null ? Activator.CreateInstance(t) : null;
            if (nt != null) t = nt;
            if (t == typeof(object)) return ToAny(L, idx, lt);
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    if (t.IsEnum) return Enum.ToObject(t, LuaAPI.xlua_tolong(L, idx));
                    return FromNumber(L, idx, t);
                case LuaTypes.LUA_TSTRING:
                    if (t == typeof(string)) return LuaAPI.lua_tostring(L, idx);
                    if (t == typeof(byte[])) return LuaAPI.lua_tobytes(L, idx);
                    if (t.IsEnum) return Enum.Parse(t, LuaAPI.lua_tostring(L, idx));
                    if (t == typeof(char)) { string s = LuaAPI.lua_tostring(L, idx); return s.Length > 0 ? s[0] : '\0'; }
                    return FromNumber(L, idx, t);
                case LuaTypes.LUA_TBOOLEAN:
                    return t == typeof(bool) ? (object)LuaAPI.lua_toboolean(L, idx) : null;
                case LuaTypes.LUA_TFUNCTION:
                    if (typeof(Delegate).IsAssignableFrom(t)) return DelegateOf(L, idx, t);
                    return t.IsAssignableFrom(typeof(LuaFunction)) ? new LuaFunction(RefAt(L, idx), luaEnv) : null;
                case LuaTypes.LUA_TTABLE:
                    return FromTable(L, LuaAPI.lua_absindex(L, idx), t);
                case LuaTypes.LUA_TUSERDATA:
                    object o;
                    return TryGetUd(L, idx, out o) && o != null && t.IsInstanceOfType(o) ? o : null;
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return t == typeof(IntPtr) ? (object)LuaAPI.lua_touserdata(L, idx) : null;
            }
            return null;
        }

        static object FromNumber(IntPtr L, int idx, Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Double: return LuaAPI.lua_tonumber(L, idx);
                case TypeCode.Single: return (float)LuaAPI.lua_tonumber(L, idx);
                case TypeCode.Decimal: return (decimal)LuaAPI.lua_tonumber(L, idx);
                case TypeCode.Int32: return (int)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.Int64: return LuaAPI.xlua_tolong(L, idx);
                case TypeCode.UInt32: return (uint)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.UInt64: return (ulong)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.Int16: return (short)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.UInt16: return (ushort)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.Byte: return (byte)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.SByte: return (sbyte)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.Char: return (char)LuaAPI.xlua_tolong(L, idx);
                case TypeCode.String: return LuaAPI.lua_tostring(L, idx);
            }
            return null;
        }

        /// <summary>A value of static type object: integers as int (long when they do not fit), other numbers as double.</summary>
        object ToAny(IntPtr L, int idx, LuaTypes lt)
        {
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    if (LuaAPI.lua_isinteger(L, idx) != 0)
                    {
                        long v = LuaAPI.lua_tointegerx(L, idx, out _);
                        return v >= int.MinValue && v <= int.MaxValue ? (object)(int)v : v;
                    }
                    return LuaAPI.lua_tonumber(L, idx);
                case LuaTypes.LUA_TSTRING: return LuaAPI.lua_tostring(L, idx);
                case LuaTypes.LUA_TBOOLEAN: return LuaAPI.lua_toboolean(L, idx);
                case LuaTypes.LUA_TTABLE: return new LuaTable(RefAt(L, idx), luaEnv);
                case LuaTypes.LUA_TFUNCTION: return new LuaFunction(RefAt(L, idx), luaEnv);
                case LuaTypes.LUA_TUSERDATA: object o; return TryGetUd(L, idx, out o) ? o : null;
                case LuaTypes.LUA_TLIGHTUSERDATA: return LuaAPI.lua_touserdata(L, idx);
            }
            return null;
        }

        /// <summary>A table as LuaTable, Type (a class table), array, List, Dictionary, or an object whose
        /// public fields and properties are filled from the fields of the same name.</summary>
        object FromTable(IntPtr L, int idx, Type t)
        {
            if (t == typeof(LuaTable) || t == typeof(LuaBase)) return new LuaTable(RefAt(L, idx), luaEnv);
            if (t == typeof(Type))
            {
                LuaAPI.lua_pushstring(L, "UnderlyingSystemType");
                LuaAPI.lua_rawget(L, idx);
                object ty = GetObject(L, -1, t);
                LuaAPI.lua_pop(L, 1);
                return ty;
            }
            if (!FromTableType(t)) return null;
            Type g = t.IsGenericType ? t.GetGenericTypeDefinition() : null;
            if (t.IsArray || g == typeof(List<>) || g == typeof(IList<>))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                int n = (int)LuaAPI.lua_rawlen(L, idx);
                IList list = t.IsArray ? Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                for (int i = 0; i < n; i++)
                {
                    LuaAPI.lua_rawgeti(L, idx, i + 1);
                    object v = GetObject(L, -1, et);
                    LuaAPI.lua_pop(L, 1);
                    if (t.IsArray) list[i] = v; else list.Add(v);
                }
                return list;
            }
            if (g == typeof(Dictionary<,>) || g == typeof(IDictionary<,>))
            {
                Type[] a = t.GetGenericArguments();
                IDictionary dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(a));
                LuaAPI.lua_pushnil(L);
                while (LuaAPI.lua_next(L, idx) != 0)
                {
                    LuaAPI.lua_pushvalue(L, -2);
                    object k = GetObject(L, -1, a[0]);
                    object v = GetObject(L, -2, a[1]);
                    LuaAPI.lua_pop(L, 2);
                    if (k != null) dict[k] = v;
                }
                return dict;
            }
            object obj = Activator.CreateInstance(t);
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.IsInitOnly && PGetField(L, idx, f.Name)) f.SetValue(obj, GetObject(L, -1, f.FieldType));
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.GetSetMethod() != null && p.GetIndexParameters().Length == 0 && t.GetField(p.Name) == null && PGetField(L, idx, p.Name))
                    p.SetValue(obj, GetObject(L, -1, p.PropertyType));
            return obj;
        }

        /// <summary>t[name] through metamethods under pcall; true when it is not nil (value left on top), else pops it.</summary>
        bool PGetField(IntPtr L, int idx, string name)
        {
            LuaAPI.lua_rawgeti(L, REG, refGet);
            LuaAPI.lua_pushvalue(L, idx);
            LuaAPI.lua_pushstring(L, name);
            if (LuaAPI.lua_pcall(L, 2, 1, 0) == 0 && !LuaAPI.lua_isnil(L, -1)) return true;
            LuaAPI.lua_pop(L, 1);
            return false;
        }

        /// <summary>One bridge per Lua function (kept through a function -> ref table), one delegate per
        /// (function, delegate type), so the same function gives an equal delegate.</summary>
        Delegate DelegateOf(IntPtr L, int idx, Type t)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_rawgeti(L, REG, refFn2Ref);
            LuaAPI.lua_pushvalue(L, idx);
            LuaAPI.lua_rawget(L, -2);
            int r = LuaAPI.lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? (int)LuaAPI.lua_tointegerx(L, -1, out _) : -1;
            LuaAPI.lua_pop(L, 2);
            WeakReference<DelegateBridge> w;
            DelegateBridge b = null;
            if (r == -1 || !bridges.TryGetValue(r, out w) || !w.TryGetTarget(out b))
            {
                r = RefAt(L, idx);
                LuaAPI.lua_rawgeti(L, REG, refFn2Ref);
                LuaAPI.lua_pushvalue(L, idx);
                LuaAPI.lua_pushinteger(L, r);
                LuaAPI.lua_rawset(L, -3);
                LuaAPI.lua_pop(L, 1);
                b = new DelegateBridge(r, luaEnv);
                bridges[r] = new WeakReference<DelegateBridge>(b);
            }
            return b.GetDelegate(t);
        }

        /// <summary>Calls registry[funcRef] under pcall with a traceback; the results are converted to retTypes
        /// (null: all of them, as object). A Lua error becomes a LuaException.</summary>
        internal object[] CallFunction(int funcRef, object[] args, Type[] retTypes)
        {
            IntPtr L = luaEnv.rawL;
            if (L == IntPtr.Zero) throw new InvalidOperationException("the LuaEnv is disposed");
            ReleaseRefs(L);
            int top = LuaAPI.lua_gettop(L);
            try
            {
                LuaAPI.lua_checkstack(L, args.Length + 4);
                LuaAPI.lua_rawgeti(L, REG, refTraceback);
                LuaAPI.lua_rawgeti(L, REG, funcRef);
                foreach (object a in args) PushAny(L, a);
                if (LuaAPI.lua_pcall(L, args.Length, LuaAPI.LUA_MULTRET, top + 1) != 0)
                    throw new LuaException(LuaAPI.lua_tostring(L, -1));
                int n = LuaAPI.lua_gettop(L) - top - 1;
                object[] rets = new object[retTypes == null ? n : retTypes.Length];
                for (int i = 0; i < rets.Length; i++)
                {
                    Type rt = retTypes == null ? typeof(object) : retTypes[i];
                    rets[i] = i < n ? GetObject(L, top + 2 + i, rt) : (rt.IsValueType ? Activator.CreateInstance(rt) : null);
                }
                return rets;
            }
            finally
            {
                LuaAPI.lua_settop(L, top);
            }
        }
    }
}
