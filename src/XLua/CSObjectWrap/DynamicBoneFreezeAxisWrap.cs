/*
 * Lets Lua read and build DynamicBone.FreezeAxis values. Registration puts None, X, Y, Z and a
 * __CastFrom converter into a class table for the type. At run time __CastFrom reads argument 1 of
 * the call and pushes the matching FreezeAxis. It raises a Lua error when the argument is neither
 * a number nor one of those four names.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class DynamicBoneFreezeAxisWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public DynamicBoneFreezeAxisWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(DynamicBone.FreezeAxis), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DynamicBone.FreezeAxis), L, translator, null, null, null, null, null);

			// Five class entries: the four values and __CastFrom.
			Utils.BeginClassRegister(typeof(DynamicBone.FreezeAxis), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, -4, "None", DynamicBone.FreezeAxis.None);
			Utils.RegisterObject(L, translator, -4, "X", DynamicBone.FreezeAxis.X);
			Utils.RegisterObject(L, translator, -4, "Y", DynamicBone.FreezeAxis.Y);
			Utils.RegisterObject(L, translator, -4, "Z", DynamicBone.FreezeAxis.Z);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(DynamicBone.FreezeAxis), L, translator);
		}

		/// <summary>
		/// The attribute marks this static method as a native callback so Lua can invoke it under
		/// AOT builds such as IL2CPP.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// A number is taken as the raw enum value: 2 becomes (FreezeAxis)2 with no check
				// that a member has that value.
				translator.PushDynamicBoneFreezeAxis(L, (DynamicBone.FreezeAxis)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
				{
					translator.PushDynamicBoneFreezeAxis(L, DynamicBone.FreezeAxis.None);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "X"))
				{
					translator.PushDynamicBoneFreezeAxis(L, DynamicBone.FreezeAxis.X);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Y"))
				{
					translator.PushDynamicBoneFreezeAxis(L, DynamicBone.FreezeAxis.Y);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Z"))
				{
					translator.PushDynamicBoneFreezeAxis(L, DynamicBone.FreezeAxis.Z);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for DynamicBone.FreezeAxis!");
				}
            }
            else
            {
                // luaL_error raises a Lua error, so nothing is pushed on this path.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for DynamicBone.FreezeAxis! Expect number or string, got + " + lua_type);
            }
			
			return 1;
		}
	}
}
