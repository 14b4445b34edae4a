// Replacement for the xLua runtime written from its callers: LuaBase, LuaTable and LuaFunction (C# handles on Lua values).
using System;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>A registry ref to a Lua value; the ref is released on the Lua thread once this is collected or disposed.</summary>
    public abstract class LuaBase : IDisposable
    {
        protected int luaReference;
        protected LuaEnv luaEnv;
        bool disposed;

        protected LuaBase(int reference, LuaEnv env)
        {
            luaReference = reference;
            luaEnv = env;
        }

        ~LuaBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            disposed = true;
            if (luaEnv.rawL != IntPtr.Zero) luaEnv.translator.EnqueueUnref(luaReference, false);
        }

        /// <summary>The main Lua state; throws once the LuaEnv is disposed.</summary>
        protected IntPtr State()
        {
            if (luaEnv.rawL == IntPtr.Zero) throw new InvalidOperationException("the LuaEnv is disposed");
            return luaEnv.rawL;
        }

        internal void push(IntPtr L)
        {
            LuaAPI.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, luaReference);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        /// <summary>value = this[key] (through metamethods), converted to TValue; a Lua function becomes a delegate.</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            IntPtr L = State();
            ObjectTranslator tr = luaEnv.translator;
            int top = LuaAPI.lua_gettop(L);
            try
            {
                LuaAPI.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, tr.refGet);
                push(L);
                tr.PushAny(L, key);
                if (LuaAPI.lua_pcall(L, 2, 1, 0) != 0) throw new LuaException(LuaAPI.lua_tostring(L, -1));
                value = (TValue)tr.GetObject(L, -1, typeof(TValue));
            }
            finally
            {
                LuaAPI.lua_settop(L, top);
            }
        }

        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            IntPtr L = State();
            ObjectTranslator tr = luaEnv.translator;
            int top = LuaAPI.lua_gettop(L);
            try
            {
                LuaAPI.lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, tr.refSet);
                push(L);
                tr.PushAny(L, key);
                tr.PushAny(L, value);
                if (LuaAPI.lua_pcall(L, 3, 0, 0) != 0) throw new LuaException(LuaAPI.lua_tostring(L, -1));
            }
            finally
            {
                LuaAPI.lua_settop(L, top);
            }
        }

        /// <summary>A new object of type t whose public fields and properties are filled from the same-named fields.</summary>
        public object Cast(Type t)
        {
            IntPtr L = State();
            int top = LuaAPI.lua_gettop(L);
            try
            {
                push(L);
                return luaEnv.translator.GetObject(L, -1, t);
            }
            finally
            {
                LuaAPI.lua_settop(L, top);
            }
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv) { }

        public object[] Call(params object[] args)
        {
            return luaEnv.translator.CallFunction(luaReference, args ?? new object[0], null);
        }
    }
}
