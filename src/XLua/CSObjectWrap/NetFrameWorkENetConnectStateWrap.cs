/*
 * Publishes the NetFrameWork.ENetConnectState enum to Lua via xLua. __Register builds an empty
 * instance-side registration and a class table holding the eight named states plus __CastFrom.
 * __CastFrom later turns a Lua number or state name into the enum value, pushed through the
 * ObjectTranslator found for the same Lua state.
 */
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    public class NetFrameWorkENetConnectStateWrap 
    {
		public static void __Register(IntPtr L)
        {
			// The translator is fetched from the pool by L on each call, so registration uses the
			// one bound to this state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(global::NetFrameWork.ENetConnectState), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(global::NetFrameWork.ENetConnectState), L, translator, null, null, null, null, null);

            // The count 9 equals the entries registered below: eight named values and __CastFrom.
            Utils.BeginClassRegister(typeof(global::NetFrameWork.ENetConnectState), L, null, 9, 0, 0);
			
			
            
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "None", global::NetFrameWork.ENetConnectState.None);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "NotReachable", global::NetFrameWork.ENetConnectState.NotReachable);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "ConnectOK", global::NetFrameWork.ENetConnectState.ConnectOK);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "OffseLine", global::NetFrameWork.ENetConnectState.OffseLine);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "ConnectError", global::NetFrameWork.ENetConnectState.ConnectError);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "Close", global::NetFrameWork.ENetConnectState.Close);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "CryptOK", global::NetFrameWork.ENetConnectState.CryptOK);
			// Count is exposed as an ordinary member, so Lua can read it, and __CastFrom accepts
			// its name like any state.
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "Count", global::NetFrameWork.ENetConnectState.Count);
			
			
			Utils.RegisterFunc(L, Utils.CLS_GLOBAL_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(global::NetFrameWork.ENetConnectState), L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// A missing first argument gives a type other than number or string, so it reaches the
			// final error.
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Integers are cast without checking the named members, so a number matching no
                // state still produces an ENetConnectState value.
                translator.PushNetFrameWorkENetConnectState(L, (global::NetFrameWork.ENetConnectState)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tested in order with exact comparison; "Close" matches on the sixth
                // test, after None, NotReachable, ConnectOK, OffseLine and ConnectError fail.
                if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.None);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "NotReachable"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.NotReachable);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "ConnectOK"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.ConnectOK);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "OffseLine"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.OffseLine);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "ConnectError"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.ConnectError);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Close"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.Close);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "CryptOK"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.CryptOK);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "Count"))
                {
                    translator.PushNetFrameWorkENetConnectState(L, global::NetFrameWork.ENetConnectState.Count);
                }
				else
                {
                    // A string naming no state raises a Lua error instead of pushing a value.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for NetFrameWork.ENetConnectState!");
                }
            }
            else
            {
                // The message includes the Lua type actually received, for example nil or table.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for NetFrameWork.ENetConnectState! Expect number or string, got + " + lua_type);
            }
            
            // Exactly one enum value is on the stack here, so one result is returned.
            return 1;
        }
	}
}
