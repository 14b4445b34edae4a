/*
 * Registers the StandardMaterialBlendMode enum with Lua and converts Lua values into it.
 * __Register fills the type's class table with Opaque, Cutout, Fade, FadeMinus, Transparent and
 * __CastFrom. __CastFrom reads argument 1 and pushes a StandardMaterialBlendMode, taking a number
 * as the raw value and a string as a member name. Any other argument raises a Lua error.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class StandardMaterialBlendModeWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public StandardMaterialBlendModeWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    // The translator is looked up per Lua state and is the one that boxes and pushes the
		    // enum values registered below.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(StandardMaterialBlendMode), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(StandardMaterialBlendMode), L, translator, null, null, null, null, null);

			// 6 covers the five blend modes plus __CastFrom; -4 in the calls that follow points at
			// the class table on the stack.
			Utils.BeginClassRegister(typeof(StandardMaterialBlendMode), L, null, 6, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Opaque", StandardMaterialBlendMode.Opaque);
			Utils.RegisterObject(L, translator, -4, "Cutout", StandardMaterialBlendMode.Cutout);
			Utils.RegisterObject(L, translator, -4, "Fade", StandardMaterialBlendMode.Fade);
			Utils.RegisterObject(L, translator, -4, "FadeMinus", StandardMaterialBlendMode.FadeMinus);
			Utils.RegisterObject(L, translator, -4, "Transparent", StandardMaterialBlendMode.Transparent);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(StandardMaterialBlendMode), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// No range check is applied, so 8 becomes (StandardMaterialBlendMode)8.
				translator.PushStandardMaterialBlendMode(L, (StandardMaterialBlendMode)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Opaque"))
				{
					translator.PushStandardMaterialBlendMode(L, StandardMaterialBlendMode.Opaque);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Cutout"))
				{
					translator.PushStandardMaterialBlendMode(L, StandardMaterialBlendMode.Cutout);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Fade"))
				{
					translator.PushStandardMaterialBlendMode(L, StandardMaterialBlendMode.Fade);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "FadeMinus"))
				{
					translator.PushStandardMaterialBlendMode(L, StandardMaterialBlendMode.FadeMinus);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Transparent"))
				{
					translator.PushStandardMaterialBlendMode(L, StandardMaterialBlendMode.Transparent);
				}
				else
				{
					// A string that names no member, such as "Additive", raises this error instead
					// of pushing a value.
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for StandardMaterialBlendMode!");
				}
            }
            else
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for StandardMaterialBlendMode! Expect number or string, got + " + lua_type);
            }
			
			// Exactly one value is left for Lua on success.
			return 1;
		}
	}
}
