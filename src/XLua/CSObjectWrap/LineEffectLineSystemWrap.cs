/*
 * Exposes a LineEffect.LineSystem object to Lua scripts through xLua. __Register installs four
 * instance methods and a static Instance getter into the type's Lua tables. Each callback below
 * reads its arguments from the Lua stack of state L, calls the matching C# member and pushes any
 * result back. Every callback first fetches the ObjectTranslator for L and treats stack slot 1 as
 * the receiver, or as the class table when constructing. Any C# exception inside a callback is
 * turned into a Lua error carrying the exception text, so the failure shows up in the calling
 * script.
 */
using UnityEngine;
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class LineEffectLineSystemWrap 
    {
        /// <summary>
        /// Registration runs in two paired phases, object members first and class members second,
        /// and each Begin call is closed by its End call before the next phase starts.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LineEffect.LineSystem);
			// The counts 0, 4, 0, 0 size the meta-method, method, getter and setter slots. The 4
			// matches the four RegisterFunc calls below, so adding or removing a method means
			// changing it too.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
			
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LaunchLine", _m_LaunchLine);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAmmo", _m_RemoveAmmo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearPool", _m_ClearPool);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // __CreateInstance becomes the constructor that runs when Lua calls the class table.
		    // The static getter count of 1 matches the single Instance getter registered next.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
            // Instance is read-only from Lua, since no class setter is registered, and the
            // trailing 0 in the count above reflects that.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
            
			
			Utils.EndClassRegister(type, L, translator);
        }

        

        
		/// <summary>
		/// Lua calls the class table with the table itself in slot 1, so a stack of exactly one
		/// value means a call with no arguments. That is the only accepted form, and any extra
		/// argument falls through to the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    LineEffect.LineSystem gen_ret = new LineEffect.LineSystem();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The exception's string form, which includes its stack trace, is raised as a Lua
                // error.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LineEffect.LineSystem constructor!");
            
        }
        
        
        /// <summary>
        /// Init takes no arguments and returns no results to Lua. Slot 1 is cast straight to
        /// LineSystem with no Assignable test, so a wrong receiver surfaces as a cast exception
        /// turned into a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                
                    
                    {
                        
                        gen_to_be_invoked.Init(  );
                        
                        
                        
                        return 0;
                    }
                
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// LaunchLine is told apart by argument count: the stack holds the receiver plus 13, 12 or
        /// 11 script arguments. Each branch checks every slot's Lua type before reading any value,
        /// so a mismatch in one branch simply moves on to the next test.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LaunchLine(System.IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                // The count includes the receiver in slot 1, so a colon-syntax call with 13 script
                // arguments gives 14.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Full form: source object and offset, target object and position, move time, five
                // path strings that may each be nil or a string, then collider radius, scale and
                // speed. Numeric slots require an actual Lua number, so a numeric string fails
                // this test.
                if(gen_param_count == 14&& translator.Assignable<LogicObjectBase>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<LogicObjectBase>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 7) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 7))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 8) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 8))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 10) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 10))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 11) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 11))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 13)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 14)) 
                {
                    LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                    LogicObjectBase _srcObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _offsetSrc;translator.Get(L, 3, out _offsetSrc);
                    LogicObjectBase _tarObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _tarPos;translator.Get(L, 5, out _tarPos);
                    float _moveTime = (float)LuaAPI.lua_tonumber(L, 6);
                    // For a nil slot lua_tostring yields null, so each of the five paths can reach
                    // LaunchLine as null.
                    string _sndPath = LuaAPI.lua_tostring(L, 7);
                    string _arrivalPath = LuaAPI.lua_tostring(L, 8);
                    string _posArrivalPath = LuaAPI.lua_tostring(L, 9);
                    string _effectPath = LuaAPI.lua_tostring(L, 10);
                    string _brightPath = LuaAPI.lua_tostring(L, 11);
                    float _colliderR = (float)LuaAPI.lua_tonumber(L, 12);
                    float _scale = (float)LuaAPI.lua_tonumber(L, 13);
                    float _speed = (float)LuaAPI.lua_tonumber(L, 14);
                    
                        // The returned LineObject is pushed as the single result; it is the kind
                        // of value RemoveAmmo takes in its second slot.
                        LineEffect.LineObject gen_ret = gen_to_be_invoked.LaunchLine( _srcObject, _offsetSrc, _tarObject, _tarPos, _moveTime, _sndPath, _arrivalPath, _posArrivalPath, _effectPath, _brightPath, _colliderR, _scale, _speed );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                // Same checks minus the speed slot. For example, a call with 12 script arguments
                // makes a count of 13, lands here, and LaunchLine receives 0f as speed.
                if(gen_param_count == 13&& translator.Assignable<LogicObjectBase>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<LogicObjectBase>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 7) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 7))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 8) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 8))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 10) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 10))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 11) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 11))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 13)) 
                {
                    LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                    LogicObjectBase _srcObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _offsetSrc;translator.Get(L, 3, out _offsetSrc);
                    LogicObjectBase _tarObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _tarPos;translator.Get(L, 5, out _tarPos);
                    float _moveTime = (float)LuaAPI.lua_tonumber(L, 6);
                    string _sndPath = LuaAPI.lua_tostring(L, 7);
                    string _arrivalPath = LuaAPI.lua_tostring(L, 8);
                    string _posArrivalPath = LuaAPI.lua_tostring(L, 9);
                    string _effectPath = LuaAPI.lua_tostring(L, 10);
                    string _brightPath = LuaAPI.lua_tostring(L, 11);
                    float _colliderR = (float)LuaAPI.lua_tonumber(L, 12);
                    float _scale = (float)LuaAPI.lua_tonumber(L, 13);
                    
                        LineEffect.LineObject gen_ret = gen_to_be_invoked.LaunchLine( _srcObject, _offsetSrc, _tarObject, _tarPos, _moveTime, _sndPath, _arrivalPath, _posArrivalPath, _effectPath, _brightPath, _colliderR, _scale, 0f );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                // Shortest accepted form: 11 script arguments ending at collider radius, with
                // scale and speed both passed as 0f. Fewer than 11 or more than 13 script
                // arguments match no branch.
                if(gen_param_count == 12&& translator.Assignable<LogicObjectBase>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<LogicObjectBase>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 7) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 7))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 8) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 8))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 10) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 10))&& (LuaTypes.LUA_TNIL == LuaAPI.lua_type(L, 11) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 11))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 12)) 
                {
                    LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                    LogicObjectBase _srcObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _offsetSrc;translator.Get(L, 3, out _offsetSrc);
                    LogicObjectBase _tarObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                    UnityEngine.Vector3 _tarPos;translator.Get(L, 5, out _tarPos);
                    float _moveTime = (float)LuaAPI.lua_tonumber(L, 6);
                    string _sndPath = LuaAPI.lua_tostring(L, 7);
                    string _arrivalPath = LuaAPI.lua_tostring(L, 8);
                    string _posArrivalPath = LuaAPI.lua_tostring(L, 9);
                    string _effectPath = LuaAPI.lua_tostring(L, 10);
                    string _brightPath = LuaAPI.lua_tostring(L, 11);
                    float _colliderR = (float)LuaAPI.lua_tonumber(L, 12);
                    
                        LineEffect.LineObject gen_ret = gen_to_be_invoked.LaunchLine( _srcObject, _offsetSrc, _tarObject, _tarPos, _moveTime, _sndPath, _arrivalPath, _posArrivalPath, _effectPath, _brightPath, _colliderR, 0f, 0f );
                        translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, including a call whose count fits but where one slot
            // has the wrong Lua type.
            return LuaAPI.luaL_error(L, "invalid arguments to LineEffect.LineSystem.LaunchLine!");
        }
        
        /// <summary>
        /// RemoveAmmo makes no count or type test of its own. Slot 2 is converted to LineObject by
        /// the translator, and a LineObject returned by LaunchLine fits this slot.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAmmo(System.IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                LineEffect.LineObject _object = (LineEffect.LineObject)translator.GetObject(L, 2, typeof(LineEffect.LineObject));
                
                    gen_to_be_invoked.RemoveAmmo( _object );
                    
                    
                    
                    return 0;
                
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// ClearPool, like Init, takes only the receiver and yields no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearPool(System.IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                LineEffect.LineSystem gen_to_be_invoked = (LineEffect.LineSystem)translator.FastGetCSObj(L, 1);
                
                    
                    {
                        
                        gen_to_be_invoked.ClearPool(  );
                        
                        
                        
                        return 0;
                    }
                
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// This static getter needs no receiver. It reads LineSystem.Instance at each access and
        /// pushes it as one result, and the return 1 after the try is reached only on the success
        /// path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, LineEffect.LineSystem.Instance);
			
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
    }
}
