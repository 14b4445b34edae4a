/*
 * Exposes LineEffect.LineObject to Lua with five instance methods. Each method reads the receiver
 * from stack slot 1 and forwards the call to the C# method, and any C# exception comes back as a
 * Lua error. Lua cannot create instances because the registered constructor always raises an
 * error, so objects must be handed to Lua from C#. Unlike the follow-object binding, SetData reads
 * its seven arguments by position with no count or type test.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using UnityObject = UnityEngine.Object;

namespace XLua.CSObjectWrap
{
    public class LineEffectLineObjectWrap 
    {
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LineEffect.LineObject);
			// The 5 sizes the method table for the five RegisterFunc calls, and the two must
			// change together.
			Utils.BeginObjectRegister(type, L, translator, 0, 5, 0, 0, -1);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetData", _m_SetData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Recover", _m_Recover);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Disappearance", _m_Disappearance);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Releaser", _m_Releaser);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
				null, null);
			// A creator is registered so that calling the class table gives a clear error rather
			// than failing silently.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            // Every Lua call of the class table ends here, whatever arguments are given.
            return LuaAPI.luaL_error(L, "LineEffect.LineObject does not have a constructor!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetData(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
					// There is no argument count check: slots 2 to 8 are read immediately, so
					// missing trailing arguments are not rejected.
					LineEffect.LineObject gen_to_be_invoked = (LineEffect.LineObject)translator.FastGetCSObj(L, 1);
                    LogicObjectBase anchorObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                    // The Lua-side order is anchor, height, effect, sound, border, inBorder,
                    // speed, so height is slot 3 and speed is last at slot 8. lua_tonumber gives 0
                    // for an absent or non-numeric slot, and lua_tostring gives null for nil. As a
                    // result, obj:SetData(anchor, 2) runs with height 2, null names and speed 0.
                    float height = (float)LuaAPI.lua_tonumber(L, 3);
                    string effect = LuaAPI.lua_tostring(L, 4);
                    string sound = LuaAPI.lua_tostring(L, 5);
                    string borderEffect = LuaAPI.lua_tostring(L, 6);
                    string inBorderEffect = LuaAPI.lua_tostring(L, 7);
                    float speed = (float)LuaAPI.lua_tonumber(L, 8);
                    
                    gen_to_be_invoked.SetData( anchorObject, height, effect, sound, borderEffect, inBorderEffect, speed );
                    
                    
                    
                    return 0;
                }
                
                
            }
            catch(Exception gen_e) {
                // Exceptions from argument conversion or from SetData itself are returned as Lua
                // errors.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Update(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
                    // Update ignores any arguments after the receiver.
                    LineEffect.LineObject gen_to_be_invoked = (LineEffect.LineObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Recover(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
                    // Recover, Disappearance and Releaser each read only the receiver and return
                    // no results to Lua.
                    LineEffect.LineObject gen_to_be_invoked = (LineEffect.LineObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Recover(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Disappearance(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
                    LineEffect.LineObject gen_to_be_invoked = (LineEffect.LineObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Disappearance(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Releaser(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
                    // The wrapper keeps no state and enforces no call order, so repeated or
                    // out-of-order calls go straight through to the object.
                    LineEffect.LineObject gen_to_be_invoked = (LineEffect.LineObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Releaser(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
    }
}
