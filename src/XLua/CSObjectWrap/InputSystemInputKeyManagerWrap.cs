/*
 * Makes InputSystem.InputKeyManager usable from Lua through xLua. __Register installs nine
 * instance methods and a read-write Lock property on the instance metatable, plus a class table
 * whose call builds a manager with no arguments. Each method callback reads the manager from stack
 * index 1 and its arguments from the following indexes in a fixed order, with the key code first
 * and the handler second where both appear. It then calls the C# method and returns 0, since none
 * of them push a result. No method callback checks argument count or type before converting, and
 * anything that throws during conversion or the call becomes a Lua error with the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class InputSystemInputKeyManagerWrap 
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
        
		
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(InputSystem.InputKeyManager);
			// The counts are 0 metamethods, 9 methods, 1 getter and 1 setter, matching the
			// RegisterFunc calls below. Keep them in step when the registrations change.
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 1, 1, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddKeyDownEvent", _m_AddKeyDownEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddKeyUpEvent", _m_AddKeyUpEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddKeyEvent", _m_AddKeyEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveKeyDownEvent", _m_RemoveKeyDownEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveKeyUpEvent", _m_RemoveKeyUpEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveKeysEvent", _m_RemoveKeysEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RegisterAllKeyEvent", _m_RegisterAllKeyEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnregisterAllKeyEvent", _m_UnregisterAllKeyEvent);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Notify", _m_Notify);
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Lock", _g_get_Lock);
            
			
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Lock", _s_set_Lock);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table gets __CreateInstance as its constructor, one class field and no
		    // static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Argument 1 is the class table itself, so a count of 1 is the no-argument call
                // InputKeyManager(). Any other count falls through to the error.
                if(__gen_param_count == 1 )
                {
                    
                    InputSystem.InputKeyManager __cs_ret = new InputSystem.InputKeyManager();
                    translator.Push(L, __cs_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the count matches no constructor. For example, InputKeyManager(1) gives
            // a count of 2 and ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to InputSystem.InputKeyManager constructor!");
            
        }
        
		
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddKeyDownEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Index 1 is the manager named before the colon, as in mgr:AddKeyDownEvent(key,
                // func). A value of the wrong type makes the cast or the call throw, which the
                // catch reports.
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // translator.Get converts the Lua value at index 2 into a UnityEngine.KeyCode. No
                // type or count check is made first.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
                // The handler is read from index 3, so the Lua argument order is key first, then
                // function.
                InputSystem.OnKeyEvent func = translator.GetDelegate<InputSystem.OnKeyEvent>(L, 3);
            
            
			
                {
                    gen_to_be_invoked.AddKeyDownEvent( Key, func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                // Any exception from converting the key or handler, or from the call itself,
                // becomes a Lua error that Lua code can trap with pcall.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddKeyUpEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // Same layout as AddKeyDownEvent: the key is at index 2 and the handler at index
                // 3, converted the same way.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
                InputSystem.OnKeyEvent func = translator.GetDelegate<InputSystem.OnKeyEvent>(L, 3);
            
            
			
                {
                    gen_to_be_invoked.AddKeyUpEvent( Key, func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddKeyEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // Same key-then-handler layout as the other two Add callbacks. Only the C# method
                // called differs.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
                InputSystem.OnKeyEvent func = translator.GetDelegate<InputSystem.OnKeyEvent>(L, 3);
            
            
			
                {
                    gen_to_be_invoked.AddKeyEvent( Key, func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveKeyDownEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // Only the key at index 2 is read and passed on; this removal takes no handler
                // argument.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
            
            
			
                {
                    gen_to_be_invoked.RemoveKeyDownEvent( Key );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveKeyUpEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // Same single-key layout as RemoveKeyDownEvent.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
            
            
			
                {
                    gen_to_be_invoked.RemoveKeyUpEvent( Key );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveKeysEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // Same single-key layout as the other removal callbacks. The key is converted by
                // translator.Get with no prior check.
                UnityEngine.KeyCode Key;translator.Get(L, 2, out Key);
            
            
			
                {
                    gen_to_be_invoked.RemoveKeysEvent( Key );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RegisterAllKeyEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // This method takes only a handler, at index 2, with no key argument.
                InputSystem.OnKeyEvent func = translator.GetDelegate<InputSystem.OnKeyEvent>(L, 2);
            
            
			
                {
                    gen_to_be_invoked.RegisterAllKeyEvent( func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UnregisterAllKeyEvent(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // The handler passed for unregistering is built from the Lua value by the same
                // GetDelegate call that RegisterAllKeyEvent uses.
                InputSystem.OnKeyEvent func = translator.GetDelegate<InputSystem.OnKeyEvent>(L, 2);
            
            
			
                {
                    gen_to_be_invoked.UnregisterAllKeyEvent( func );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Notify(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
            
            
			
                {
                    // Notify is forwarded with no arguments. Only the target at index 1 is read.
                    gen_to_be_invoked.Notify(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
        
        
        
        
        
        

        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Lock(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            		
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // The getter reads the manager from index 1 and pushes Lock as a Lua boolean,
                // returning 1 for that single value.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.Lock);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Lock(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
                
                InputSystem.InputKeyManager gen_to_be_invoked = (InputSystem.InputKeyManager)translator.FastGetCSObj(L, 1);
                // lua_toboolean applies Lua truthiness to the value at index 2. mgr.Lock = nil
                // stores false, while mgr.Lock = 0 stores true.
                gen_to_be_invoked.Lock = LuaAPI.lua_toboolean(L, 2);
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
    }
}
