/*
 * Makes UI.UICtrl.FloatNum.FNProCfgType usable from Lua under xLua. __Register gives instances no
 * members and fills the class table with the five values alpha, anchorePosX, anchorePosY, scaleXYZ
 * and maxnum, plus __CastFrom. __CastFrom converts a Lua number by direct cast or a member name by
 * exact comparison into this enum and pushes it through the state's ObjectTranslator. Every other
 * input raises a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIUICtrlFloatNumFNProCfgTypeWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Utils.BeginObjectRegister(typeof(UI.UICtrl.FloatNum.FNProCfgType), L, translator, 0, 0, 0, 0, -1);
			
			
            
			
			
			
			Utils.EndObjectRegister(typeof(UI.UICtrl.FloatNum.FNProCfgType), L, translator, null, null, null,
			    null, null);

            // 6 counts the five values plus __CastFrom; keep it in step with the calls below when
            // the enum changes.
            Utils.BeginClassRegister(typeof(UI.UICtrl.FloatNum.FNProCfgType), L, null, 6, 0, 0);
			Utils.RegisterObject(L, translator, -4, "alpha", UI.UICtrl.FloatNum.FNProCfgType.alpha);
			Utils.RegisterObject(L, translator, -4, "anchorePosX", UI.UICtrl.FloatNum.FNProCfgType.anchorePosX);
			Utils.RegisterObject(L, translator, -4, "anchorePosY", UI.UICtrl.FloatNum.FNProCfgType.anchorePosY);
			Utils.RegisterObject(L, translator, -4, "scaleXYZ", UI.UICtrl.FloatNum.FNProCfgType.scaleXYZ);
			Utils.RegisterObject(L, translator, -4, "maxnum", UI.UICtrl.FloatNum.FNProCfgType.maxnum);
			
			{
			    Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);
			}
			
			Utils.EndClassRegister(typeof(UI.UICtrl.FloatNum.FNProCfgType), L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER) 
            {
                // The cast does not check the range, so passing 100 pushes an FNProCfgType of 100
                // even if no member is declared with that value.
                translator.PushUIUICtrlFloatNumFNProCfgType(L, (UI.UICtrl.FloatNum.FNProCfgType)LuaAPI.xlua_tointeger(L, 1));
            }
            else if (LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING) 
            {
                // The comparison is against the names exactly as spelled in the enum, including
                // anchorePosX and anchorePosY; a differently spelled name fails.
                if (LuaAPI.xlua_is_eq_str(L, 1, "alpha")) 
                {
                    translator.PushUIUICtrlFloatNumFNProCfgType(L, UI.UICtrl.FloatNum.FNProCfgType.alpha);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "anchorePosX")) 
                {
                    translator.PushUIUICtrlFloatNumFNProCfgType(L, UI.UICtrl.FloatNum.FNProCfgType.anchorePosX);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "anchorePosY")) 
                {
                    translator.PushUIUICtrlFloatNumFNProCfgType(L, UI.UICtrl.FloatNum.FNProCfgType.anchorePosY);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "scaleXYZ")) 
                {
                    translator.PushUIUICtrlFloatNumFNProCfgType(L, UI.UICtrl.FloatNum.FNProCfgType.scaleXYZ);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "maxnum")) 
                {
                    translator.PushUIUICtrlFloatNumFNProCfgType(L, UI.UICtrl.FloatNum.FNProCfgType.maxnum);
                }
                else 
                {
                    return LuaAPI.luaL_error(L, "invalid string for UI.UICtrl.FloatNum.FNProCfgType!");
                }
            }
            else 
            {
                // luaL_error raises the error itself, so this return is never used to hand back a
                // value.
                return LuaAPI.luaL_error(L, "invalid lua type for UI.UICtrl.FloatNum.FNProCfgType! Expect number or string, got + " + LuaAPI.lua_type(L, 1));
            }
            return 1;
        }
		
		
		
		
		
		
    }
}
