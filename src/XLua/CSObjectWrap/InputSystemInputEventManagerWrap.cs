/*
 * Makes InputSystem.InputEventManager usable from Lua through xLua. __Register installs three
 * instance methods, five property getters and four setters on the instance metatable. KeyMgr has a
 * getter but no setter, so it is read-only from Lua. A class table is also registered, and calling
 * it with no arguments constructs a new manager. Each callback finds the ObjectTranslator for the
 * Lua state, reads the target manager from stack index 1 and any arguments from the following
 * indexes, then forwards to the C# member. It returns the number of values it pushed, and any C#
 * exception becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class InputSystemInputEventManagerWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction cachedCallback0 = null;             

        
        private static XLua.LuaDLL.lua_CSFunction cachedCallback1 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback2 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback3 = null;             
        
        
        private static XLua.LuaDLL.lua_CSFunction cachedCallback4 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback5 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback6 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback7 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback8 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback9 = null;             
        
        private static XLua.LuaDLL.lua_CSFunction cachedCallback10 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback11 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback12 = null;             
        
		
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(InputSystem.InputEventManager);
			// The counts are 0 metamethods, 3 methods, 5 getters and 4 setters, matching the
			// RegisterFunc calls below. Update them together with the registrations.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 5, 4, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddInputEvent", _m_AddInputEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveInputEvent", _m_RemoveInputEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "fDoubleClickedTimeLimit", _g_get_fDoubleClickedTimeLimit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "KeyMgr", _g_get_KeyMgr);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bUseTouch", _g_get_bUseTouch);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bUseMouse", _g_get_bUseMouse);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bUseKeyBoard", _g_get_bUseKeyBoard);
            
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "fDoubleClickedTimeLimit", _s_set_fDoubleClickedTimeLimit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bUseTouch", _s_set_bUseTouch);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bUseMouse", _s_set_bUseMouse);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bUseKeyBoard", _s_set_bUseKeyBoard);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The constructor is __CreateInstance, with one class field and no static getters or
		    // setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The class table itself arrives as argument 1 when it is called, so a count of 1
                // means InputEventManager() with no arguments, which is the only form accepted.
                if(__gen_param_count == 1 )
                {
                    
                    InputSystem.InputEventManager __cs_ret = new InputSystem.InputEventManager();
                    translator.Push(L, __cs_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the argument count matches no constructor. For example,
            // InputEventManager(5) gives a count of 2 and ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to InputSystem.InputEventManager constructor!");
            
        }
        
		
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddInputEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Index 1 is the manager named before the colon in mgr:AddInputEvent(...). A value
                // of another type makes the cast or the call throw, which ends in the catch below.
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
			
			
            
            
                // The two overloads are told apart by argument count and type.
                // mgr:AddInputEvent(f, true) gives a count of 3 and takes this branch, while
                // mgr:AddInputEvent(f) gives 2 and takes the next one. The third value must be a
                // real Lua boolean, so mgr:AddInputEvent(f, nil) counts 3, matches neither branch
                // and ends in the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<InputSystem.InputEvent>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)) 
                {
                    // Assignable has already confirmed that index 2 can become an InputEvent, so
                    // GetDelegate converts the Lua value into that delegate type here.
                    InputSystem.InputEvent func = translator.GetDelegate<InputSystem.InputEvent>(L, 2);
                    bool bPassThrough = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.AddInputEvent( func, bPassThrough );
                    
                    
                    return 0;
                }
                // With no flag given, the single-argument C# overload is called and the manager
                // applies its own handling for the pass-through setting.
                if(gen_param_count == 2&& translator.Assignable<InputSystem.InputEvent>(L, 2)) 
                {
                    InputSystem.InputEvent func = translator.GetDelegate<InputSystem.InputEvent>(L, 2);
                    
                    gen_to_be_invoked.AddInputEvent( func );
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither overload matches, for example when the function is missing, the
            // argument is not convertible to InputEvent, or the flag is not a boolean.
            return LuaAPI.luaL_error(L, "invalid arguments to InputSystem.InputEventManager.AddInputEvent!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveInputEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // Unlike AddInputEvent, no count or type check is made. The value at index 2 is
                // converted with the same GetDelegate call that AddInputEvent uses.
                InputSystem.InputEvent func = translator.GetDelegate<InputSystem.InputEvent>(L, 2);
            
            
			
                {
                    gen_to_be_invoked.RemoveInputEvent( func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Update(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
            
            
			
                {
                    // Update is forwarded with no arguments and no result. Only the target at
                    // index 1 is read.
                    gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_fDoubleClickedTimeLimit(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // Getters receive the object at index 1, push exactly one value and return 1. The
                // float field is pushed as a Lua number.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.fDoubleClickedTimeLimit);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_KeyMgr(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // KeyMgr goes through translator.Push rather than a primitive push, so Lua
                // receives it as a wrapped C# object and uses the registration for its own type.
                translator.Push(L, gen_to_be_invoked.KeyMgr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_bUseTouch(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // The bool is pushed as a Lua true or false.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bUseTouch);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_bUseMouse(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bUseMouse);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_bUseKeyBoard(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bUseKeyBoard);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_fDoubleClickedTimeLimit(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
                
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // Setters receive the new value at index 2. lua_tonumber yields a double that is
                // narrowed to float, so setting 0.3 from Lua reads back as about 0.30000001.
                gen_to_be_invoked.fDoubleClickedTimeLimit = (float)LuaAPI.lua_tonumber(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_bUseTouch(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
                
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness, where only nil and false give false. So
                // mgr.bUseTouch = 0 stores true, and mgr.bUseTouch = nil stores false.
                gen_to_be_invoked.bUseTouch = LuaAPI.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_bUseMouse(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
                
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // Same truthiness rule as bUseTouch: any non-nil, non-false value stores true.
                gen_to_be_invoked.bUseMouse = LuaAPI.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_bUseKeyBoard(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
                
                InputSystem.InputEventManager gen_to_be_invoked = (InputSystem.InputEventManager)translator.FastGetCSObj(L, 1);
                // Same truthiness rule as the other flag setters. No type check is made on the
                // value at index 2.
                gen_to_be_invoked.bUseKeyBoard = LuaAPI.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
