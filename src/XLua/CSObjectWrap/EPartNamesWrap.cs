/*
 * Bridges the EPartNames enum to Lua, and its count member is registered and castable like any
 * other value. __Register fills the type's class table with the seven named values and a
 * __CastFrom function. __CastFrom is called from Lua with one argument and maps an integer or one
 * of the seven names to an EPartNames. It pushes the result through the translator found for that
 * Lua state.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class EPartNamesWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public EPartNamesWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// No instance members are registered, so zeros are passed for every object-side count.
			Utils.BeginObjectRegister(typeof(EPartNames), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(EPartNames), L, translator, null, null, null, null, null);

			// 8 is the seven values plus __CastFrom; adding a member here means raising it.
			Utils.BeginClassRegister(typeof(EPartNames), L, null, 8, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Part_toukui", EPartNames.Part_toukui);
			Utils.RegisterObject(L, translator, -4, "Part_jianjia", EPartNames.Part_jianjia);
			Utils.RegisterObject(L, translator, -4, "Part_wuqi", EPartNames.Part_wuqi);
			Utils.RegisterObject(L, translator, -4, "Part_shenti", EPartNames.Part_shenti);
			Utils.RegisterObject(L, translator, -4, "Part_chibang", EPartNames.Part_chibang);
			Utils.RegisterObject(L, translator, -4, "Part_cloak", EPartNames.Part_cloak);
			Utils.RegisterObject(L, translator, -4, "count", EPartNames.count);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(EPartNames), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// Integers pass straight through the cast, so 10 gives (EPartNames)10 whether or
				// not a member holds that value.
				translator.PushEPartNames(L, (EPartNames)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				// The string chain tests names in order, so "count" reaches the last branch. A
				// name outside the list, such as "Part_other", raises the error below.
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_toukui"))
				{
					translator.PushEPartNames(L, EPartNames.Part_toukui);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_jianjia"))
				{
					translator.PushEPartNames(L, EPartNames.Part_jianjia);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_wuqi"))
				{
					translator.PushEPartNames(L, EPartNames.Part_wuqi);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_shenti"))
				{
					translator.PushEPartNames(L, EPartNames.Part_shenti);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_chibang"))
				{
					translator.PushEPartNames(L, EPartNames.Part_chibang);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Part_cloak"))
				{
					translator.PushEPartNames(L, EPartNames.Part_cloak);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "count"))
				{
					translator.PushEPartNames(L, EPartNames.count);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for EPartNames!");
				}
            }
            else
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for EPartNames! Expect number or string, got + " + lua_type);
            }
			
			// Returning 1 tells Lua that one value, the pushed EPartNames, is the result.
			return 1;
		}
	}
}
