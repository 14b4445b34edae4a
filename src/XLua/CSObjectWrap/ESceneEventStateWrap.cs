/*
 * Makes the ESceneEventState enum usable from Lua. __Register publishes ENTER, LEAVE and a
 * __CastFrom converter on the type's class table, and __CastFrom turns a Lua number or one of
 * those two names into an ESceneEventState on the stack.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class ESceneEventStateWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public ESceneEventStateWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(ESceneEventState), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(ESceneEventState), L, translator, null, null, null, null, null);

			// The 3 counts ENTER, LEAVE and __CastFrom.
			Utils.BeginClassRegister(typeof(ESceneEventState), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, -4, "ENTER", ESceneEventState.ENTER);
			Utils.RegisterObject(L, translator, -4, "LEAVE", ESceneEventState.LEAVE);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(ESceneEventState), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// Any integer is accepted as is, so 9 becomes (ESceneEventState)9.
				translator.PushESceneEventState(L, (ESceneEventState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				// Only ENTER and LEAVE are recognized; any other string raises the error.
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ENTER"))
				{
					translator.PushESceneEventState(L, ESceneEventState.ENTER);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "LEAVE"))
				{
					translator.PushESceneEventState(L, ESceneEventState.LEAVE);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for ESceneEventState!");
				}
            }
            else
            {
                // Tables, booleans, nil and any other argument that is not a number or string end
                // here with a Lua error naming the type received.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for ESceneEventState! Expect number or string, got + " + lua_type);
            }
			
			// One value, the pushed state, is returned to Lua.
			return 1;
		}
	}
}
