/*
 * Exposes the CorePreferences class to Lua scripts through xLua, so scripts can build or fetch a
 * preferences object and read, write, initialise and save integer, float and string values by key.
 * __Register binds the Lua-facing names to the static callbacks below, and then Lua calls those
 * callbacks directly. Each callback finds the ObjectTranslator for the calling Lua state, reads
 * its arguments from fixed stack slots, calls the matching CorePreferences member, and pushes any
 * result back. Any C# exception is turned into a Lua error, so a failure never crosses back into
 * native code.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap {
    public class CorePreferencesWrap {
        
        public CorePreferencesWrap() {
        }
        
        /// <summary>
        /// Sets up the per-object method table and then the class table for the given Lua state,
        /// and should run once per state before scripts touch CorePreferences. Each RegisterFunc
        /// call must sit between its Begin and End call. Object methods go to stack index -3 and
        /// the static Instance getter goes to -2, which matches where each Begin call leaves its
        /// table.
        /// </summary>
        public static void __Register(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(CorePreferences);
            Utils.BeginObjectRegister(type, L, translator, 0, 8, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "Init", _m_Init);
            Utils.RegisterFunc(L, -3, "Save", _m_Save);
            Utils.RegisterFunc(L, -3, "GetInt", _m_GetInt);
            Utils.RegisterFunc(L, -3, "GetFloat", _m_GetFloat);
            Utils.RegisterFunc(L, -3, "GetString", _m_GetString);
            Utils.RegisterFunc(L, -3, "SetInt", _m_SetInt);
            Utils.RegisterFunc(L, -3, "SetFloat", _m_SetFloat);
            Utils.RegisterFunc(L, -3, "SetString", _m_SetString);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Passes __CreateInstance as the constructor that Lua calls when it invokes the class
            // table, and registers the Instance getter on the class table.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
            Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            
            Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L) {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // The constructor takes no arguments from Lua, so it only goes ahead when exactly
                // one value is on the stack. Any extra argument skips this branch and ends in the
                // invalid-arguments error below.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    CorePreferences gen_ret = new CorePreferences();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error carrying the full exception text. Its return value
                // is returned only to fit the callback signature.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to CorePreferences constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    // Slot 1 holds the receiver, because the call is written obj:Init() in Lua.
                    // The cast throws if slot 1 holds some other C# object, and the catch below
                    // reports that as a Lua error.
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.Init(  );
                    
                    
                    // Returning 0 tells Lua that the call pushed no results, matching the void
                    // Init.
                    return 0;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Save(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.Save(  );
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetInt(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    // The key comes from slot 2 as a string. All the getters and setters read
                    // their key this way.
                    string _key = LuaAPI.lua_tostring(L, 2);
                    
                    int gen_ret = gen_to_be_invoked.GetInt( _key );
                    // Pushes the int as a Lua integer, and returning 1 tells Lua to take that
                    // single value as the call's result.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetFloat(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    string _key = LuaAPI.lua_tostring(L, 2);
                    
                    float gen_ret = gen_to_be_invoked.GetFloat( _key );
                    // The float is widened to a Lua number, so the value Lua sees is the nearest
                    // double to the stored float and not always the decimal that was set.
                    LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetString(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    string _key = LuaAPI.lua_tostring(L, 2);
                    
                    string gen_ret = gen_to_be_invoked.GetString( _key );
                    // The string result becomes a Lua string, and the count of 1 below hands it
                    // back as the call's only return value.
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    return 1;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetInt(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    string _key = LuaAPI.lua_tostring(L, 2);
                    // The value comes from slot 3, right after the key. The setters push nothing
                    // and return 0.
                    int _value = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.SetInt( _key, _value );
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetFloat(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    string _key = LuaAPI.lua_tostring(L, 2);
                    // Lua numbers are doubles, so this cast narrows them to float. For example,
                    // 0.1 is stored as 0.100000001, and GetFloat then returns that float value,
                    // not 0.1.
                    float _value = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.SetFloat( _key, _value );
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetString(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    CorePreferences gen_to_be_invoked = (CorePreferences)translator.FastGetCSObj(L, 1);
                    string _key = LuaAPI.lua_tostring(L, 2);
                    // Both key and value are read as strings, from slots 2 and 3 in that order.
                    string _value = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.SetString( _key, _value );
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Backs the static Instance property on the class table, pushing whatever
        /// CorePreferences.Instance holds at the moment of the call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L) {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, CorePreferences.Instance);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // The push happens inside the try, so a successful read always returns one value to
            // Lua.
            return 1;
            
        }
    }
}
