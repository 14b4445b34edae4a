/*
 * Exposes the Sound.SoundController class to Lua through xLua. __Register builds the instance
 * metatable with five methods and two boolean properties, and the class table with a constructor
 * and the static Instance getter. Each entry point looks up the ObjectTranslator for the Lua state
 * and reads the instance from stack index 1, except the constructor and Instance. It then converts
 * the remaining stack values to C# arguments, calls the controller and pushes any result back.
 * PlaySound is the one overloaded method and is resolved by argument count and Lua types at call
 * time. Each C# exception is reported to Lua as an error string rather than crossing the native
 * boundary.
 */
using System;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    /// <summary>
    /// Lua binding for Sound.SoundController: instance methods, the IsLoadEnable and MuteAllSound
    /// properties, and the static Instance getter.
    /// </summary>
    public class SoundSoundControllerWrap 
    {
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                // Find(L) maps this Lua state to its translator. It sits inside the try so that a
                // lookup failure is also reported as a Lua error.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Index 1 holds the class table that Lua passes when the class is called as a
                // constructor, so a count of 1 means a call with no arguments. Any extra argument
                // skips this branch.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Sound.SoundController gen_ret = new Sound.SoundController();
                    // The new object is pushed as a Lua value, and returning 1 tells Lua that one
                    // result is on the stack.
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Concatenating the exception uses its ToString, so the Lua error text carries the
                // exception type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Only reached when the argument count check fails, since the successful path returns
            // inside the try.
            return LuaAPI.luaL_error(L, "invalid arguments to Sound.SoundController constructor!");
            
        }
        
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Index 1 is the instance for a colon call from Lua; FastGetCSObj does no type
                // check, so the cast throws if something else is passed.
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                
            
            
                    
                    // Init takes no arguments, and the count is never checked, so any values after
                    // the instance on the stack are ignored rather than rejected.
                    gen_to_be_invoked.Init(  );
                    
                
                
                
                // No results are pushed, so the Lua call returns nothing.
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearPool(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                
            
            
                    
                    // Same shape as Init: nothing is checked beyond the instance cast, and nothing
                    // is returned to Lua.
                    gen_to_be_invoked.ClearPool(  );
                    
                
                
                
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_PlaySound(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                
            
            
            
                // Read once before the overload checks. For a call like ctrl:PlaySound(go, 1, cb,
                // nil) this is 5.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Overloads are chosen by argument count and Lua types; the count includes the
                // instance at index 1, so 5 means four real arguments.
                if(gen_param_count == 5&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& translator.Assignable<Sound.SoundEndCallback>(L, 4)&& translator.Assignable<System.Object>(L, 5)) 
                {
                    // Only this overload takes four arguments after the instance, so it never
                    // competes with the name-based forms below.
                    UnityEngine.GameObject _follow = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    // Lua numbers are doubles; precision beyond float is dropped here.
                    float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                    // GetDelegate turns the Lua value at index 4 into a SoundEndCallback delegate.
                    Sound.SoundEndCallback _callback = translator.GetDelegate<Sound.SoundEndCallback>(L, 4);
                    // User data is read as a plain object, so any Lua value passes the check and
                    // is handed to PlaySound as it is.
                    System.Object _userData = translator.GetObject(L, 5, typeof(System.Object));
                    
                    Sound.SoundObject gen_ret = gen_to_be_invoked.PlaySound( _follow, _volume, _callback, _userData );
                    // The returned SoundObject is pushed so Lua can hold it as a handle, and one
                    // result is reported.
                    translator.Push(L, gen_ret);
                        
                    
                    
                    return 1;
                }
                // The 7-argument form must be tested before the 6-argument one; both match a
                // string or nil name, a Vector3, a number, a callback and user data at indices 2
                // to 6.
                if(gen_param_count == 7&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<Sound.SoundEndCallback>(L, 5)&& translator.Assignable<System.Object>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 7)) 
                {
                    // A nil name at index 2 is accepted by the check above and is passed on as a
                    // null string.
                    string _name = LuaAPI.lua_tostring(L, 2);
                    // The Vector3 is read through the translator's out overload for the struct,
                    // after Assignable approved index 3 above.
                    UnityEngine.Vector3 _position;translator.Get(L, 3, out _position);
                    float _volume = (float)LuaAPI.lua_tonumber(L, 4);
                    Sound.SoundEndCallback _callback = translator.GetDelegate<Sound.SoundEndCallback>(L, 5);
                    System.Object _userData = translator.GetObject(L, 6, typeof(System.Object));
                    // Lua truthiness applies: only nil and false read as false.
                    bool _isLoopAndManualStop = LuaAPI.lua_toboolean(L, 7);
                    
                    // Forwards the caller's boolean, unlike the six-argument form below.
                    Sound.SoundObject gen_ret = gen_to_be_invoked.PlaySound( _name, _position, _volume, _callback, _userData, _isLoopAndManualStop );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Without the trailing boolean, this overload always passes true for
                // isLoopAndManualStop.
                if(gen_param_count == 6&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<Sound.SoundEndCallback>(L, 5)&& translator.Assignable<System.Object>(L, 6)) 
                {
                    string _name = LuaAPI.lua_tostring(L, 2);
                    UnityEngine.Vector3 _position;translator.Get(L, 3, out _position);
                    float _volume = (float)LuaAPI.lua_tonumber(L, 4);
                    Sound.SoundEndCallback _callback = translator.GetDelegate<Sound.SoundEndCallback>(L, 5);
                    System.Object _userData = translator.GetObject(L, 6, typeof(System.Object));
                    
                    // Example: ctrl:PlaySound("hit", pos, 1, cb, nil) has a count of 6 and ends
                    // here with looping set to true.
                    Sound.SoundObject gen_ret = gen_to_be_invoked.PlaySound( _name, _position, _volume, _callback, _userData, true );
                    translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // A conversion that throws inside a matched overload ends here as a C# exception
                // message, not as the invalid-arguments error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no overload matches the count and types, e.g. a number where the name
            // should be.
            return LuaAPI.luaL_error(L, "invalid arguments to Sound.SoundController.PlaySound!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReleaseSound(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // ReleaseSound expects its one argument at index 2, and the argument count is not
                // checked.
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                
            
            
                    // The sound handle comes back from Lua as the SoundObject returned earlier by
                    // PlaySound.
                    Sound.SoundObject _sound = (Sound.SoundObject)translator.GetObject(L, 2, typeof(Sound.SoundObject));
                    
                    // Nothing is pushed afterwards, so the Lua call returns no values.
                    gen_to_be_invoked.ReleaseSound( _sound );
                    
                
                
                
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Update(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                
            
            
                    
                    // Gives Lua a direct call to the controller's Update. It takes no arguments
                    // and returns nothing.
                    gen_to_be_invoked.Update(  );
                    
                
                
                
                return 0;
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Static property, so no instance is read from the stack; whatever Instance holds,
				// including null, is pushed as is.
				translator.Push(L, Sound.SoundController.Instance);
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // The return sits after the try so that only the success path reports one result. The
            // catch path returns the error instead.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsLoadEnable(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Property getters receive the instance at index 1 like methods do.
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                // The C# bool is pushed as a Lua boolean, so Lua sees true or false, never nil.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLoadEnable);
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MuteAllSound(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                // Same pattern as IsLoadEnable: the instance is at index 1 and there is one
                // boolean result.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.MuteAllSound);
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsLoadEnable(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                // The new value is at index 2; any non-nil, non-false Lua value sets the flag to
                // true.
                gen_to_be_invoked.IsLoadEnable = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Setters push nothing, hence 0.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MuteAllSound(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Sound.SoundController gen_to_be_invoked = (Sound.SoundController)translator.FastGetCSObj(L, 1);
                // Same reading as the IsLoadEnable setter. An absent value at index 2 reads like
                // nil and so sets false.
                gen_to_be_invoked.MuteAllSound = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return 0;
        }
        
		
        
		
        
        [UnityEngine.Scripting.Preserve]
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Sound.SoundController);
            // The counts 5, 2, 2 must match the five methods, two getters and two setters
            // registered below.
            Utils.BeginObjectRegister(type, L, translator, 0, 5, 2, 2);
			
			
            
			
			// These names are what Lua code calls with colon syntax, for example ctrl:Init().
			// Renaming one changes the name visible to Lua.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearPool", _m_ClearPool);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlaySound", _m_PlaySound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReleaseSound", _m_ReleaseSound);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			// Getter and setter tables are separate, so each property name appears once in each of
			// them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLoadEnable", _g_get_IsLoadEnable);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MuteAllSound", _g_get_MuteAllSound);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "IsLoadEnable", _s_set_IsLoadEnable);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MuteAllSound", _s_set_MuteAllSound);
            
			
			
            Utils.EndObjectRegister(type, L, translator, null, null,
					null, null, null);

            // Class table gets one function (the constructor) and one static getter, Instance;
            // counts must stay in step with the registrations that follow.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
            // Registered in the class table, so Lua reads it as SoundController.Instance rather
            // than through an instance.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
			
			
            // Closes the class registration and must come after all class entries have been added.
            Utils.EndClassRegister(type, L, translator);
        }
    }
}
