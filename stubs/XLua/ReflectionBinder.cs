// Replacement for the xLua runtime written from its callers: the reflection binder for types without a generated wrap (members looked up lazily, overloads chosen by argument types).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public partial class ObjectTranslator
    {
        const BindingFlags InstanceFlags = BindingFlags.Public | BindingFlags.Instance;
        const BindingFlags StaticFlags = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;

        static readonly string[][] s_operators =
        {
            new[] { "op_Addition", "__add" }, new[] { "op_Subtraction", "__sub" }, new[] { "op_Multiply", "__mul" },
            new[] { "op_Division", "__div" }, new[] { "op_Modulus", "__mod" }, new[] { "op_UnaryNegation", "__unm" },
            new[] { "op_Equality", "__eq" }, new[] { "op_LessThan", "__lt" }, new[] { "op_LessThanOrEqual", "__le" },
        };

        /// <summary>A set of overloads callable from Lua. Arguments start at Lua index 'start' (2 when self
        /// or the class table is at 1); extension methods take self as their first argument. Out and ref
        /// parameters come back as extra results after the return value.</summary>
        sealed class MethodCaller
        {
            readonly ObjectTranslator tr;
            readonly string name;
            readonly List<MethodBase> ms;
            readonly List<bool> ext;
            readonly List<ParameterInfo[]> ps = new List<ParameterInfo[]>();
            readonly int start;
            internal bool falseOnMismatch;

            public MethodCaller(ObjectTranslator tr, string name, List<MethodBase> ms, List<bool> ext, int start)
            {
                this.tr = tr; this.name = name; this.ms = ms; this.ext = ext; this.start = start;
                foreach (MethodBase m in ms) ps.Add(m.GetParameters());
            }

            bool IsParams(ParameterInfo[] p, int k)
            {
                return k == p.Length - 1 && p[k].ParameterType.IsArray && p[k].IsDefined(typeof(ParamArrayAttribute), false);
            }

            int Match(IntPtr L, int i, int top, object self)
            {
                MethodBase m = ms[i];
                if (!m.IsStatic && !(m is ConstructorInfo) && (self == null || !m.DeclaringType.IsInstanceOfType(self))) return 0;
                ParameterInfo[] p = ps[i];
                int j = ext[i] ? 1 : start, score = 1;
                for (int k = 0; k < p.Length; k++)
                {
                    Type pt = p[k].ParameterType;
                    if (pt.IsByRef) { if (p[k].IsOut) continue; pt = pt.GetElementType(); }
                    if (IsParams(p, k))
                    {
                        if (j == top && tr.CheckScore(L, j, pt) > 0) { j++; score++; continue; }
                        for (; j <= top; j++) if (tr.CheckScore(L, j, pt.GetElementType()) == 0) return 0;
                        continue;
                    }
                    if (j > top) { if (p[k].IsOptional) continue; return 0; }
                    int s = tr.CheckScore(L, j++, pt);
                    if (s == 0) return 0;
                    score += s;
                }
                return j > top ? score : 0;
            }

            public int Call(IntPtr L)
            {
                int top = LuaAPI.lua_gettop(L), best = -1, bestScore = 0;
                object self = tr.FastGetCSObj(L, 1);
                // This stub scores every overload and calls the one with the highest total. A tie
                // keeps the earlier overload, because the test is a strict greater-than. xLua's
                // reflection wrap differs: it tries overloads in order and calls the first one
                // whose argument check passes, without comparing scores.
                for (int i = 0; i < ms.Count; i++)
                {
                    int s = Match(L, i, top, self);
                    if (s > bestScore) { best = i; bestScore = s; }
                }
                if (best < 0)
                {
                    if (!falseOnMismatch) return LuaAPI.luaL_error(L, "invalid arguments to " + name);
                    LuaAPI.lua_pushboolean(L, false);
                    return 1;
                }
                return Invoke(L, best, top, self);
            }

            int Invoke(IntPtr L, int i, int top, object self)
            {
                MethodBase m = ms[i];
                ParameterInfo[] p = ps[i];
                object[] args = new object[p.Length];
                int j = ext[i] ? 1 : start;
                for (int k = 0; k < p.Length; k++)
                {
                    Type pt = p[k].ParameterType;
                    bool byRef = pt.IsByRef;
                    if (byRef) pt = pt.GetElementType();
                    if (byRef && p[k].IsOut) { args[k] = pt.IsValueType ? Activator.CreateInstance(pt) : null; continue; }
                    if (IsParams(p, k) && !(j == top && tr.CheckScore(L, j, pt) > 0))
                    {
                        Array a = Array.CreateInstance(pt.GetElementType(), Math.Max(0, top - j + 1));
                        for (int n = 0; j <= top; j++, n++) a.SetValue(tr.GetObject(L, j, pt.GetElementType()), n);
                        args[k] = a;
                        continue;
                    }
                    args[k] = j > top ? DefaultOf(p[k], pt) : tr.GetObject(L, j++, pt);
                }
                ConstructorInfo ci = m as ConstructorInfo;
                object ret = ci != null ? ci.Invoke(BindingFlags.DoNotWrapExceptions, null, args, null)
                    : m.Invoke(m.IsStatic ? null : self, BindingFlags.DoNotWrapExceptions, null, args, null);
                LuaAPI.lua_checkstack(L, p.Length + 4);
                int nret = 0;
                MethodInfo mi = m as MethodInfo;
                if (mi == null || mi.ReturnType != typeof(void)) { tr.PushAny(L, ret); nret++; }
                for (int k = 0; k < p.Length; k++)
                    if (p[k].ParameterType.IsByRef) { tr.PushAny(L, args[k]); nret++; }
                return nret;
            }

            static object DefaultOf(ParameterInfo p, Type pt)
            {
                object d = p.HasDefaultValue ? p.DefaultValue : null;
                if (d == null || d is DBNull || d == Missing.Value) return pt.IsValueType ? Activator.CreateInstance(pt) : null;
                return pt.IsEnum && d.GetType() != pt ? Enum.ToObject(pt, d) : d;
            }
        }

        static Dictionary<string, List<MethodInfo>> s_extensions;

        /// <summary>Extension methods of the classes marked [ReflectionUse] or [LuaCallCSharp], by name.</summary>
        static List<MethodInfo> Extensions(string name)
        {
            lock (s_operators)
            {
                if (s_extensions == null)
                {
                    s_extensions = new Dictionary<string, List<MethodInfo>>();
                    foreach (Type t in typeof(ReflectionUseAttribute).Assembly.GetTypes())
                    {
                        if (!t.IsDefined(typeof(ReflectionUseAttribute), false) && !t.IsDefined(typeof(LuaCallCSharpAttribute), false)) continue;
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                        {
                            if (!m.IsDefined(typeof(ExtensionAttribute), false) || m.IsGenericMethodDefinition) continue;
                            List<MethodInfo> l;
                            if (!s_extensions.TryGetValue(m.Name, out l)) s_extensions[m.Name] = l = new List<MethodInfo>();
                            l.Add(m);
                        }
                    }
                }
                List<MethodInfo> r;
                return s_extensions.TryGetValue(name, out r) ? r : null;
            }
        }

        MethodCaller Methods(Type t, string name, bool isStatic)
        {
            var ms = new List<MethodBase>();
            var ext = new List<bool>();
            foreach (MemberInfo mi in t.GetMember(name, MemberTypes.Method, isStatic ? StaticFlags : InstanceFlags))
            {
                MethodInfo m = (MethodInfo)mi;
                if (m.IsGenericMethodDefinition) continue;
                ms.Add(m);
                ext.Add(false);
            }
            List<MethodInfo> extensions = isStatic ? null : Extensions(name);
            if (extensions != null)
                foreach (MethodInfo m in extensions)
                    if (m.GetParameters()[0].ParameterType.IsAssignableFrom(t)) { ms.Add(m); ext.Add(true); }
            return ms.Count == 0 ? null : new MethodCaller(this, t.Name + "." + name, ms, ext, isStatic ? 1 : 2);
        }

        static MemberInfo ValueMember(Type t, string name, BindingFlags flags)
        {
            FieldInfo f = t.GetField(name, flags);
            if (f != null) return f;
            foreach (PropertyInfo p in t.GetProperties(flags))
                if (p.Name == name && p.GetIndexParameters().Length == 0) return p;
            return null;
        }

        static object GetValue(MemberInfo m, object o)
        {
            FieldInfo f = m as FieldInfo;
            return f != null ? f.GetValue(o) : ((PropertyInfo)m).GetValue(o);
        }

        static bool CanSet(MemberInfo m)
        {
            FieldInfo f = m as FieldInfo;
            return f != null ? !f.IsInitOnly && !f.IsLiteral : ((PropertyInfo)m).GetSetMethod() != null;
        }

        void SetValue(MemberInfo m, object o, IntPtr L, int idx)
        {
            FieldInfo f = m as FieldInfo;
            if (f != null) f.SetValue(o, GetObject(L, idx, f.FieldType));
            else ((PropertyInfo)m).SetValue(o, GetObject(L, idx, ((PropertyInfo)m).PropertyType));
        }

        /// <summary>Stores the function (pushed from f) as tbl[name] and leaves it on the stack.</summary>
        void CacheFunction(IntPtr L, int tableRef, string name, LuaCSFunction f)
        {
            PushCSFunction(L, f);
            LuaAPI.lua_rawgeti(L, REG, tableRef);
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.lua_pushvalue(L, -3);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pop(L, 1);
        }

        static int Found(IntPtr L, int n)
        {
            LuaAPI.lua_pushboolean(L, true);
            LuaAPI.lua_rotate(L, -1 - n, 1);
            return n + 1;
        }

        static int NotFound(IntPtr L)
        {
            LuaAPI.lua_pushboolean(L, false);
            return 1;
        }

        /// <summary>The public instance methods named name with n parameters, in GetMethods order.</summary>
        static MethodInfo[] Indexers(Type t, string name, int n)
        {
            var r = new List<MethodInfo>();
            foreach (MethodInfo m in t.GetMethods(InstanceFlags))
                if (m.Name == name && m.GetParameters().Length == n) r.Add(m);
            return r.ToArray();
        }

        /// <summary>(typeKey, obj, key) -> found, value: an instance method, field, property, array element or indexer.</summary>
        static int ObjFallback(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            TypeInfo ti = tr.infos[(int)LuaAPI.lua_tointegerx(L, 1, out _)];
            Type t = ti.type;
            object obj = tr.FastGetCSObj(L, 2);
            if (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 3);
                MethodCaller mc = tr.Methods(t, name, false);
                if (mc != null) { tr.CacheFunction(L, ti.methodsRef, name, mc.Call); return Found(L, 1); }
                MemberInfo m = ValueMember(t, name, InstanceFlags);
                if (m != null)
                {
                    tr.CacheFunction(L, ti.gettersRef, name, L2 => { tr.PushAny(L2, GetValue(m, tr.FastGetCSObj(L2, 1))); return 1; });
                    LuaAPI.lua_pop(L, 1);
                    tr.PushAny(L, GetValue(m, obj));
                    return Found(L, 1);
                }
            }
            Array arr = obj as Array;
            if (arr != null && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
            {
                tr.PushAny(L, arr.GetValue(LuaAPI.xlua_tointeger(L, 3)));
                return Found(L, 1);
            }
            foreach (MethodInfo gm in ti.getItems ?? (ti.getItems = Indexers(t, "get_Item", 1)))
            {
                Type kt = gm.GetParameters()[0].ParameterType;
                if (tr.CheckScore(L, 3, kt) == 0) continue;
                object r = gm.Invoke(obj, BindingFlags.DoNotWrapExceptions, null, new[] { tr.GetObject(L, 3, kt) }, null);
                tr.PushAny(L, r);
                return Found(L, 1);
            }
            return NotFound(L);
        }

        /// <summary>(typeKey, obj, key, value) -> found: sets a field, property, array element or indexer.</summary>
        static int ObjSetFallback(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            TypeInfo ti = tr.infos[(int)LuaAPI.lua_tointegerx(L, 1, out _)];
            Type t = ti.type;
            object obj = tr.FastGetCSObj(L, 2);
            if (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)
            {
                string name = LuaAPI.lua_tostring(L, 3);
                MemberInfo m = ValueMember(t, name, InstanceFlags);
                if (m != null && CanSet(m))
                {
                    tr.CacheFunction(L, ti.settersRef, name, L2 => { tr.SetValue(m, tr.FastGetCSObj(L2, 1), L2, 2); return 0; });
                    LuaAPI.lua_pop(L, 1);
                    tr.SetValue(m, obj, L, 4);
                    LuaAPI.lua_pushboolean(L, true);
                    return 1;
                }
            }
            Array arr = obj as Array;
            if (arr != null && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
            {
                arr.SetValue(tr.GetObject(L, 4, t.GetElementType()), LuaAPI.xlua_tointeger(L, 3));
                LuaAPI.lua_pushboolean(L, true);
                return 1;
            }
            foreach (MethodInfo sm in ti.setItems ?? (ti.setItems = Indexers(t, "set_Item", 2)))
            {
                ParameterInfo[] p = sm.GetParameters();
                if (tr.CheckScore(L, 3, p[0].ParameterType) == 0) continue;
                sm.Invoke(obj, BindingFlags.DoNotWrapExceptions, null, new[] { tr.GetObject(L, 3, p[0].ParameterType), tr.GetObject(L, 4, p[1].ParameterType) }, null);
                LuaAPI.lua_pushboolean(L, true);
                return 1;
            }
            return NotFound(L);
        }

        /// <summary>(typeKey, key) -> found, value: a nested type, and for reflected types a static method, field or property.</summary>
        static int ClsFallback(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            TypeInfo ti = tr.infos[(int)LuaAPI.lua_tointegerx(L, 1, out _)];
            Type t = ti.type;
            if (LuaAPI.lua_type(L, 2) != LuaTypes.LUA_TSTRING) return NotFound(L);
            string name = LuaAPI.lua_tostring(L, 2);
            Type nested = t.GetNestedType(name, BindingFlags.Public);
            if (nested != null)
            {
                tr.PushClassTable(L, nested);
                return Found(L, 1);
            }
            if (!ti.reflect) return NotFound(L);
            MethodCaller mc = tr.Methods(t, name, true);
            if (mc != null) { tr.CacheFunction(L, ti.clsRef, name, mc.Call); return Found(L, 1); }
            MemberInfo m = ValueMember(t, name, StaticFlags);
            if (m == null) return NotFound(L);
            tr.CacheFunction(L, ti.clsGettersRef, name, L2 => { tr.PushAny(L2, GetValue(m, null)); return 1; });
            LuaAPI.lua_pop(L, 1);
            tr.PushAny(L, GetValue(m, null));
            return Found(L, 1);
        }

        /// <summary>(typeKey, key, value) -> found: sets a static field or property of a reflected type.</summary>
        static int ClsSetFallback(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            TypeInfo ti = tr.infos[(int)LuaAPI.lua_tointegerx(L, 1, out _)];
            MemberInfo m = ti.reflect && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING ? ValueMember(ti.type, LuaAPI.lua_tostring(L, 2), StaticFlags) : null;
            if (m == null || !CanSet(m)) return NotFound(L);
            tr.CacheFunction(L, ti.clsSettersRef, LuaAPI.lua_tostring(L, 2), L2 => { tr.SetValue(m, null, L2, 1); return 0; });
            LuaAPI.lua_pop(L, 1);
            tr.SetValue(m, null, L, 3);
            LuaAPI.lua_pushboolean(L, true);
            return 1;
        }

        static int LenMeta(IntPtr L)
        {
            object o = ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
            LuaAPI.lua_pushinteger(L, o is Array ? ((Array)o).Length : o is ICollection ? ((ICollection)o).Count : 0);
            return 1;
        }

        /// <summary>Registers a type without a wrap: operators, __call for delegates, __len, the constructor,
        /// enum values and __CastFrom; all other members are found on first use.</summary>
        internal void ReflectionWrap(IntPtr L, Type t)
        {
            TypeInfo ti = Info(t);
            ti.reflect = true;
            Utils.BeginObjectRegister(t, L, this, 0, 0, 0, 0);
            if (typeof(Delegate).IsAssignableFrom(t) && t.GetMethod("Invoke") != null)
                Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__call",
                    new MethodCaller(this, t.Name, new List<MethodBase> { t.GetMethod("Invoke") }, new List<bool> { false }, 2).Call);
            MethodInfo[] statics = t.GetMethods(StaticFlags);
            foreach (string[] op in s_operators)
            {
                var ms = new List<MethodBase>();
                var ext = new List<bool>();
                foreach (MethodInfo m in statics)
                    if (m.Name == op[0]) { ms.Add(m); ext.Add(false); }
                if (ms.Count == 0) continue;
                MethodCaller mc = new MethodCaller(this, t.Name + "." + op[0], ms, ext, 1) { falseOnMismatch = op[1] == "__eq" };
                LuaCSFunction f = mc.Call;
                if (op[1] == "__unm") f = L2 => { LuaAPI.lua_settop(L2, 1); return mc.Call(L2); };
                Utils.RegisterFunc(L, Utils.OBJ_META_IDX, op[1], f);
            }
            if (t.IsArray || typeof(ICollection).IsAssignableFrom(t)) Utils.RegisterFunc(L, Utils.OBJ_META_IDX, "__len", LenMeta);
            EndObjectRegister(t, L, null);

            LuaCSFunction creator = null;
            if (!t.IsAbstract && !t.IsInterface && !t.IsEnum && !typeof(Delegate).IsAssignableFrom(t))
            {
                var ctors = new List<MethodBase>(t.GetConstructors());
                MethodCaller mc = new MethodCaller(this, t.Name + " constructor", ctors, ctors.ConvertAll(c => false), 2);
                if (t.IsValueType)
                    creator = L2 => { if (LuaAPI.lua_gettop(L2) == 1) { PushAny(L2, Activator.CreateInstance(t)); return 1; } return mc.Call(L2); };
                else if (ctors.Count > 0) creator = mc.Call;
            }
            BeginClassRegister(t, L, creator, 0);
            if (t.IsEnum)
            {
                foreach (string name in Enum.GetNames(t)) Utils.RegisterObject(L, this, Utils.CLS_IDX, name, Enum.Parse(t, name));
                Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", L2 => { PushAny(L2, GetObject(L2, 1, t)); return 1; });
            }
            EndClassRegister(t, L);
        }
    }
}
