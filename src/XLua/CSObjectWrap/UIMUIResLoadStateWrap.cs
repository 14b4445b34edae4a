/*
 * Exposes UI.MUI.ResLoadState to Lua through xLua. It registers the four states Empty, Loading,
 * LoadedSuccess and LoadError plus a __CastFrom converter on the class table. Instances get no
 * members. __CastFrom reads argument 1 and pushes the matching state, or raises a Lua error for an
 * unknown name or a type other than number or string.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIResLoadStateWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.ResLoadState), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.ResLoadState), L, translator, null, null, null,
			    null, null);

            // 5 is the four states plus __CastFrom, registered in this order at stack slot -4.
            Utils.BeginClassRegister(typeof(UI.MUI.ResLoadState), L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Empty", UI.MUI.ResLoadState.Empty);
			Utils.RegisterObject(L, translator, -4, "Loading", UI.MUI.ResLoadState.Loading);
			Utils.RegisterObject(L, translator, -4, "LoadedSuccess", UI.MUI.ResLoadState.LoadedSuccess);
			Utils.RegisterObject(L, translator, -4, "LoadError", UI.MUI.ResLoadState.LoadError);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.ResLoadState), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                // Any integer is accepted here, so a number that matches no declared state still
                // comes back as a ResLoadState.
                translator.PushUIMUIResLoadState(L, (UI.MUI.ResLoadState)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "Empty")) 
                {
                    translator.PushUIMUIResLoadState(L, UI.MUI.ResLoadState.Empty);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Loading")) 
                {
                    translator.PushUIMUIResLoadState(L, UI.MUI.ResLoadState.Loading);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LoadedSuccess")) 
                {
                    translator.PushUIMUIResLoadState(L, UI.MUI.ResLoadState.LoadedSuccess);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LoadError")) 
                {
                    translator.PushUIMUIResLoadState(L, UI.MUI.ResLoadState.LoadError);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.ResLoadState!");
                }
            }
            else 
            {
                // Booleans, tables, userdata and nil all land here. The message names the received
                // LuaTypes value, for example LUA_TBOOLEAN for true.
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.ResLoadState! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
