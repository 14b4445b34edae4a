/*
 * Exposes UI.MUI.MList.Direction to Lua through xLua. __Register puts the four direction values
 * and a __CastFrom function into the class table and gives instances no members. __CastFrom
 * converts its first argument, either a number or an exact member name, into the enum and pushes
 * it. Any other input raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIMListDirectionWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.MList.Direction), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.MList.Direction), L, translator, null, null, null,
			    null, null);

            // 5 is the four directions plus __CastFrom; it must track the RegisterObject and
            // RegisterFunc calls that follow.
            Utils.BeginClassRegister(typeof(UI.MUI.MList.Direction), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, -4, "LeftToRight", UI.MUI.MList.Direction.LeftToRight);
			Utils.RegisterObject(L, translator, -4, "RightToLeft", UI.MUI.MList.Direction.RightToLeft);
			Utils.RegisterObject(L, translator, -4, "BottomToTop", UI.MUI.MList.Direction.BottomToTop);
			Utils.RegisterObject(L, translator, -4, "TopToBottom", UI.MUI.MList.Direction.TopToBottom);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.MList.Direction), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                translator.PushUIMUIMListDirection(L, (UI.MUI.MList.Direction)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                // Names are tested in order and must match exactly. A numeric string such as "2"
                // arrives as LUA_TSTRING, so it lands in this chain and fails instead of being
                // cast.
                if (LuaAPI.xlua_is_eq_str(L, 1, "LeftToRight")) 
                {
                    translator.PushUIMUIMListDirection(L, UI.MUI.MList.Direction.LeftToRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "RightToLeft")) 
                {
                    translator.PushUIMUIMListDirection(L, UI.MUI.MList.Direction.RightToLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BottomToTop")) 
                {
                    translator.PushUIMUIMListDirection(L, UI.MUI.MList.Direction.BottomToTop);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "TopToBottom")) 
                {
                    translator.PushUIMUIMListDirection(L, UI.MUI.MList.Direction.TopToBottom);
                }
                else 
                {
                    // luaL_error raises a Lua error and does not come back normally; the return
                    // only satisfies the int signature.
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.MList.Direction!");
                }
            }
            else 
            {
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.MList.Direction! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
