// Replacement for the xLua runtime written from its callers: Utils, the registration helpers that the generated wraps call, and the class tables under CS.
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public static class Utils
    {
        // Stack slots while an object type registers: metatable, methods, getters, setters.
        public const int OBJ_META_IDX = -4, METHOD_IDX = -3, GETTER_IDX = -2, SETTER_IDX = -1;
        // Stack slots while a class registers: class table, class metatable, static getters, static setters.
        public const int CLS_IDX = -4, CLS_GETTER_IDX = -2, CLS_SETTER_IDX = -1, CLS_GLOBAL_IDX = -4;

        public static void BeginObjectRegister(Type type, IntPtr L, ObjectTranslator translator, int meta_count, int method_count,
            int getter_count, int setter_count, int type_id = -1)
        {
            translator.PushMeta(L, translator.Info(type));
            LuaAPI.lua_createtable(L, 0, method_count);
            LuaAPI.lua_createtable(L, 0, getter_count);
            LuaAPI.lua_createtable(L, 0, setter_count);
        }

        /// <summary>Sets __index/__newindex: methods, then getters/setters, then the base type's (loaded lazily).</summary>
        public static void EndObjectRegister(Type type, IntPtr L, ObjectTranslator translator, LuaCSFunction csIndexer,
            LuaCSFunction csNewIndexer, Type base_type, LuaCSFunction arrayIndexer, LuaCSFunction arrayNewIndexer)
        {
            // The csIndexer, csNewIndexer, arrayIndexer and arrayNewIndexer arguments are ignored
            // in this stub. xLua instead passes them into the __index and __newindex functions it
            // builds for the type.
            translator.EndObjectRegister(type, L, base_type);
        }

        public static void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int class_field_count,
            int static_getter_count, int static_setter_count)
        {
            ObjectTranslatorPool.Instance.Find(L).BeginClassRegister(type, L, creator, class_field_count);
        }

        public static void EndClassRegister(Type type, IntPtr L, ObjectTranslator translator)
        {
            translator.EndClassRegister(type, L);
        }

        public static void RegisterFunc(IntPtr L, int idx, string name, LuaCSFunction func)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            ObjectTranslatorPool.Instance.Find(L).PushCSFunction(L, func);
            LuaAPI.lua_rawset(L, idx);
        }

        public static void RegisterObject(IntPtr L, ObjectTranslator translator, int idx, string name, object obj)
        {
            idx = LuaAPI.lua_absindex(L, idx);
            LuaAPI.lua_pushstring(L, name);
            translator.PushAny(L, obj);
            LuaAPI.lua_rawset(L, idx);
        }

        /// <summary>Pushes the class table of the type (CS.Namespace.Type), loading the type if needed.</summary>
        public static void LoadCSTable(IntPtr L, Type type)
        {
            ObjectTranslatorPool.Instance.Find(L).PushClassTable(L, type);
        }

        /// <summary>Registers the type by reflection (for registered types whose wrap was not generated).</summary>
        public static void ReflectionWrap(IntPtr L, Type type)
        {
            ObjectTranslatorPool.Instance.Find(L).ReflectionWrap(L, type);
        }
    }

    public partial class ObjectTranslator
    {
        void PushKey(IntPtr L, Type t)
        {
            if (t == null) LuaAPI.lua_pushnil(L); else LuaAPI.lua_pushinteger(L, Info(t).key);
        }

        /// <summary>Leaves the function on top in meta[name] and in registry[tableRef][key]; pops it.</summary>
        void SetIndexFunc(IntPtr L, int meta, string name, int tableRef, int key)
        {
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_rawset(L, meta);
            LuaAPI.lua_rawgeti(L, REG, tableRef);
            LuaAPI.lua_pushvalue(L, -2);
            LuaAPI.lua_rawseti(L, -2, key);
            LuaAPI.lua_pop(L, 2);
        }

        internal void EndObjectRegister(Type type, IntPtr L, Type baseType)
        {
            TypeInfo ti = Info(type);
            int top = LuaAPI.lua_gettop(L), meta = top - 3, methods = top - 2, getters = top - 1, setters = top;
            ti.methodsRef = RefAt(L, methods);
            ti.gettersRef = RefAt(L, getters);
            ti.settersRef = RefAt(L, setters);
            Type bt = ti.reflect ? null : (type.BaseType ?? baseType);
            LuaAPI.lua_rawgeti(L, REG, refGenObjIdx);
            LuaAPI.lua_pushvalue(L, methods);
            LuaAPI.lua_pushvalue(L, getters);
            LuaAPI.lua_pushinteger(L, ti.key);
            LuaAPI.lua_pushboolean(L, ti.reflect);
            PushKey(L, bt);
            PCall(L, 5, 1);
            SetIndexFunc(L, meta, "__index", refIndexFuncs, ti.key);
            LuaAPI.lua_rawgeti(L, REG, refGenObjNewIdx);
            LuaAPI.lua_pushvalue(L, setters);
            LuaAPI.lua_pushinteger(L, ti.key);
            LuaAPI.lua_pushboolean(L, ti.reflect);
            PushKey(L, bt);
            PCall(L, 4, 1);
            SetIndexFunc(L, meta, "__newindex", refNewIndexFuncs, ti.key);
            LuaAPI.lua_settop(L, top - 4);
        }

        internal void BeginClassRegister(Type type, IntPtr L, LuaCSFunction creator, int fieldCount)
        {
            LuaAPI.lua_createtable(L, 0, fieldCount);
            LuaAPI.lua_pushstring(L, "UnderlyingSystemType");
            PushAny(L, type);
            LuaAPI.lua_rawset(L, -3);
            SetCSTable(L, Info(type), LuaAPI.lua_gettop(L));
            LuaAPI.lua_createtable(L, 0, 3);
            if (creator != null)
            {
                LuaAPI.lua_pushstring(L, "__call");
                PushCSFunction(L, creator);
                LuaAPI.lua_rawset(L, -3);
            }
            LuaAPI.lua_newtable(L);
            LuaAPI.lua_newtable(L);
        }

        internal void EndClassRegister(Type type, IntPtr L)
        {
            TypeInfo ti = Info(type);
            int top = LuaAPI.lua_gettop(L), cls = top - 3, meta = top - 2, getters = top - 1, setters = top;
            ti.clsGettersRef = RefAt(L, getters);
            ti.clsSettersRef = RefAt(L, setters);
            Type bt = ti.reflect ? null : type.BaseType;
            LuaAPI.lua_pushstring(L, "__index");
            LuaAPI.lua_rawgeti(L, REG, refGenClsIdx);
            LuaAPI.lua_pushvalue(L, getters);
            LuaAPI.lua_pushinteger(L, ti.key);
            PushKey(L, bt);
            PCall(L, 3, 1);
            LuaAPI.lua_rawset(L, meta);
            LuaAPI.lua_pushstring(L, "__newindex");
            LuaAPI.lua_rawgeti(L, REG, refGenClsNewIdx);
            LuaAPI.lua_pushvalue(L, setters);
            LuaAPI.lua_pushinteger(L, ti.key);
            PushKey(L, bt);
            PCall(L, 3, 1);
            LuaAPI.lua_rawset(L, meta);
            LuaAPI.lua_pushvalue(L, meta);
            LuaAPI.lua_setmetatable(L, cls);
            LuaAPI.lua_settop(L, top - 4);
        }

        /// <summary>Records the class table of the type and puts it at CS.Namespace.Type (a nested type goes
        /// into its declaring type's class table; generic and compiler-made types get no path).</summary>
        void SetCSTable(IntPtr L, TypeInfo ti, int cls)
        {
            ti.clsRef = RefAt(L, cls);
            LuaAPI.lua_rawgeti(L, REG, refClsTables);
            LuaAPI.lua_pushvalue(L, cls);
            LuaAPI.lua_rawseti(L, -2, ti.key);
            LuaAPI.lua_pop(L, 1);
            Type t = ti.type;
            if (t.IsGenericType || t.IsArray || t.Name.IndexOfAny(new[] { '<', '>', '`', '[' }) >= 0) return;
            if (t.IsNested)
            {
                if (t.DeclaringType.IsGenericType) return;
                LoadType(L, t.DeclaringType);
                TypeInfo oi = Info(t.DeclaringType);
                if (oi.clsRef == -1) return;
                LuaAPI.lua_rawgeti(L, REG, oi.clsRef);
            }
            else
            {
                LuaAPI.lua_rawgeti(L, REG, refCS);
                string fqn = null;
                if (t.Namespace != null)
                    foreach (string part in t.Namespace.Split('.'))
                    {
                        fqn = fqn == null ? part : fqn + "." + part;
                        LuaAPI.lua_pushstring(L, part);
                        if (LuaAPI.lua_rawget(L, -2) != (int)LuaTypes.LUA_TTABLE)
                        {
                            LuaAPI.lua_pop(L, 1);
                            LuaAPI.lua_createtable(L, 0, 4);
                            LuaAPI.lua_pushstring(L, ".fqn");
                            LuaAPI.lua_pushstring(L, fqn);
                            LuaAPI.lua_rawset(L, -3);
                            LuaAPI.lua_rawgeti(L, REG, refCsMeta);
                            LuaAPI.lua_setmetatable(L, -2);
                            LuaAPI.lua_pushstring(L, part);
                            LuaAPI.lua_pushvalue(L, -2);
                            LuaAPI.lua_rawset(L, -4);
                        }
                        LuaAPI.lua_remove(L, -2);
                    }
            }
            LuaAPI.lua_pushstring(L, t.Name);
            LuaAPI.lua_pushvalue(L, cls);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pop(L, 1);
        }

        internal void PushClassTable(IntPtr L, Type t)
        {
            LoadType(L, t);
            TypeInfo ti = Info(t);
            if (ti.clsRef == -1) LuaAPI.lua_pushnil(L);
            else LuaAPI.lua_rawgeti(L, REG, ti.clsRef);
        }
    }
}
