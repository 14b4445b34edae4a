/*
 * Registers UI.MUI.MUIGraphicBase.UiColorType with xLua so Lua can use none, gray and highlight by
 * name. It can also turn a number or one of those names into the enum through __CastFrom.
 * Instances get no members of their own, and every value is pushed through the ObjectTranslator
 * tied to the Lua state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIMUIGraphicBaseUiColorTypeWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.MUIGraphicBase.UiColorType), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.MUIGraphicBase.UiColorType), L, translator, null, null, null,
			    null, null);

            // 4 matches the three values plus __CastFrom; update it together with the
            // registrations below.
            Utils.BeginClassRegister(typeof(UI.MUI.MUIGraphicBase.UiColorType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "none", UI.MUI.MUIGraphicBase.UiColorType.none);
			Utils.RegisterObject(L, translator, -4, "gray", UI.MUI.MUIGraphicBase.UiColorType.gray);
			Utils.RegisterObject(L, translator, -4, "highlight", UI.MUI.MUIGraphicBase.UiColorType.highlight);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.MUIGraphicBase.UiColorType), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                // The integer is converted by a plain C# enum cast, so out-of-range numbers
                // produce an unnamed UiColorType rather than an error.
                translator.PushUIMUIMUIGraphicBaseUiColorType(L, (UI.MUI.MUIGraphicBase.UiColorType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                // The member names are lowercase, so only "none", "gray" and "highlight" exactly
                // are accepted; "Gray" falls through to the error.
                if (LuaAPI.xlua_is_eq_str(L, 1, "none")) 
                {
                    translator.PushUIMUIMUIGraphicBaseUiColorType(L, UI.MUI.MUIGraphicBase.UiColorType.none);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "gray")) 
                {
                    translator.PushUIMUIMUIGraphicBaseUiColorType(L, UI.MUI.MUIGraphicBase.UiColorType.gray);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "highlight")) 
                {
                    translator.PushUIMUIMUIGraphicBaseUiColorType(L, UI.MUI.MUIGraphicBase.UiColorType.highlight);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.MUIGraphicBase.UiColorType!");
                }
            }
            else 
            {
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.MUIGraphicBase.UiColorType! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
