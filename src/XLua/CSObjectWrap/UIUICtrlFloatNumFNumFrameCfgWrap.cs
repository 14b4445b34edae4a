/*
 * Exposes UI.UICtrl.FloatNum.FNumFrameCfg to Lua through xLua. Instances get the Init and
 * RefreshPros methods and read and write access to the duration and proCfgs fields. The class
 * table offers a constructor that takes no arguments. Each callback resolves the ObjectTranslator
 * for the Lua state, takes the instance from stack slot 1, reads any value from slot 2, and turns
 * C# exceptions into Lua errors.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using LuaDLL = XLua.LuaDLL.Lua;
    public class UIUICtrlFloatNumFNumFrameCfgWrap
    {
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        	System.Type type = typeof(UI.UICtrl.FloatNum.FNumFrameCfg);
        	// The counts 0, 2, 2, 2 (metamethods, methods, getters, setters) match the
        	// RegisterFunc calls up to EndObjectRegister and must change together with them.
        	Utils.BeginObjectRegister(type, L, translator, 0, 2, 2, 2);
        	
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshPros", _m_RefreshPros);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "duration", _g_get_duration);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "proCfgs", _g_get_proCfgs);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "duration", _s_set_duration);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "proCfgs", _s_set_proCfgs);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // Registers no static getters or setters (counts 0 and 0), so the class table serves
		    // only to construct instances.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A size of 1 means only the class table reached the call; passing any constructor
			    // argument leads to the invalid-arguments error below.
			    if(LuaDLL.lua_gettop(L) == 1)
			    {
                    UI.UICtrl.FloatNum.FNumFrameCfg gen_ret = new UI.UICtrl.FloatNum.FNumFrameCfg();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached whenever the argument count does not match the single constructor form.
            return LuaDLL.luaL_error(L, "invalid arguments to UI.UICtrl.FloatNum.FNumFrameCfg constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // If slot 1 is not an FNumFrameCfg the cast throws and the catch reports it to
                // Lua.
                UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                
                gen_to_be_invoked.Init(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RefreshPros(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                // The item is read from slot 2 and converted to FNumItem through the translator
                // before RefreshPros receives it.
                UI.UICtrl.FloatNum.FNumItem _fnItem = (UI.UICtrl.FloatNum.FNumItem)translator.GetObject(L, 2, typeof(UI.UICtrl.FloatNum.FNumItem));
                
                gen_to_be_invoked.RefreshPros( _fnItem );
                
                
                
                // Returns 0 because RefreshPros gives Lua no values back.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_duration(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                // The float duration is widened to a Lua number, which is a double, and pushed as
                // one result.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.duration);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_proCfgs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                // Pushes the proCfgs array of the instance in slot 1 as one Lua value.
                translator.Push(L, gen_to_be_invoked.proCfgs);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_duration(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                // The Lua number in slot 2 is narrowed to float, so a value such as 0.1 is stored
                // as about 0.100000001.
                gen_to_be_invoked.duration = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_proCfgs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumFrameCfg gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumFrameCfg)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted to an FNumProCfg array and assigned to proCfgs.
                gen_to_be_invoked.proCfgs = (UI.UICtrl.FloatNum.FNumProCfg[])translator.GetObject(L, 2, typeof(UI.UICtrl.FloatNum.FNumProCfg[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because they leave no values for Lua.
            return 0;
        }
    }
}
