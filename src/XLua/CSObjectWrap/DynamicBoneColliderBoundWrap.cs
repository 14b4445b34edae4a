/*
 * Exposes the DynamicBoneCollider.Bound enum to Lua as a class table that holds its named values
 * and a __CastFrom converter. __Register runs against a Lua state and fills that table. Lua code
 * can then call __CastFrom to turn a number or a value name into a Bound, which is pushed through
 * the state's translator.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class DynamicBoneColliderBoundWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public DynamicBoneColliderBoundWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DynamicBoneCollider.Bound), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DynamicBoneCollider.Bound), L, translator, null, null, null, null, null);

			// The 3 equals the entries added below (Outside, Inside and __CastFrom); keep it in
			// step when a value is added.
			Utils.BeginClassRegister(typeof(DynamicBoneCollider.Bound), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Outside", DynamicBoneCollider.Bound.Outside);
			Utils.RegisterObject(L, translator, -4, "Inside", DynamicBoneCollider.Bound.Inside);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(DynamicBoneCollider.Bound), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// Any integer is cast without a range check, so 5 yields (Bound)5 even though only
				// Outside and Inside are named.
				translator.PushDynamicBoneColliderBound(L, (DynamicBoneCollider.Bound)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Outside"))
				{
					translator.PushDynamicBoneColliderBound(L, DynamicBoneCollider.Bound.Outside);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Inside"))
				{
					translator.PushDynamicBoneColliderBound(L, DynamicBoneCollider.Bound.Inside);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for DynamicBoneCollider.Bound!");
				}
            }
            else
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for DynamicBoneCollider.Bound! Expect number or string, got + " + lua_type);
            }
			
			// One result, the pushed enum value, is left on the Lua stack.
			return 1;
		}
	}
}
