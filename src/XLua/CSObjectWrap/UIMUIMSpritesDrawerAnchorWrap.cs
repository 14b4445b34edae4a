/*
 * Makes UI.MUI.MSpritesDrawer.Anchor available to Lua via xLua. Its class table gets Top, Center,
 * Bottom and a __CastFrom converter, and instances expose no members. __CastFrom pushes an Anchor
 * built from a number or an exact member name, using the ObjectTranslator looked up for the
 * calling state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIMUIMSpritesDrawerAnchorWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.MUI.MSpritesDrawer.Anchor), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.MUI.MSpritesDrawer.Anchor), L, translator, null, null, null,
			    null, null);

            // 4 is the three anchors plus __CastFrom, added at the same -4 stack slot.
            Utils.BeginClassRegister(typeof(UI.MUI.MSpritesDrawer.Anchor), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "Top", UI.MUI.MSpritesDrawer.Anchor.Top);
			Utils.RegisterObject(L, translator, -4, "Center", UI.MUI.MSpritesDrawer.Anchor.Center);
			Utils.RegisterObject(L, translator, -4, "Bottom", UI.MUI.MSpritesDrawer.Anchor.Bottom);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.MUI.MSpritesDrawer.Anchor), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                translator.PushUIMUIMSpritesDrawerAnchor(L, (UI.MUI.MSpritesDrawer.Anchor)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                // Matching is by exact name, so "top" or " Center" reach the error branch below.
                if (LuaAPI.xlua_is_eq_str(L, 1, "Top")) 
                {
                    translator.PushUIMUIMSpritesDrawerAnchor(L, UI.MUI.MSpritesDrawer.Anchor.Top);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Center")) 
                {
                    translator.PushUIMUIMSpritesDrawerAnchor(L, UI.MUI.MSpritesDrawer.Anchor.Center);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Bottom")) 
                {
                    translator.PushUIMUIMSpritesDrawerAnchor(L, UI.MUI.MSpritesDrawer.Anchor.Bottom);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.MUI.MSpritesDrawer.Anchor!");
                }
            }
            else 
            {
                // Called with no argument, argument 1 is nil, so the call ends here too. The
                // message ends with the LuaTypes name, such as LUA_TNIL.
                return LuaAPI.luaL_error(L, "invalid lua type for UI.MUI.MSpritesDrawer.Anchor! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
