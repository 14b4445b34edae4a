/*
 * Exposes CustomTimer's six fields to Lua through xLua as readable and writable properties, plus a
 * constructor that takes no arguments. __Register fills the object metatable with one getter and
 * one setter per field, then builds the class table whose call creates new instances. Each
 * callback looks up the ObjectTranslator for the Lua state, reads the receiver from stack slot 1
 * and converts values between Lua and C#. Any C# exception is turned into a Lua error. Instances
 * of this type are what the CustomTimerController wrapper's AddListener pushes and what its
 * RemoveListener reads back.
 */
using System;
using XLua;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    using LuaDLL = global::XLua.LuaDLL.Lua;
    using lua_CSFunction = global::XLua.LuaDLL.lua_CSFunction;

    public class CustomTimerWrap 
    {
        public CustomTimerWrap()
        {
        }

        /// <summary>
        /// Must run against a state before Lua code indexes a CustomTimer. The Begin and End calls
        /// bracket the registrations, so the getter and setter calls have to stay between them.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(CustomTimer);
            // The trailing counts are the number of metamethods, methods, getters and setters,
            // here 0, 0, 6 and 6. They match the RegisterFunc calls below, so adding or removing
            // an accessor means updating them too.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 6, 6, -1);
            
			
            // Each Lua key is registered once as a getter and once as a setter, so Lua code can
            // both read and assign every one of these fields.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TimerEvent", _g_get_TimerEvent);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ParamList", _g_get_ParamList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "nextTime", _g_get_nextTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "duration", _g_get_duration);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isLoop", _g_get_isLoop);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isDestory", _g_get_isDestory);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TimerEvent", _s_set_TimerEvent);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ParamList", _s_set_ParamList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "nextTime", _s_set_nextTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "duration", _s_set_duration);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isLoop", _s_set_isLoop);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "isDestory", _s_set_isDestory);
            
			// No extra metamethods or fallback index and newindex handlers are supplied, so Lua
			// sees only the keys registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The counts 1, 0, 0 describe the class table: one class field and no static getters
		    // or setters. __CreateInstance becomes the handler for calling the class from Lua.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Marks the static method as a native callback that Lua can invoke, which AOT platforms
        /// need.
        /// </summary>
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Slot 1 holds the class table itself, so a top of exactly 1 means no user
                // arguments. For example CS.CustomTimer() gives top 1 and builds a timer, while
                // CS.CustomTimer(5) gives top 2 and falls through to the argument error.
                if(LuaDLL.lua_gettop(L) == 1)
                {
                    CustomTimer gen_ret = new CustomTimer();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // Exceptions from the constructor or from pushing are reported to Lua with the
                // exception text appended, instead of escaping into native code.
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached whenever the argument count does not match the only supported constructor
            // shape.
            return LuaDLL.luaL_error(L, "invalid arguments to CustomTimer constructor!");
            
        }

        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_TimerEvent(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // The receiver comes from slot 1, where Lua places the object for both field reads
                // and field assignments.
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // Pushes the stored delegate as a C# object; a null delegate reaches Lua as
                // whatever the translator pushes for null.
                translator.Push(L, gen_to_be_invoked.TimerEvent);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_ParamList(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // PushAny chooses the Lua representation from the runtime type of the value,
                // because the field is typed only as object.
                translator.PushAny(L, gen_to_be_invoked.ParamList);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_nextTime(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // The float field is pushed as a Lua number.
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.nextTime);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_duration(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.duration);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_isLoop(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushboolean(L, gen_to_be_invoked.isLoop);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_isDestory(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushboolean(L, gen_to_be_invoked.isDestory);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_TimerEvent(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // GetDelegate turns the Lua value in slot 2 into the same OnTimerEvent delegate
                // type that the controller's DoOnce and AddListener wrappers accept.
                gen_to_be_invoked.TimerEvent = translator.GetDelegate<CustomTimerController.OnTimerEvent>(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters return 0 because an assignment leaves no result on the Lua stack; getters
            // return 1 for the one value they push.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_ParamList(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // Typed as object, so any Lua value is accepted and converted by the translator's
                // general rules.
                gen_to_be_invoked.ParamList = translator.GetObject(L, 2, typeof(object));
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_nextTime(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 when slot 2 is not a number or numeric string, so
                // assigning such a value resets nextTime to 0. The cast from double to float can
                // also lose precision.
                gen_to_be_invoked.nextTime = (float)LuaDLL.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_duration(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.duration = (float)LuaDLL.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_isLoop(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                // Only nil and false count as false under lua_toboolean, so assigning 0 or an
                // empty string sets isLoop to true.
                gen_to_be_invoked.isLoop = LuaDLL.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_isDestory(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CustomTimer gen_to_be_invoked = (CustomTimer)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.isDestory = LuaDLL.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
	}
}
