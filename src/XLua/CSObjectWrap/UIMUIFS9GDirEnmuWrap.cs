/*
 * Makes the UI.MUI.FS9GDirEnmu enum usable from Lua under xLua. __Register attaches no instance
 * members, then fills the type's class table with the nine named values and a __CastFrom function.
 * Both methods fetch the ObjectTranslator for the Lua state L from the pool and use its typed push
 * to put enum values on the stack. Lua code either reads a value by name or calls __CastFrom with
 * a number or a member name.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIFS9GDirEnmuWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.FS9GDirEnmu), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.FS9GDirEnmu), L, translator, null, null, null,
			    null, null);

            // The 10 equals the nine values plus __CastFrom, so keep it in step if members change.
            // Every entry up to EndClassRegister targets stack slot -4, which assumes nothing else
            // is pushed in between.
            Utils.BeginClassRegister(typeof(UI.MUI.FS9GDirEnmu), L, null, 10, 0, 0);
			Utils.RegisterObject(L, translator, -4, "TopLeft", UI.MUI.FS9GDirEnmu.TopLeft);
			Utils.RegisterObject(L, translator, -4, "TopCenter", UI.MUI.FS9GDirEnmu.TopCenter);
			Utils.RegisterObject(L, translator, -4, "TopRight", UI.MUI.FS9GDirEnmu.TopRight);
			Utils.RegisterObject(L, translator, -4, "MidLeft", UI.MUI.FS9GDirEnmu.MidLeft);
			Utils.RegisterObject(L, translator, -4, "MidCenter", UI.MUI.FS9GDirEnmu.MidCenter);
			Utils.RegisterObject(L, translator, -4, "MidRight", UI.MUI.FS9GDirEnmu.MidRight);
			Utils.RegisterObject(L, translator, -4, "BotLeft", UI.MUI.FS9GDirEnmu.BotLeft);
			Utils.RegisterObject(L, translator, -4, "BotCenter", UI.MUI.FS9GDirEnmu.BotCenter);
			Utils.RegisterObject(L, translator, -4, "BotRight", UI.MUI.FS9GDirEnmu.BotRight);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.FS9GDirEnmu), L, translator);
        }
		
		
		/// <summary>
		/// Callable from native Lua as a lua_CSFunction. It inspects only argument 1 and returns 1,
		/// the number of results it pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Integers are cast without a range check, so 42 yields an FS9GDirEnmu value even if
            // no member is declared with 42.
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                translator.PushUIMUIFS9GDirEnmu(L, (UI.MUI.FS9GDirEnmu)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "TopLeft")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.TopLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "TopCenter")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.TopCenter);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "TopRight")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.TopRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MidLeft")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.MidLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MidCenter")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.MidCenter);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MidRight")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.MidRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BotLeft")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.BotLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BotCenter")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.BotCenter);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BotRight")) 
                {
                    translator.PushUIMUIFS9GDirEnmu(L, UI.MUI.FS9GDirEnmu.BotRight);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.FS9GDirEnmu!");
                }
            }
            else 
            {
                // Nil, tables, booleans and other types end here. The LuaTypes value is
                // concatenated by its enum name, so a table argument gives a message ending in
                // LUA_TTABLE.
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.FS9GDirEnmu! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
