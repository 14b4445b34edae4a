/*
 * Exposes UI.UICtrl.FloatNum.FNumCtrl to Lua through xLua. __Register fills the instance tables
 * with five methods and the fnCfgs field. It fills the class table with a constructor, the static
 * Init method and static fields, binding each Lua name to one of the callbacks below. Each
 * callback finds the ObjectTranslator for the Lua state, reads its arguments from fixed stack
 * slots, calls the C# member, pushes any result and returns how many values it left for Lua. Any
 * C# exception raised on the way becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using LuaDLL = XLua.LuaDLL.Lua;
    public class UIUICtrlFloatNumFNumCtrlWrap
    {
        /// <summary>
        /// Must run on a Lua state before Lua code can reach the type's members by name; each name
        /// maps to exactly one callback in this class.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
        	System.Type type = typeof(UI.UICtrl.FloatNum.FNumCtrl);
        	// The counts 0, 5, 1, 1 (metamethods, methods, getters, setters) match the
        	// RegisterFunc calls before EndObjectRegister, so adding or removing an instance
        	// member means changing both the call and the count.
        	Utils.BeginObjectRegister(type, L, translator, 0, 5, 1, 1);
        	
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFNCfg", _m_GetFNCfg);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play", _m_Play);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFnItemEnd", _m_OnFnItemEnd);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CalScaleByDistance", _m_CalScaleByDistance);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAll", _m_StopAll);
			
			
			// fnCfgs is an instance field, so its getter and setter sit in the object tables and
			// expect the instance in stack slot 1.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "fnCfgs", _g_get_fnCfgs);
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "fnCfgs", _s_set_fnCfgs);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // The static getter count 5 and setter count 4 match the calls below; instance gets a
		    // getter but no setter, so Lua can read it but not assign it.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 5, 4);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "Init", _m_Init_xlua_st_);
        	
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "instance", _g_get_instance);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "maxDisWhenScale1", _g_get_maxDisWhenScale1);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "minDisWhenMinScale", _g_get_minDisWhenMinScale);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "minScaleByDis", _g_get_minScaleByDis);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "posOnStop", _g_get_posOnStop);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "maxDisWhenScale1", _s_set_maxDisWhenScale1);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "minDisWhenMinScale", _s_set_minDisWhenMinScale);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "minScaleByDis", _s_set_minScaleByDis);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "posOnStop", _s_set_posOnStop);
            
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // A Lua call on the class table passes that table as the first argument, so a
			    // stack size of 1 means no constructor arguments; any extra argument skips this
			    // branch and ends in the invalid-arguments error.
			    if(LuaDLL.lua_gettop(L) == 1)
			    {
                    UI.UICtrl.FloatNum.FNumCtrl gen_ret = new UI.UICtrl.FloatNum.FNumCtrl();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error, so the Lua caller sees the message rather than a
                // normal return value.
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack holds something other than exactly one value.
            return LuaDLL.luaL_error(L, "invalid arguments to UI.UICtrl.FloatNum.FNumCtrl constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Init_xlua_st_(RealStatePtr L)
        {
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // Init is static, so no instance sits in slot 1 and the panel argument is read
                    // from slot 1 instead.
                    UI.MUI.MPanel _mgr = (UI.MUI.MPanel)translator.GetObject(L, 1, typeof(UI.MUI.MPanel));
                    
                    UI.UICtrl.FloatNum.FNumCtrl.Init( _mgr );
                    
                    
                    
                    // Returns 0 because Init gives Lua no values back.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetFNCfg(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Slot 1 is the object the method was called on; if it holds another C# type the
                // cast throws, and the catch turns that into a Lua error.
                UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                int _num = LuaAPI.xlua_tointeger(L, 2);
                
                    UI.UICtrl.FloatNum.FNumCfg gen_ret = gen_to_be_invoked.GetFNCfg( _num );
                    // The FNumCfg result is pushed as a C# object reference for Lua, and the
                    // return of 1 tells Lua one value is on the stack.
                    translator.Push(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Play(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                // Vector3 is a struct, so it is read through the translator's out-parameter Get
                // rather than GetObject with a cast.
                UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                int _num = LuaAPI.xlua_tointeger(L, 3);
                string _ca_path = LuaAPI.lua_tostring(L, 4);
                // Follows Lua truthiness: nil and false give false, while any other value,
                // including 0 or an empty string, gives true.
                bool _enableUICam = LuaAPI.lua_toboolean(L, 5);
                
                gen_to_be_invoked.Play( _pos, _num, _ca_path, _enableUICam );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnFnItemEnd(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                // The item is read from slot 2 and converted to FNumItem through the translator
                // before being handed to the instance.
                UI.UICtrl.FloatNum.FNumItem _fnItem = (UI.UICtrl.FloatNum.FNumItem)translator.GetObject(L, 2, typeof(UI.UICtrl.FloatNum.FNumItem));
                
                gen_to_be_invoked.OnFnItemEnd( _fnItem );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalScaleByDistance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                // Lua numbers are doubles, so the cast to float narrows the value; for example 0.1
                // becomes the nearest float, about 0.100000001.
                float _distance = (float)LuaAPI.lua_tonumber(L, 2);
                
                    float gen_ret = gen_to_be_invoked.CalScaleByDistance( _distance );
                    // The float result is widened back to a double when pushed, so Lua may see
                    // small extra digits.
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    
                    return 1;
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_StopAll(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                
                // StopAll takes no arguments, so only slot 1 is read.
                gen_to_be_invoked.StopAll(  );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_instance(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Pushes the static instance field; the return of 1 after the try covers the
                // normal path, while the catch returns through luaL_error.
                translator.Push(L, UI.UICtrl.FloatNum.FNumCtrl.instance);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_fnCfgs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                // Pushes the current fnCfgs array of the instance in slot 1 as one Lua value.
                translator.Push(L, gen_to_be_invoked.fnCfgs);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_maxDisWhenScale1(RealStatePtr L)
        {
		    try {
                // A plain float needs no translator, so it is pushed straight as a Lua number.
                LuaAPI.lua_pushnumber(L, UI.UICtrl.FloatNum.FNumCtrl.maxDisWhenScale1);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_minDisWhenMinScale(RealStatePtr L)
        {
		    try {
                LuaAPI.lua_pushnumber(L, UI.UICtrl.FloatNum.FNumCtrl.minDisWhenMinScale);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_minScaleByDis(RealStatePtr L)
        {
		    try {
                LuaAPI.lua_pushnumber(L, UI.UICtrl.FloatNum.FNumCtrl.minScaleByDis);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_posOnStop(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Vector2 has its own push method on the translator instead of the general Push.
                translator.PushUnityEngineVector2(L, UI.UICtrl.FloatNum.FNumCtrl.posOnStop);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_fnCfgs(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			    UI.UICtrl.FloatNum.FNumCtrl gen_to_be_invoked = (UI.UICtrl.FloatNum.FNumCtrl)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted to an FNumCfg array and assigned to the field
                // of the instance in slot 1.
                gen_to_be_invoked.fnCfgs = (UI.UICtrl.FloatNum.FNumCfg[])translator.GetObject(L, 2, typeof(UI.UICtrl.FloatNum.FNumCfg[]));
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_maxDisWhenScale1(RealStatePtr L)
        {
		    try {
                // Static setters take the new value from slot 1 because no instance is passed; the
                // same double-to-float narrowing as in CalScaleByDistance applies.
                UI.UICtrl.FloatNum.FNumCtrl.maxDisWhenScale1 = (float)LuaAPI.lua_tonumber(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_minDisWhenMinScale(RealStatePtr L)
        {
		    try {
                UI.UICtrl.FloatNum.FNumCtrl.minDisWhenMinScale = (float)LuaAPI.lua_tonumber(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_minScaleByDis(RealStatePtr L)
        {
		    try {
                UI.UICtrl.FloatNum.FNumCtrl.minScaleByDis = (float)LuaAPI.lua_tonumber(L, 1);
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_posOnStop(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // The Vector2 is read into a local through the out parameter, then assigned to the
                // static field.
                UnityEngine.Vector2 gen_value;translator.Get(L, 1, out gen_value);
				UI.UICtrl.FloatNum.FNumCtrl.posOnStop = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
