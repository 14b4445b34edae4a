/*
 * Exposes UI.MUI.MFSCon to Lua. __Register installs four parameterless instance methods, plus a
 * class table with a constructor and the static AutoStartListen flag. Each method callback looks
 * up the ObjectTranslator for the state, casts stack slot 1 to MFSCon, calls the matching C#
 * method and returns no values to Lua. Any C# exception, including a failed cast, becomes a Lua
 * error with the exception text. The wrapper itself imposes no order among StartListen, StopListen
 * and Release.
 */
#pragma warning disable 0219, 0105
using System;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using 
    Utils = XLua.Utils;
    public class UIMUIMFSConWrap 
    {
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MFSCon);
			
			// Sized for four methods and no instance properties, matching the four RegisterFunc
			// calls that follow.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartListen", _m_StartListen);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopListen", _m_StopListen);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshFsSize", _m_RefreshFsSize);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // The last two counts cover the AutoStartListen getter and setter pair.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			
			
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoStartListen", _g_get_AutoStartListen);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "AutoStartListen", _s_set_AutoStartListen);
            
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Accepts only the bare call, with the class as the single stack value; any
                // constructor argument leads to the invalid-arguments error below.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MFSCon gen_ret = new UI.MUI.MFSCon();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Exceptions thrown by the MFSCon constructor itself are reported here with their
                // text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MFSCon constructor!");
            
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartListen(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // The receiver is in slot 1; a wrong type makes the cast throw, which the catch
                // turns into a Lua error.
                UI.MUI.MFSCon gen_to_be_invoked = (UI.MUI.MFSCon)translator.FastGetCSObj(L, 1);
            
                
                
                    
                    
                    // Stack size is not checked, so con:StartListen(1) behaves like
                    // con:StartListen().
                    gen_to_be_invoked.StartListen(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopListen(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MFSCon gen_to_be_invoked = (UI.MUI.MFSCon)translator.FastGetCSObj(L, 1);
            
                
                
                    
                    
                    // Same pattern as StartListen: cast the receiver, call the method, return zero
                    // results.
                    gen_to_be_invoked.StopListen(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshFsSize(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MFSCon gen_to_be_invoked = (UI.MUI.MFSCon)translator.FastGetCSObj(L, 1);
            
                
                
                    
                    
                    // The argument count is unchecked here too, and only slot 1 is read.
                    gen_to_be_invoked.RefreshFsSize(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Release(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MFSCon gen_to_be_invoked = (UI.MUI.MFSCon)translator.FastGetCSObj(L, 1);
            
                
                
                    
                    
                    // Like the other methods, this reads only slot 1 and returns zero values.
                    gen_to_be_invoked.Release(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AutoStartListen(RealStatePtr L)
        {
            try {
                
			    // Pushed as a Lua boolean, so Lua sees true or false rather than a number.
			    LuaDLL.Lua.lua_pushboolean(L, UI.MUI.MFSCon.AutoStartListen);
			    
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AutoStartListen(RealStatePtr L)
        {
		    try {
                
			    // lua_toboolean follows Lua truthiness: nil and false give false, and every other
			    // value, including 0, gives true. So MFSCon.AutoStartListen = 0 stores true.
			    UI.MUI.MFSCon.AutoStartListen = LuaDLL.Lua.lua_toboolean(L, 1);
			    
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter returns zero values to Lua.
            return 0;
        }
        
		
		
		
    }
}
