// Replacement for the xLua runtime written from its callers: LuaEnv (the Lua state, the initers, require through custom loaders, DoString).
using System;
using System.Collections.Generic;
using System.Text;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public class LuaEnv : IDisposable
    {
        /// <summary>Returns the chunk of the module, or null when this loader does not have it; may change the path (chunk name).</summary>
        public delegate byte[] CustomLoader(ref string filepath);

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();
        internal IntPtr rawL;
        internal ObjectTranslator translator;
        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        LuaTable m_global;

        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers) initers.Add(initer);
        }

        public LuaEnv()
        {
            rawL = LuaAPI.luaL_newstate();
            LuaAPI.luaL_openlibs(rawL);
            translator = new ObjectTranslator(this, rawL);
            ObjectTranslatorPool.Instance.Add(rawL, translator);
            translator.Bootstrap(rawL);
            for (int i = 0; i < initers.Count; i++) initers[i](this, translator);
            LuaAPI.lua_rawgeti(rawL, LuaIndexes.LUA_REGISTRYINDEX, LuaAPI.LUA_RIDX_GLOBALS);
            m_global = new LuaTable(LuaAPI.luaL_ref(rawL, LuaIndexes.LUA_REGISTRYINDEX), this);
        }

        public LuaTable Global { get { return m_global; } }

        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        /// <summary>The package.searchers entry that asks the custom loaders.</summary>
        internal static int Searcher(IntPtr L)
        {
            LuaEnv env = ObjectTranslatorPool.Instance.Find(L).luaEnv;
            string name = LuaAPI.lua_tostring(L, 1);
            foreach (CustomLoader loader in env.customLoaders)
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null) continue;
                if (LuaAPI.luaL_loadbuffer(L, bytes, "@" + path) != 0)
                    return LuaAPI.luaL_error(L, string.Format("error loading module {0} from CustomLoader, {1}", name, LuaAPI.lua_tostring(L, -1)));
                return 1;
            }
            LuaAPI.lua_pushstring(L, string.Format("no such file '{0}' in CustomLoaders!", name));
            return 1;
        }

        /// <summary>Runs the chunk; a Lua error comes back as a LuaException with the Lua traceback.</summary>
        public object[] DoString(string chunk, string chunkName = "chunk")
        {
            return DoString(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public object[] DoString(byte[] chunk, string chunkName = "chunk")
        {
            IntPtr L = rawL;
            if (L == IntPtr.Zero) throw new InvalidOperationException("the LuaEnv is disposed");
            int top = LuaAPI.lua_gettop(L);
            if (LuaAPI.luaL_loadbuffer(L, chunk, chunkName) != 0)
            {
                string msg = LuaAPI.lua_tostring(L, -1);
                LuaAPI.lua_settop(L, top);
                throw new LuaException(msg);
            }
            int r = LuaAPI.luaL_ref(L, LuaIndexes.LUA_REGISTRYINDEX);
            try { return translator.CallFunction(r, new object[0], null); }
            finally { LuaAPI.luaL_unref(L, LuaIndexes.LUA_REGISTRYINDEX, r); }
        }

        /// <summary>Releases the references that collected C# wrappers of Lua values held.</summary>
        public void Tick()
        {
            if (rawL != IntPtr.Zero) translator.ReleaseRefs(rawL);
        }

        public void GC()
        {
            Tick();
        }

        public void FullGc()
        {
            Tick();
            LuaAPI.lua_gc(rawL, 2, 0);
        }

        /// <summary>Memory in use by Lua, in KB.</summary>
        public int Memroy
        {
            get { return rawL == IntPtr.Zero ? 0 : LuaAPI.lua_gc(rawL, 3, 0); }
        }

        /// <summary>Closes the state; delegates still bound to Lua functions throw when called afterwards.</summary>
        public void Dispose()
        {
            if (rawL == IntPtr.Zero) return;
            IntPtr L = rawL;
            LuaAPI.lua_close(L);
            rawL = IntPtr.Zero;
            ObjectTranslatorPool.Instance.Remove(L);
        }
    }
}
