/*
 * Lets Lua scripts create LocalMouseClickData objects and read or write its three fields, flag,
 * obj1 and obj2, through xLua. __Register fills the instance getter and setter tables with one
 * callback per field and installs a no-argument constructor. Each getter takes the object from
 * stack slot 1 and pushes one value. Each setter takes the object from slot 1 and the new value
 * from slot 2 and pushes nothing. Errors inside any callback become Lua errors carrying the
 * exception text.
 */
using UnityEngine;
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class LocalMouseClickDataWrap 
    {
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LocalMouseClickData);
			// No meta-methods or methods, plus 3 getters and 3 setters, matching the six
			// RegisterFunc calls below; adding a field means updating these counts.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 3, 3, -1);
			
			
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "flag", _g_get_flag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "obj1", _g_get_obj1);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "obj2", _g_get_obj2);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "flag", _s_set_flag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "obj1", _s_set_obj1);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "obj2", _s_set_obj2);
            
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // No static getters or setters are registered, so the class table serves only as the
		    // constructor.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			Utils.EndClassRegister(type, L, translator);
        }

        

        
		/// <summary>
		/// Only a bare call, where the stack holds just the class table, creates an object. Passing
		/// any argument leads to the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    LocalMouseClickData gen_ret = new LocalMouseClickData();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LocalMouseClickData constructor!");
            
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_flag(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                // flag goes through the translator's ECursorLevel-specific push rather than the
                // generic PushAny used for obj1 and obj2.
                translator.PushECursorLevel(L, gen_to_be_invoked.flag);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_obj1(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                // PushAny picks the Lua representation from the runtime type of obj1, so a null
                // field reaches Lua as nil.
                translator.PushAny(L, gen_to_be_invoked.obj1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_obj2(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                translator.PushAny(L, gen_to_be_invoked.obj2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_flag(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is converted to ECursorLevel by the translator. The setter
                // returns 0 because an assignment yields no Lua result.
                ECursorLevel gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.flag = gen_value;
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_obj1(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                // Any Lua value is accepted because the target type is object. The translator
                // converts whatever is in slot 2 instead of rejecting it.
                gen_to_be_invoked.obj1 = translator.GetObject(L, 2, typeof(object));
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_obj2(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                LocalMouseClickData gen_to_be_invoked = (LocalMouseClickData)translator.FastGetCSObj(L, 1);
                // obj2 follows the same rule as obj1: whatever sits in slot 2 is stored with no
                // type test.
                gen_to_be_invoked.obj2 = translator.GetObject(L, 2, typeof(object));
            
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
