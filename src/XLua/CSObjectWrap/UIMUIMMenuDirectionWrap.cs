/*
 * Exposes UI.MUI.MMenu.Direction to Lua through xLua. __Register fills the class table with the
 * four direction values and __CastFrom, leaving instances without members. __CastFrom accepts a
 * number, which is cast as is, or one of the four names, and pushes the matching enum. Any other
 * argument raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIMMenuDirectionWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.MMenu.Direction), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.MMenu.Direction), L, translator, null, null, null,
			    null, null);

            // 5 counts the four values plus __CastFrom; keep it equal to the entries registered
            // before EndClassRegister.
            Utils.BeginClassRegister(typeof(UI.MUI.MMenu.Direction), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, -4, "LeftToRight", UI.MUI.MMenu.Direction.LeftToRight);
			Utils.RegisterObject(L, translator, -4, "RightToLeft", UI.MUI.MMenu.Direction.RightToLeft);
			Utils.RegisterObject(L, translator, -4, "BottomToTop", UI.MUI.MMenu.Direction.BottomToTop);
			Utils.RegisterObject(L, translator, -4, "TopToBottom", UI.MUI.MMenu.Direction.TopToBottom);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.MMenu.Direction), L, translator);
        }
		
		
		/// <summary>
		/// The attribute lets the Lua runtime call this static method through a native function
		/// pointer of the lua_CSFunction delegate type.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                // No check against declared members: -1 or 99 are cast and pushed like any valid
                // value.
                translator.PushUIMUIMMenuDirection(L, (UI.MUI.MMenu.Direction)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "LeftToRight")) 
                {
                    translator.PushUIMUIMMenuDirection(L, UI.MUI.MMenu.Direction.LeftToRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "RightToLeft")) 
                {
                    translator.PushUIMUIMMenuDirection(L, UI.MUI.MMenu.Direction.RightToLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BottomToTop")) 
                {
                    translator.PushUIMUIMMenuDirection(L, UI.MUI.MMenu.Direction.BottomToTop);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "TopToBottom")) 
                {
                    translator.PushUIMUIMMenuDirection(L, UI.MUI.MMenu.Direction.TopToBottom);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.MMenu.Direction!");
                }
            }
            else 
            {
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.MMenu.Direction! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
