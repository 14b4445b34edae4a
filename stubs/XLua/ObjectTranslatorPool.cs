// Replacement for the xLua runtime written from its callers: ObjectTranslatorPool, ObjectCasters and CopyByValue.
using System;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>Maps a Lua state, or any coroutine thread of it, to its translator.</summary>
    public class ObjectTranslatorPool
    {
        static readonly ObjectTranslatorPool s_instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public static ObjectTranslatorPool Instance { get { return s_instance; } }

        public void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators) translators[L] = translator;
        }

        public void Remove(IntPtr L)
        {
            lock (translators) translators.Remove(L);
        }

        public ObjectTranslator Find(IntPtr L)
        {
            lock (translators)
            {
                ObjectTranslator t;
                if (translators.TryGetValue(L, out t)) return t;
                LuaAPI.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, LuaAPI.LUA_RIDX_MAINTHREAD);
                IntPtr main = LuaAPI.lua_tothread(L, -1);
                LuaAPI.lua_pop(L, 1);
                return translators.TryGetValue(main, out t) ? t : null;
            }
        }
    }

    public class ObjectCasters
    {
        readonly ObjectTranslator translator;
        readonly Dictionary<Type, ObjectCast> casters = new Dictionary<Type, ObjectCast>();

        public ObjectCasters(ObjectTranslator translator)
        {
            this.translator = translator;
        }

        /// <summary>Converts the Lua value to t as GetObject does (an enum from its number or its name).</summary>
        public ObjectCast GetCaster(Type t)
        {
            ObjectCast c;
            if (!casters.TryGetValue(t, out c)) casters[t] = c = (L, idx, target) => translator.GetObject(L, idx, t);
            return c;
        }
    }

    /// <summary>Reads and writes the payload of a struct userdata (after its 8-byte header).</summary>
    public static unsafe class CopyByValue
    {
        public static bool Pack(IntPtr buff, int offset, int field)
        {
            if (offset < 0 || offset + 4 > *(uint*)((byte*)buff + 4)) return false;
            *(int*)((byte*)buff + 8 + offset) = field;
            return true;
        }

        public static bool UnPack(IntPtr buff, int offset, out int field)
        {
            field = 0;
            if (offset < 0 || offset + 4 > *(uint*)((byte*)buff + 4)) return false;
            field = *(int*)((byte*)buff + 8 + offset);
            return true;
        }
    }
}
