// Replacement for the xLua runtime written from its callers: the core of ObjectTranslator (the C function trampoline, object references, type ids and metatables, pushing C# values).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua
{
    public delegate void GetFunc<T>(IntPtr L, int idx, out T val);

    public unsafe partial class ObjectTranslator
    {
        /// <summary>Explicit, so the static field initializers (the initer hooks) run before the first translator exists.</summary>
        static ObjectTranslator() { }

        const int REG = LuaIndexes.LUA_REGISTRYINDEX;
        internal readonly LuaEnv luaEnv;
        public readonly ObjectCasters objectCasters;

        // Registry refs of the bootstrap's helpers and tables.
        internal int refWrap, refWrapCache, refGenObjIdx, refGenObjNewIdx, refGenClsIdx, refGenClsNewIdx, refIndexFuncs,
            refNewIndexFuncs, refClsTables, refCsMeta, refCS, refGet, refSet, refTraceback, refFn2Ref, refCache, refGc, refToString;

        /// <summary>
        /// L is not used and nothing is built on the Lua state here, so every registry ref field
        /// stays 0 until Bootstrap runs; in xLua the constructor itself sets up its metatables and
        /// object cache on L.
        /// </summary>
        public ObjectTranslator(LuaEnv env, IntPtr L)
        {
            luaEnv = env;
            objectCasters = new ObjectCasters(this);
        }

        #region C functions: every one is reached through Dispatch, and Lua raises the errors it reports
        static readonly List<LuaCSFunction> s_funcs = new List<LuaCSFunction>();
        static readonly Dictionary<LuaCSFunction, int> s_funcIds = new Dictionary<LuaCSFunction, int>();
        static readonly IntPtr s_sentinel = Marshal.AllocHGlobal(8);
        static readonly IntPtr s_dispatch = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, int>)&Dispatch;

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Dispatch(IntPtr L)
        {
            string err;
            try
            {
                LuaCSFunction f;
                int id = (int)LuaAPI.lua_tointegerx(L, LuaAPI.lua_upvalueindex(1), out _);
                lock (s_funcs) f = s_funcs[id];
                LuaAPI.s_pendingError = null;
                int n = f(L);
                if (LuaAPI.s_pendingError == null) return n;
                err = LuaAPI.s_pendingError;
                LuaAPI.s_pendingError = null;
            }
            catch (Exception e)
            {
                err = "c# exception:" + e;
            }
            try
            {
                LuaAPI.lua_pushlightuserdata(L, s_sentinel);
                LuaAPI.lua_pushstring(L, err);
            }
            catch { }
            return 2;
        }

        static int FuncId(LuaCSFunction f)
        {
            lock (s_funcs)
            {
                int id;
                if (!s_funcIds.TryGetValue(f, out id))
                {
                    id = s_funcs.Count;
                    s_funcs.Add(f);
                    s_funcIds[f] = id;
                }
                return id;
            }
        }

        /// <summary>Pushes the bare C closure (only the bootstrap wraps these itself).</summary>
        static void PushRawFunction(IntPtr L, LuaCSFunction f)
        {
            LuaAPI.lua_pushinteger(L, FuncId(f));
            LuaAPI.lua_pushcclosure(L, s_dispatch, 1);
        }

        /// <summary>Pushes f wrapped in the Lua closure that raises the errors it reports.</summary>
        internal void PushCSFunction(IntPtr L, LuaCSFunction f)
        {
            int id = FuncId(f);
            LuaAPI.lua_rawgeti(L, REG, refWrapCache);
            if (LuaAPI.lua_rawgeti(L, -1, id) == (int)LuaTypes.LUA_TFUNCTION)
            {
                LuaAPI.lua_remove(L, -2);
                return;
            }
            LuaAPI.lua_pop(L, 1);
            LuaAPI.lua_rawgeti(L, REG, refWrap);
            PushRawFunction(L, f);
            PCall(L, 1, 1);
            LuaAPI.lua_pushvalue(L, -1);
            LuaAPI.lua_rawseti(L, -3, id);
            LuaAPI.lua_remove(L, -2);
        }

        internal static void PCall(IntPtr L, int nargs, int nresults)
        {
            if (LuaAPI.lua_pcall(L, nargs, nresults, 0) != 0)
            {
                string msg = LuaAPI.lua_tostring(L, -1);
                LuaAPI.lua_pop(L, 1);
                throw new LuaException(msg);
            }
        }

        internal static int RefAt(IntPtr L, int idx)
        {
            LuaAPI.lua_pushvalue(L, idx);
            return LuaAPI.luaL_ref(L, REG);
        }
        #endregion

        #region bootstrap
        const string BootLua = @"
local S, cs = ...
local rawget, rawset, rawequal, error, setmetatable, tostring = rawget, rawset, rawequal, error, setmetatable, tostring
local function pass(a, ...)
    if rawequal(a, S) then error((...), 2) end
    return a, ...
end
local function wrap(f) return function(...) return pass(f(...)) end end
local import_type, load_type = wrap(cs.import_type), wrap(cs.load_type)
local obj_fallback, obj_setfallback = wrap(cs.obj_fallback), wrap(cs.obj_setfallback)
local cls_fallback, cls_setfallback = wrap(cs.cls_fallback), wrap(cs.cls_setfallback)
local function lazy() return setmetatable({}, {__index = function(t, k) load_type(k) return rawget(t, k) end}) end
local indexfuncs, newindexfuncs, clstables = lazy(), lazy(), lazy()
local function gen_obj_indexer(methods, getters, tk, reflect, base)
    local baseindex
    return function(obj, key)
        local v = methods[key]
        if v ~= nil then return v end
        v = getters[key]
        if v ~= nil then return v(obj) end
        if reflect then
            local found, r = obj_fallback(tk, obj, key)
            if found then return r end
        end
        if base ~= nil then
            baseindex = baseindex or indexfuncs[base]
            if baseindex then return baseindex(obj, key) end
        end
        return nil
    end
end
local function gen_obj_newindexer(setters, tk, reflect, base)
    local basenewindex
    return function(obj, key, val)
        local s = setters[key]
        if s ~= nil then return s(obj, val) end
        if reflect and obj_setfallback(tk, obj, key, val) then return end
        if base ~= nil then
            basenewindex = basenewindex or newindexfuncs[base]
            if basenewindex then return basenewindex(obj, key, val) end
        end
        error('cannot set ' .. tostring(key) .. ', no such field', 2)
    end
end
local function gen_cls_indexer(getters, tk, base)
    return function(t, key)
        local g = getters[key]
        if g ~= nil then return g() end
        local found, v = cls_fallback(tk, key)
        if found then return v end
        if base ~= nil then return clstables[base][key] end
        return nil
    end
end
local function gen_cls_newindexer(setters, tk, base)
    return function(t, key, val)
        local s = setters[key]
        if s ~= nil then return s(val) end
        if cls_setfallback(tk, key, val) then return end
        if base ~= nil then clstables[base][key] = val return end
        error('cannot set static ' .. tostring(key) .. ', no such field', 2)
    end
end
local csmeta = {}
function csmeta.__index(t, k)
    local fqn = rawget(t, '.fqn')
    fqn = (fqn and fqn .. '.' or '') .. tostring(k)
    if import_type(fqn) then
        local v = rawget(t, k)
        if v ~= nil then return v end
    end
    local ns = setmetatable({['.fqn'] = fqn}, csmeta)
    rawset(t, k, ns)
    return ns
end
local CS = setmetatable({}, csmeta)
_G.CS = CS
_G.typeof = function(t) return rawget(t, 'UnderlyingSystemType') end
table.insert(package.searchers, 2, wrap(cs.searcher))
return {
    wrap = wrap, wrapcache = {}, gen_obj_indexer = gen_obj_indexer, gen_obj_newindexer = gen_obj_newindexer,
    gen_cls_indexer = gen_cls_indexer, gen_cls_newindexer = gen_cls_newindexer, indexfuncs = indexfuncs,
    newindexfuncs = newindexfuncs, clstables = clstables, csmeta = csmeta, CS = CS,
    get = function(t, k) return t[k] end, set = function(t, k, v) t[k] = v end, traceback = debug.traceback,
    fn2ref = {}, cache = setmetatable({}, {__mode = 'v'}), gc = wrap(cs.gc), tostring = wrap(cs.tostring),
}";

        internal void Bootstrap(IntPtr L)
        {
            int top = LuaAPI.lua_gettop(L);
            if (LuaAPI.luaL_loadbuffer(L, System.Text.Encoding.UTF8.GetBytes(BootLua), "xlua_boot") != 0)
                throw new LuaException(LuaAPI.lua_tostring(L, -1));
            LuaAPI.lua_pushlightuserdata(L, s_sentinel);
            LuaAPI.lua_createtable(L, 0, 10);
            RawField(L, "import_type", ImportType);
            RawField(L, "load_type", LoadTypeByKey);
            RawField(L, "obj_fallback", ObjFallback);
            RawField(L, "obj_setfallback", ObjSetFallback);
            RawField(L, "cls_fallback", ClsFallback);
            RawField(L, "cls_setfallback", ClsSetFallback);
            RawField(L, "searcher", LuaEnv.Searcher);
            RawField(L, "gc", GcMeta);
            RawField(L, "tostring", ToStringMeta);
            PCall(L, 2, 1);
            refWrap = FieldRef(L, "wrap"); refWrapCache = FieldRef(L, "wrapcache");
            refGenObjIdx = FieldRef(L, "gen_obj_indexer"); refGenObjNewIdx = FieldRef(L, "gen_obj_newindexer");
            refGenClsIdx = FieldRef(L, "gen_cls_indexer"); refGenClsNewIdx = FieldRef(L, "gen_cls_newindexer");
            refIndexFuncs = FieldRef(L, "indexfuncs"); refNewIndexFuncs = FieldRef(L, "newindexfuncs");
            refClsTables = FieldRef(L, "clstables"); refCsMeta = FieldRef(L, "csmeta"); refCS = FieldRef(L, "CS");
            refGet = FieldRef(L, "get"); refSet = FieldRef(L, "set"); refTraceback = FieldRef(L, "traceback");
            refFn2Ref = FieldRef(L, "fn2ref"); refCache = FieldRef(L, "cache");
            refGc = FieldRef(L, "gc"); refToString = FieldRef(L, "tostring");
            LuaAPI.lua_settop(L, top);
        }

        static void RawField(IntPtr L, string name, LuaCSFunction f)
        {
            LuaAPI.lua_pushstring(L, name);
            PushRawFunction(L, f);
            LuaAPI.lua_rawset(L, -3);
        }

        static int FieldRef(IntPtr L, string name)
        {
            LuaAPI.lua_pushstring(L, name);
            LuaAPI.lua_rawget(L, -2);
            return LuaAPI.luaL_ref(L, REG);
        }
        #endregion

        #region object references
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> reverseMap = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        int AddObject(object o)
        {
            int i;
            if (freeSlots.Count > 0) { i = freeSlots.Pop(); objects[i] = o; }
            else { i = objects.Count; objects.Add(o); }
            return i;
        }

        void ReleaseObject(int i)
        {
            if (i >= objects.Count || objects[i] == null) return;
            int j;
            if (reverseMap.TryGetValue(objects[i], out j) && j == i) reverseMap.Remove(objects[i]);
            objects[i] = null;
            freeSlots.Push(i);
        }

        static int GcMeta(IntPtr L)
        {
            IntPtr p = LuaAPI.lua_touserdata(L, 1);
            if (p != IntPtr.Zero && *(int*)p >= 0) ObjectTranslatorPool.Instance.Find(L).ReleaseObject(*(int*)p);
            return 0;
        }

        static int ToStringMeta(IntPtr L)
        {
            object o = ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
            LuaAPI.lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }

        /// <summary>The C# object of a userdata made by this translator: an object reference, or a
        /// struct userdata (enum) decoded into a boxed value.</summary>
        internal bool TryGetUd(IntPtr L, int idx, out object o)
        {
            o = null;
            Type t;
            int tid = LuaAPI.xlua_gettypeid(L, idx);
            if (tid == -1 || !typeOfId.TryGetValue(tid, out t)) return false;
            byte* p = (byte*)LuaAPI.lua_touserdata(L, idx);
            int i = *(int*)p;
            if (i >= 0) { if (i < objects.Count) o = objects[i]; return true; }
            if (t.IsEnum) o = Enum.ToObject(t, *(uint*)(p + 4) == 8 ? *(long*)(p + 8) : *(int*)(p + 8));
            return true;
        }

        public object FastGetCSObj(IntPtr L, int idx)
        {
            object o;
            TryGetUd(L, idx, out o);
            return o;
        }

        /// <summary>Writes a ref/out struct result back into the argument's userdata.</summary>
        public void Update(IntPtr L, int idx, object v)
        {
            LuaTypes lt = LuaAPI.lua_type(L, idx);
            if (lt == LuaTypes.LUA_TTABLE) return;
            int tid = LuaAPI.xlua_gettypeid(L, idx);
            if (lt != LuaTypes.LUA_TUSERDATA || tid == -1 || !typeOfId.ContainsKey(tid))
                throw new Exception("try to update a data with lua type:" + lt);
            int i = *(int*)LuaAPI.lua_touserdata(L, idx);
            // A struct userdata (negative index) is left unchanged in this stub, so a ref or out
            // enum result never reaches Lua; xLua writes such a value back through the update
            // function registered for its type.
            if (i >= 0) objects[i] = v;
        }
        #endregion

        #region types, type ids and loading
        internal sealed class TypeInfo
        {
            public Type type;
            public int key, metaRef = -1, clsRef = -1, methodsRef = -1, gettersRef = -1, settersRef = -1, clsGettersRef = -1, clsSettersRef = -1;
            public bool loaded, reflect;
            /// <summary>The public get_Item(1 parameter) / set_Item(2 parameters) methods, found on first indexer access.</summary>
            public System.Reflection.MethodInfo[] getItems, setItems;
        }

        readonly List<TypeInfo> infos = new List<TypeInfo>();
        readonly Dictionary<Type, TypeInfo> infoOf = new Dictionary<Type, TypeInfo>();
        readonly Dictionary<int, Type> typeOfId = new Dictionary<int, Type>();
        readonly Dictionary<Type, Action<IntPtr>> delayWrap = new Dictionary<Type, Action<IntPtr>>();
        readonly Dictionary<Type, Action<IntPtr, object>> customPush = new Dictionary<Type, Action<IntPtr, object>>();

        internal TypeInfo Info(Type t)
        {
            TypeInfo ti;
            if (!infoOf.TryGetValue(t, out ti))
            {
                ti = new TypeInfo { type = t, key = infos.Count };
                infos.Add(ti);
                infoOf[t] = ti;
            }
            return ti;
        }

        public void DelayWrapLoader(Type t, Action<IntPtr> loader)
        {
            delayWrap[t] = loader;
        }

        /// <summary>Makes Push/PushAny of T use the given pusher, so every path gives the same userdata.</summary>
        public void RegisterPushAndGetAndUpdate<T>(Action<IntPtr, T> push, GetFunc<T> get, Action<IntPtr, int, T> update)
        {
            // Only the pusher is kept in this stub, and only PushEnum looks it up, so it takes
            // effect for enum values alone; the get and update arguments are ignored. xLua also
            // registers the getter and updater for T, and uses the pusher for pushed values of
            // that type in general.
            customPush[typeof(T)] = (L, o) => push(L, (T)o);
        }

        /// <summary>Registers the type's metatables and class table: by its wrap if one was given, else by reflection.</summary>
        internal void LoadType(IntPtr L, Type t)
        {
            TypeInfo ti = Info(t);
            if (ti.loaded) return;
            ti.loaded = true;
            Action<IntPtr> loader;
            if (delayWrap.TryGetValue(t, out loader)) loader(L);
            else ReflectionWrap(L, t);
        }

        /// <summary>The type id: the registry ref of the type's object metatable (metatable[1] holds it too).</summary>
        internal int getTypeId(IntPtr L, Type type, out bool is_first, LOGLEVEL log_level = LOGLEVEL.WARN)
        {
            TypeInfo ti = Info(type);
            is_first = !ti.loaded;
            if (ti.metaRef == -1)
            {
                LoadType(L, type);
                if (ti.metaRef == -1) { PushMeta(L, ti); LuaAPI.lua_pop(L, 1); }
            }
            return ti.metaRef;
        }

        /// <summary>Pushes the object metatable of the type, making it (with its type id) the first time.</summary>
        internal void PushMeta(IntPtr L, TypeInfo ti)
        {
            if (ti.metaRef != -1) { LuaAPI.lua_rawgeti(L, REG, ti.metaRef); return; }
            LuaAPI.lua_createtable(L, 1, 4);
            ti.metaRef = RefAt(L, -1);
            typeOfId[ti.metaRef] = ti.type;
            LuaAPI.lua_pushinteger(L, ti.metaRef);
            LuaAPI.lua_rawseti(L, -2, 1);
            LuaAPI.lua_pushstring(L, "__gc");
            LuaAPI.lua_rawgeti(L, REG, refGc);
            LuaAPI.lua_rawset(L, -3);
            LuaAPI.lua_pushstring(L, "__tostring");
            LuaAPI.lua_rawgeti(L, REG, refToString);
            LuaAPI.lua_rawset(L, -3);
        }

        static int LoadTypeByKey(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            tr.LoadType(L, tr.infos[(int)LuaAPI.lua_tointegerx(L, 1, out _)].type);
            return 0;
        }

        static int ImportType(IntPtr L)
        {
            ObjectTranslator tr = ObjectTranslatorPool.Instance.Find(L);
            Type t = FindType(LuaAPI.lua_tostring(L, 1));
            if (t != null) tr.LoadType(L, t);
            LuaAPI.lua_pushboolean(L, t != null);
            return 1;
        }

        static Dictionary<string, Type> s_types;
        static int s_asmCount;

        /// <summary>A type by its full name with '.' for nested types, over the loaded assemblies.</summary>
        internal static Type FindType(string name)
        {
            lock (s_funcs)
            {
                Type t;
                if (s_types != null && s_types.TryGetValue(name, out t)) return t;
                if (s_types == null)
                    foreach (var an in typeof(ObjectTranslator).Assembly.GetReferencedAssemblies())
                        try { System.Reflection.Assembly.Load(an); } catch (Exception) { }
                var asms = AppDomain.CurrentDomain.GetAssemblies();
                if (s_types != null && asms.Length == s_asmCount) return null;
                var types = new Dictionary<string, Type>();
                foreach (var asm in asms)
                {
                    Type[] ts;
                    try { ts = asm.GetTypes(); }
                    catch (System.Reflection.ReflectionTypeLoadException e) { ts = e.Types; }
                    foreach (Type x in ts)
                    {
                        if (x == null || x.FullName == null) continue;
                        string key = x.FullName.Replace('+', '.');
                        Type old;
                        if (!types.TryGetValue(key, out old) || (!old.IsVisible && x.IsVisible)) types[key] = x;
                    }
                }
                s_types = types;
                s_asmCount = asms.Length;
                return types.TryGetValue(name, out t) ? t : null;
            }
        }
        #endregion

        #region push
        public void Push(IntPtr L, object o)
        {
            PushAny(L, o);
        }

        /// <summary>Pushes a C# value by its runtime type: numbers, strings and booleans as Lua values,
        /// enums as one cached userdata per value, other objects as references.</summary>
        public void PushAny(IntPtr L, object o)
        {
            if (o == null) { LuaAPI.lua_pushnil(L); return; }
            Type t = o.GetType();
            if (t.IsPrimitive)
            {
                switch (Type.GetTypeCode(t))
                {
                    case TypeCode.Boolean: LuaAPI.lua_pushboolean(L, (bool)o); return;
                    case TypeCode.Single: LuaAPI.lua_pushnumber(L, (float)o); return;
                    case TypeCode.Double: LuaAPI.lua_pushnumber(L, (double)o); return;
                    case TypeCode.UInt64: LuaAPI.lua_pushinteger(L, unchecked((long)(ulong)o)); return;
                    case TypeCode.Char: LuaAPI.lua_pushinteger(L, (char)o); return;
                    case TypeCode.Object: LuaAPI.lua_pushlightuserdata(L, o is IntPtr ? (IntPtr)o : unchecked((IntPtr)(long)((UIntPtr)o).ToUInt64())); return;
                    default: LuaAPI.lua_pushinteger(L, Convert.ToInt64(o)); return;
                }
            }
            string s = o as string;
            if (s != null) { LuaAPI.lua_pushstring(L, s); return; }
            if (o is byte[]) { LuaAPI.lua_pushbytes(L, (byte[])o); return; }
            if (o is decimal) { LuaAPI.lua_pushnumber(L, (double)(decimal)o); return; }
            LuaBase lb = o as LuaBase;
            if (lb != null) { lb.push(L); return; }
            LuaCSFunction f = o as LuaCSFunction;
            if (f != null) { PushCSFunction(L, f); return; }
            if (t.IsEnum) { PushEnum(L, o); return; }
            Delegate d = o as Delegate;
            DelegateBridge b;
            if (d != null && DelegateBridge.TryGetBridge(d, out b) && b.env == luaEnv) { LuaAPI.lua_rawgeti(L, REG, b.funcRef); return; }
            PushObject(L, o, t);
        }

        void PushObject(IntPtr L, object o, Type t)
        {
            bool byRef = !t.IsValueType;
            int index;
            if (byRef && reverseMap.TryGetValue(o, out index) && LuaAPI.xlua_tryget_cachedud(L, index, refCache) == 1) return;
            bool first;
            int tid = getTypeId(L, t, out first);
            if (byRef && reverseMap.TryGetValue(o, out index) && LuaAPI.xlua_tryget_cachedud(L, index, refCache) == 1) return;
            index = AddObject(o);
            if (byRef) reverseMap[o] = index;
            IntPtr p = LuaAPI.lua_newuserdatauv(L, (UIntPtr)4, 0);
            *(int*)p = index;
            LuaAPI.lua_rawgeti(L, REG, tid);
            LuaAPI.lua_setmetatable(L, -2);
            if (byRef)
            {
                LuaAPI.lua_rawgeti(L, REG, refCache);
                LuaAPI.lua_pushvalue(L, -2);
                LuaAPI.lua_rawseti(L, -2, index);
                LuaAPI.lua_pop(L, 1);
            }
        }

        /// <summary>An enum value as a struct userdata (the layout of the generated pushers), one per
        /// value, cached in the enum's class table under the integer value.</summary>
        void PushEnum(IntPtr L, object e)
        {
            Type t = e.GetType();
            Action<IntPtr, object> custom;
            if (customPush.TryGetValue(t, out custom)) { custom(L, e); return; }
            bool first;
            int tid = getTypeId(L, t, out first);
            TypeInfo ti = Info(t);
            TypeCode code = Type.GetTypeCode(Enum.GetUnderlyingType(t));
            bool wide = code >= TypeCode.Int64;
            long v = code == TypeCode.UInt64 ? unchecked((long)Convert.ToUInt64(e)) : Convert.ToInt64(e);
            if (ti.clsRef != -1 && LuaAPI.xlua_tryget_cachedud(L, v, ti.clsRef) == 1) return;
            byte* p = (byte*)LuaAPI.xlua_pushstruct(L, wide ? 8 : 4, tid);
            if (wide) *(long*)(p + 8) = v; else *(int*)(p + 8) = (int)v;
            if (ti.clsRef != -1)
            {
                LuaAPI.lua_rawgeti(L, REG, ti.clsRef);
                LuaAPI.lua_pushvalue(L, -2);
                LuaAPI.lua_rawseti(L, -2, v);
                LuaAPI.lua_pop(L, 1);
            }
        }
        #endregion

        #region references released on the Lua thread
        readonly List<KeyValuePair<int, bool>> refQueue = new List<KeyValuePair<int, bool>>();
        internal readonly Dictionary<int, WeakReference<DelegateBridge>> bridges = new Dictionary<int, WeakReference<DelegateBridge>>();

        internal void EnqueueUnref(int reference, bool isBridge)
        {
            lock (refQueue) refQueue.Add(new KeyValuePair<int, bool>(reference, isBridge));
        }

        /// <summary>Drops the registry refs of collected LuaTable/LuaFunction objects and delegate bridges.</summary>
        internal void ReleaseRefs(IntPtr L)
        {
            KeyValuePair<int, bool>[] q;
            lock (refQueue)
            {
                if (refQueue.Count == 0) return;
                q = refQueue.ToArray();
                refQueue.Clear();
            }
            foreach (var e in q)
            {
                if (e.Value)
                {
                    WeakReference<DelegateBridge> w;
                    DelegateBridge b;
                    if (bridges.TryGetValue(e.Key, out w) && !w.TryGetTarget(out b)) bridges.Remove(e.Key);
                    LuaAPI.lua_rawgeti(L, REG, refFn2Ref);
                    LuaAPI.lua_rawgeti(L, REG, e.Key);
                    LuaAPI.lua_pushvalue(L, -1);
                    LuaAPI.lua_rawget(L, -3);
                    if (LuaAPI.lua_type(L, -1) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_tointegerx(L, -1, out _) == e.Key)
                    {
                        LuaAPI.lua_pop(L, 1);
                        LuaAPI.lua_pushnil(L);
                        LuaAPI.lua_rawset(L, -3);
                        LuaAPI.lua_pop(L, 1);
                    }
                    else LuaAPI.lua_pop(L, 3);
                }
                LuaAPI.luaL_unref(L, REG, e.Key);
            }
        }
        #endregion
    }
}
