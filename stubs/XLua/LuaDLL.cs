// Replacement for the xLua runtime written from its callers: the P/Invoke layer over Lua 5.4 (lua54 from KeraLua) and xLua's own helpers built on the standard API.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8
    }

    public class LuaIndexes
    {
        public const int LUA_REGISTRYINDEX = -1001000;
    }

    public enum LOGLEVEL { NO, INFO, WARN, ERROR }
}

namespace XLua.LuaDLL
{
    public unsafe partial class Lua
    {
        const string LUADLL = "lua54";
        const CallingConvention CC = CallingConvention.Cdecl;

        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr luaL_newstate();
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_close(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern long lua_tointegerx(IntPtr L, int idx, out int isnum);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC, EntryPoint = "lua_toboolean")] static extern int toboolean(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern ulong lua_rawlen(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr lua_pushlstring(IntPtr L, byte* s, UIntPtr len);
        [DllImport(LUADLL, CallingConvention = CC, EntryPoint = "lua_pushboolean")] static extern void pushboolean(IntPtr L, int b);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr sz, string name, string mode);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(LUADLL, CallingConvention = CC)] public static extern int lua_gc(IntPtr L, int what, int data);

        public const int LUA_MULTRET = -1, LUA_RIDX_MAINTHREAD = 1, LUA_RIDX_GLOBALS = 2;
        public static int lua_upvalueindex(int i) { return LuaIndexes.LUA_REGISTRYINDEX - i; }
        public static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc) { return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero); }
        public static int luaL_loadbuffer(IntPtr L, byte[] buff, string name) { return luaL_loadbufferx(L, buff, (UIntPtr)buff.Length, name, null); }
        public static void lua_remove(IntPtr L, int idx) { lua_rotate(L, idx, -1); lua_pop(L, 1); }
        public static void lua_newtable(IntPtr L) { lua_createtable(L, 0, 0); }

        public static bool lua_toboolean(IntPtr L, int idx) { return toboolean(L, idx) != 0; }
        public static void lua_pushboolean(IntPtr L, bool b) { pushboolean(L, b ? 1 : 0); }
        public static double lua_tonumber(IntPtr L, int idx) { return lua_tonumberx(L, idx, IntPtr.Zero); }
        public static bool lua_isnil(IntPtr L, int idx) { return lua_type(L, idx) == LuaTypes.LUA_TNIL; }
        public static void lua_pop(IntPtr L, int n) { lua_settop(L, -n - 1); }
        public static void lua_getref(IntPtr L, int reference) { lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, reference); }

        /// <summary>A C# string (UTF-8); null for a value that is neither string nor number.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            return p == IntPtr.Zero ? null : Encoding.UTF8.GetString((byte*)p, (int)len);
        }

        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            fixed (byte* p = b) lua_pushlstring(L, p, (UIntPtr)b.Length);
        }

        public static void lua_pushbytes(IntPtr L, byte[] b)
        {
            if (b == null) { lua_pushnil(L); return; }
            fixed (byte* p = b) lua_pushlstring(L, p, (UIntPtr)b.Length);
        }

        [ThreadStatic] internal static string s_pendingError;

        /// <summary>Records the error and returns to C#: the error is raised on the Lua side once the
        /// C# function has returned, so no longjmp crosses a managed frame.</summary>
        public static int luaL_error(IntPtr L, string msg)
        {
            // xLua's own luaL_error pushes the message onto the Lua stack. This one leaves the
            // stack untouched and keeps the message only in the per-thread s_pendingError,
            // overwriting any message still stored there. A null message is stored as "error".
            s_pendingError = msg ?? "error";
            return 0;
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string s)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TSTRING) return false;
            UIntPtr len;
            byte* p = (byte*)lua_tolstring(L, idx, out len);
            byte[] b = Encoding.UTF8.GetBytes(s);
            if ((int)len != b.Length) return false;
            for (int i = 0; i < b.Length; i++) if (p[i] != b[i]) return false;
            return true;
        }

        /// <summary>lua_Integer of the value; a float with a fraction is truncated.</summary>
        public static long xlua_tolong(IntPtr L, int idx)
        {
            int isnum;
            long v = lua_tointegerx(L, idx, out isnum);
            return isnum != 0 ? v : (long)lua_tonumber(L, idx);
        }

        public static int xlua_tointeger(IntPtr L, int idx) { return (int)xlua_tolong(L, idx); }
        public static void xlua_pushinteger(IntPtr L, int n) { lua_pushinteger(L, n); }
        public static bool lua_isuint64(IntPtr L, int idx) { return lua_isinteger(L, idx) != 0; }
        public static ulong lua_touint64(IntPtr L, int idx) { return (ulong)xlua_tolong(L, idx); }
        public static void lua_pushuint64(IntPtr L, ulong n) { lua_pushinteger(L, (long)n); }
        public static void xlua_rawseti(IntPtr L, int idx, int n) { lua_rawseti(L, idx, n); }

        /// <summary>The type id kept at metatable[1] of a userdata, or -1.</summary>
        public static int xlua_gettypeid(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || lua_getmetatable(L, idx) == 0) return -1;
            lua_rawgeti(L, -1, 1);
            int id = lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? (int)lua_tointegerx(L, -1, out _) : -1;
            lua_pop(L, 2);
            return id;
        }

        /// <summary>Pushes a struct userdata (int fake_id = -1; uint len; byte data[size]) with the
        /// metatable registry[typeId] and returns its address.</summary>
        public static IntPtr xlua_pushstruct(IntPtr L, int size, int typeId)
        {
            IntPtr p = lua_newuserdatauv(L, (UIntPtr)(8 + size), 0);
            *(int*)p = -1;
            *(uint*)((byte*)p + 4) = (uint)size;
            for (int i = 0; i < size; i++) ((byte*)p)[8 + i] = 0;
            lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, typeId);
            lua_setmetatable(L, -2);
            return p;
        }

        /// <summary>Pushes registry[cacheRef][key] and returns 1 when it is there; else 0, stack unchanged.</summary>
        public static int xlua_tryget_cachedud(IntPtr L, long key, int cacheRef)
        {
            lua_rawgeti(L, LuaIndexes.LUA_REGISTRYINDEX, cacheRef);
            if (lua_rawgeti(L, -1, key) != (int)LuaTypes.LUA_TNIL)
            {
                lua_remove(L, -2);
                return 1;
            }
            lua_pop(L, 2);
            return 0;
        }
    }
}
