/*
 * Registers UI.MUI.MMenu.Axis with xLua. Its class table gets Horizontal, Vertical and __CastFrom,
 * while instances get no members. __CastFrom maps a Lua number or member name onto the enum
 * through the state's ObjectTranslator.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIMMenuAxisWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Nothing is registered for instances: the zero counts here match the null arrays
            // given to EndObjectRegister.
            Utils.BeginObjectRegister(typeof(UI.MUI.MMenu.Axis), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.MMenu.Axis), L, translator, null, null, null,
			    null, null);

            Utils.BeginClassRegister(typeof(UI.MUI.MMenu.Axis), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Horizontal", UI.MUI.MMenu.Axis.Horizontal);
			Utils.RegisterObject(L, translator, -4, "Vertical", UI.MUI.MMenu.Axis.Vertical);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.MMenu.Axis), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                translator.PushUIMUIMMenuAxis(L, (UI.MUI.MMenu.Axis)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "Horizontal")) 
                {
                    translator.PushUIMUIMMenuAxis(L, UI.MUI.MMenu.Axis.Horizontal);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Vertical")) 
                {
                    translator.PushUIMUIMMenuAxis(L, UI.MUI.MMenu.Axis.Vertical);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.MMenu.Axis!");
                }
            }
            else 
            {
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.MMenu.Axis! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            // Reached only after one of the branches above has pushed a value. The 1 tells Lua
            // that one result is on the stack.
            return 1;
        }
		
		
		
		
		
		
    }
}
