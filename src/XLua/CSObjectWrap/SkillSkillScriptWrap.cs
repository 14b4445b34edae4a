/*
 * Exposes Skill.SkillScript to Lua through xLua. __Register adds four instance methods and two
 * static getters to the type's Lua tables. Each callback finds the ObjectTranslator for the Lua
 * state and reads its arguments from the Lua stack, with the instance in slot 1. It then calls the
 * C# member, pushes any result and returns how many values it pushed. A C# exception inside a
 * callback is turned into a Lua error.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using XLua;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    public class SkillSkillScriptWrap 
    {
        
        public SkillSkillScriptWrap()
        {
        }
        
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Skill.SkillScript);
			// The 4 here is the method count and matches the four RegisterFunc calls that follow;
			// the other counts are zero because no metamethods, getters or setters are added to
			// instances.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
			
			
			// Index -3 addresses the instance-method table that BeginObjectRegister left on the
			// stack.
			Utils.RegisterFunc(L, -3, "GetScriptData", _m_GetScriptData);
			Utils.RegisterFunc(L, -3, "LoadData", _m_LoadData);
			Utils.RegisterFunc(L, -3, "LoadScriptData", _m_LoadScriptData);
			Utils.RegisterFunc(L, -3, "GetScriptText", _m_GetScriptText);
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

            // __CreateInstance is passed as the constructor callback; the 2 matches the two static
            // getters registered next.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 0);
			// Index -2 addresses the static getter table, so Lua reads these as fields, e.g.
			// Skill.SkillScript.Instance.
			Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.RegisterFunc(L, -2, "ScriptParamCount", _g_get_ScriptParamCount);
            Utils.EndClassRegister(type, L, translator);
        }
		
		
        	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            // Raising an error means Lua cannot construct this type; scripts reach an instance
            // only through the Instance getter.
            return LuaAPI.luaL_error(L, "Skill.SkillScript does not have a constructor!");
        }
        
		
		
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetScriptData(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Colon-call syntax such as obj:GetScriptData(7) puts obj in slot 1 and 7 in slot
                // 2.
                Skill.SkillScript gen_to_be_invoked = (Skill.SkillScript)translator.FastGetCSObj(L, 1);
                int _packageid = LuaAPI.xlua_tointeger(L, 2);
                
                    Skill.SkillScriptData gen_ret = gen_to_be_invoked.GetScriptData( _packageid );
                    translator.Push(L, gen_ret);
                return 1;
            }
            catch(Exception gen_e) {
                // The message carries the exception's full ToString text, so the C# stack appears
                // in the Lua error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadData(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Skill.SkillScript gen_to_be_invoked = (Skill.SkillScript)translator.FastGetCSObj(L, 1);
                string _fileName = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.LoadData( _fileName );
                
                
                // Zero results because LoadData returns nothing.
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadScriptData(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Skill.SkillScript gen_to_be_invoked = (Skill.SkillScript)translator.FastGetCSObj(L, 1);
            
            
                // The count includes self, so obj:LoadScriptData(text, cache) gives 3 and
                // obj:LoadScriptData(text) gives 2.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The three-argument form is checked first. Slot 2 must be nil or a string, and
                // slot 3 must convert to Dictionary<int, Skill.SkillScriptData>.
                if(gen_param_count == 3
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Collections.Generic.Dictionary<int, Skill.SkillScriptData>>(L, 3))
                {
                    string _configText = LuaAPI.lua_tostring(L, 2);
                    System.Collections.Generic.Dictionary<int, Skill.SkillScriptData> _reuseCache = (System.Collections.Generic.Dictionary<int, Skill.SkillScriptData>)translator.GetObject(L, 3, typeof(System.Collections.Generic.Dictionary<int, Skill.SkillScriptData>));
                    
                        System.Collections.Generic.Dictionary<int, Skill.SkillScriptData> gen_ret = gen_to_be_invoked.LoadScriptData( _configText, _reuseCache );
                        translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 2
                    && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string _configText = LuaAPI.lua_tostring(L, 2);
                    
                        // The two-argument form supplies null as the reuse cache.
                        System.Collections.Generic.Dictionary<int, Skill.SkillScriptData> gen_ret = gen_to_be_invoked.LoadScriptData( _configText, null );
                        translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when neither shape matches, e.g. four arguments or a number in slot 2; this
            // sits outside the try because it is not a C# exception.
            return LuaAPI.luaL_error(L, "invalid arguments to Skill.SkillScript.LoadScriptData!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetScriptText(RealStatePtr L)
        {
            try
            {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Skill.SkillScript gen_to_be_invoked = (Skill.SkillScript)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted through the translator into the dictionary that
                // GetScriptText reads.
                System.Collections.Generic.Dictionary<int, Skill.SkillScriptData> _scriptDict = (System.Collections.Generic.Dictionary<int, Skill.SkillScriptData>)translator.GetObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, Skill.SkillScriptData>));
                
                    string gen_ret = gen_to_be_invoked.GetScriptText( _scriptDict );
                    // The returned string is pushed as a Lua string.
                    LuaAPI.lua_pushstring(L, gen_ret);
                return 1;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // Pushes the static Instance value; this is the only way Lua obtains a SkillScript
                // here.
                translator.Push(L, Skill.SkillScript.Instance);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The result count is returned after the try, so the catch path returns luaL_error's
            // value instead.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ScriptParamCount(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                // Pushes the static ScriptParamCount value for Lua to read as a class field.
                translator.Push(L, Skill.SkillScript.ScriptParamCount);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
		
		
    }
}
