/*
 * Makes IDCreator callable from Lua through xLua. __Register builds the instance metatable with
 * the GetID, RecoverID and Clear methods, and a class table whose call creates a new IDCreator.
 * Each callback looks up the ObjectTranslator for the Lua state, takes the target object from
 * stack index 1, calls the C# member and pushes any result. A C# exception is turned into a Lua
 * error whose text begins with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    public class IDCreatorWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction cachedCallback0 = null;             

        
        private static XLua.LuaDLL.lua_CSFunction cachedCallback1 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback2 = null;             
        private static XLua.LuaDLL.lua_CSFunction cachedCallback3 = null;             
        
		
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(IDCreator);
			// The counts passed here are 0 metamethods, 3 methods, 0 getters and 0 setters, which
			// match the RegisterFunc calls below; keep them in step when a member is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetID", _m_GetID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RecoverID", _m_RecoverID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clear", _m_Clear);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The class table uses __CreateInstance as its constructor and declares one class
		    // field with no static getters or setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Calling the class table passes the table itself as argument 1, so a count of 1
                // means IDCreator() with no arguments. Any other count falls through to the
                // invalid-arguments error.
                if(__gen_param_count == 1 )
                {
                    
                    IDCreator __cs_ret = new IDCreator();
                    translator.Push(L, __cs_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception __gen_e) {
                // The exception text is joined to the prefix, so Lua code using pcall receives the
                // full C# message and stack trace as the error value.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to IDCreator constructor!");
            
        }
        
		
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetID(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Stack index 1 holds the object the method was called on, as in obj:GetID(). A
                // value that is not an IDCreator makes the cast or the call throw, and the catch
                // reports that as a Lua error.
                IDCreator gen_to_be_invoked = (IDCreator)translator.FastGetCSObj(L, 1);
            
            
			
                {
                    int __gen_ret = gen_to_be_invoked.GetID(  );
                    // The int id goes back to Lua as an integer, and returning 1 tells Lua there
                    // is one result.
                    LuaAPI.xlua_pushinteger(L, __gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RecoverID(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                IDCreator gen_to_be_invoked = (IDCreator)translator.FastGetCSObj(L, 1);
                // The id to recover is read from stack index 2 with no check of the argument count
                // or type beforehand.
                int _id = LuaAPI.xlua_tointeger(L, 2);
            
            
			
                {
                    gen_to_be_invoked.RecoverID( _id );
                    
                    
                    
                    // Returning 0 means the call hands no values back to Lua.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Clear(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);            
            try {
            			int gen_param_count = LuaAPI.lua_gettop(L);
            
                IDCreator gen_to_be_invoked = (IDCreator)translator.FastGetCSObj(L, 1);
            
            
			
                {
                    // Clear takes no arguments beyond the target at index 1 and pushes nothing.
                    gen_to_be_invoked.Clear(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
    }
}
