/*
 * Exposes the Download.DownloadResVersion.EFileFlag enum to Lua through xLua. __Register runs
 * against one Lua state. It brackets an empty instance-side registration, then fills a class table
 * with each named value plus a __CastFrom function. Lua code reads values by name from that table,
 * or calls __CastFrom to turn a number or member name into an enum value pushed through the same
 * state's ObjectTranslator.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class DownloadDownloadResVersionEFileFlagWrap 
    {
		public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(global::Download.DownloadResVersion.EFileFlag), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(global::Download.DownloadResVersion.EFileFlag), L, translator, null, null, null, null, null);

            // The count 4 equals the entries registered below: three values plus __CastFrom.
            Utils.BeginClassRegister(typeof(global::Download.DownloadResVersion.EFileFlag), L, null, 4, 0, 0);
			
			
            
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "None", global::Download.DownloadResVersion.EFileFlag.None);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "DowmLoadFile", global::Download.DownloadResVersion.EFileFlag.DowmLoadFile);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "PublishFile", global::Download.DownloadResVersion.EFileFlag.PublishFile);
			
			
			Utils.RegisterFunc(L, Utils.CLS_GLOBAL_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(global::Download.DownloadResVersion.EFileFlag), L, translator);
        }

        /// <summary>
        /// Marks the static method as a native Lua callback, so it can be handed to Lua under
        /// ahead-of-time builds.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is cast directly, with no check that it names None, DowmLoadFile or
                // PublishFile.
                translator.PushDownloadDownloadResVersionEFileFlag(L, (global::Download.DownloadResVersion.EFileFlag)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are compared exactly and in order; "PublishFile" matches only on the third
                // test.
                if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushDownloadDownloadResVersionEFileFlag(L, global::Download.DownloadResVersion.EFileFlag.None);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "DowmLoadFile"))
                {
                    translator.PushDownloadDownloadResVersionEFileFlag(L, global::Download.DownloadResVersion.EFileFlag.DowmLoadFile);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "PublishFile"))
                {
                    translator.PushDownloadDownloadResVersionEFileFlag(L, global::Download.DownloadResVersion.EFileFlag.PublishFile);
                }
				else
                {
                    // An unknown name raises a Lua error instead of producing a value.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for Download.DownloadResVersion.EFileFlag!");
                }
            }
            else
            {
                // Nil, tables, booleans and a missing argument all end here.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for Download.DownloadResVersion.EFileFlag! Expect number or string, got + " + lua_type);
            }
            
            // Returns the one value pushed by the matching branch to Lua.
            return 1;
        }
	}
}
