/*
 * Exposes LineEffect.LineFollowObject to Lua through xLua. __Register builds the instance method
 * table and the class table for one Lua state, binding each Lua-visible name to a static callback.
 * Each callback looks up the ObjectTranslator for the calling state, takes the target object from
 * stack slot 1 and arguments from the slots after it, calls the C# method, and returns how many
 * results it pushed for Lua. SetData picks one of three argument counts by count and slot type,
 * and fills omitted trailing heights with 0. A C# exception inside a callback is turned into a Lua
 * error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using UnityObject = UnityEngine.Object;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// The class only holds static callbacks and keeps no state, so every callback looks up the
    /// translator for L again.
    /// </summary>
    public class LineEffectLineFollowObjectWrap 
    {
        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(LineEffect.LineFollowObject);
			// The 4 is the size of the method table and matches the four RegisterFunc calls below,
			// so adding or removing a method means changing it too. The zeros register no
			// metamethods, getters or setters.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
			
			
			// These strings are the names Lua code uses, as in obj:SetData(...), and each one maps
			// to the callback that unpacks the stack for that method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetData", _m_SetData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Disappearance", _m_Disappearance);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Recover", _m_Recover);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null,
				null, null);
			// __CreateInstance becomes the constructor, so Lua code can create a LineFollowObject
			// by calling the class table.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
        
		/// <summary>
		/// The attribute marks the static method so it can be passed to native Lua as a C function
		/// pointer on ahead-of-time compiled platforms.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// When the class table is called, slot 1 holds the class table itself, so a count
				// of 1 means Lua passed no arguments. Any other count falls through to the
				// invalid-arguments error.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					LineEffect.LineFollowObject gen_ret = new LineEffect.LineFollowObject();
					// The new object is pushed onto the Lua stack, and the 1 returned tells Lua
					// that one result is waiting there.
					translator.Push(L, gen_ret);
			        return 1;
				}
				
			}
			catch(Exception gen_e) {
				// luaL_error raises a Lua error carrying the exception text, so the caller sees a
				// Lua error instead of a C# exception crossing into native code.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to LineEffect.LineFollowObject constructor!");
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetData(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Slot 1 is the receiver from a colon call. If that slot is not a
				// LineFollowObject, the cast or the later call throws, and the catch reports it as
				// a Lua error.
				LineEffect.LineFollowObject gen_to_be_invoked = (LineEffect.LineFollowObject)translator.FastGetCSObj(L, 1);
				// The count includes the receiver, so 14 means 13 real arguments.
				int gen_param_count = LuaAPI.lua_gettop(L);
			
                {
				
					// Full form: slots 2 to 5 must be assignable to the anchor objects and
					// offsets, slots 6 and 12 to 14 must be Lua numbers, and slots 7 to 11 may
					// each be a string or nil. lua_type does not convert, so a numeric string in a
					// number slot fails this test and cannot reach any branch.
					if(gen_param_count == 14 && translator.Assignable<LogicObjectBase>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<LogicObjectBase>(L, 4) && translator.Assignable<UnityEngine.Vector3>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 12) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 13) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 14) == LuaTypes.LUA_TNUMBER)
                    {
                        LogicObjectBase _attachAnchorObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _attachAnchorObjectOffset;translator.Get(L, 3, out _attachAnchorObjectOffset);
                        LogicObjectBase _destroyAnchorObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _destroyAnchorObjectOffset;translator.Get(L, 5, out _destroyAnchorObjectOffset);
                        float _speed = (float)LuaAPI.lua_tonumber(L, 6);
                        // A nil in slots 7 to 11 comes through as a null string, so each effect or
                        // sound name can be left out on its own.
                        string _flyEffect = LuaAPI.lua_tostring(L, 7);
                        string _destroyEffect = LuaAPI.lua_tostring(L, 8);
                        string _sound = LuaAPI.lua_tostring(L, 9);
                        string _borderEffect = LuaAPI.lua_tostring(L, 10);
                        string _inBorderEffect = LuaAPI.lua_tostring(L, 11);
                        float _attachHeight = (float)LuaAPI.lua_tonumber(L, 12);
                        float _destroyHeight = (float)LuaAPI.lua_tonumber(L, 13);
                        float _height = (float)LuaAPI.lua_tonumber(L, 14);
                        
                        gen_to_be_invoked.SetData( _attachAnchorObject, _attachAnchorObjectOffset, _destroyAnchorObject, _destroyAnchorObjectOffset, _speed, _flyEffect, _destroyEffect, _sound, _borderEffect, _inBorderEffect, _attachHeight, _destroyHeight, _height );
                        
                        
                        
                        return 0;
                    }
					// This is the same test without slot 14. Height is left out and is passed as
					// 0.0f.
					if(gen_param_count == 13 && translator.Assignable<LogicObjectBase>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<LogicObjectBase>(L, 4) && translator.Assignable<UnityEngine.Vector3>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 12) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 13) == LuaTypes.LUA_TNUMBER)
                    {
                        LogicObjectBase _attachAnchorObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _attachAnchorObjectOffset;translator.Get(L, 3, out _attachAnchorObjectOffset);
                        LogicObjectBase _destroyAnchorObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _destroyAnchorObjectOffset;translator.Get(L, 5, out _destroyAnchorObjectOffset);
                        float _speed = (float)LuaAPI.lua_tonumber(L, 6);
                        string _flyEffect = LuaAPI.lua_tostring(L, 7);
                        string _destroyEffect = LuaAPI.lua_tostring(L, 8);
                        string _sound = LuaAPI.lua_tostring(L, 9);
                        string _borderEffect = LuaAPI.lua_tostring(L, 10);
                        string _inBorderEffect = LuaAPI.lua_tostring(L, 11);
                        float _attachHeight = (float)LuaAPI.lua_tonumber(L, 12);
                        float _destroyHeight = (float)LuaAPI.lua_tonumber(L, 13);
                        
                        gen_to_be_invoked.SetData( _attachAnchorObject, _attachAnchorObjectOffset, _destroyAnchorObject, _destroyAnchorObjectOffset, _speed, _flyEffect, _destroyEffect, _sound, _borderEffect, _inBorderEffect, _attachHeight, _destroyHeight, 0.0f );
                        
                        
                        
                        return 0;
                    }
					// Shortest form, with 11 real arguments, where both destroyHeight and height
					// become 0. Example: obj:SetData(a, offA, b, offB, 5, "fly", nil, nil, nil,
					// nil, 1.5) gives a count of 12 and lands here. It calls SetData with speed 5,
					// attachHeight 1.5, destroyHeight 0 and height 0. Only the trailing heights
					// can be omitted, because every earlier slot is required.
					if(gen_param_count == 12 && translator.Assignable<LogicObjectBase>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3) && translator.Assignable<LogicObjectBase>(L, 4) && translator.Assignable<UnityEngine.Vector3>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 10) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TNIL || LuaAPI.lua_type(L, 11) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 12) == LuaTypes.LUA_TNUMBER)
                    {
                        LogicObjectBase _attachAnchorObject = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _attachAnchorObjectOffset;translator.Get(L, 3, out _attachAnchorObjectOffset);
                        LogicObjectBase _destroyAnchorObject = (LogicObjectBase)translator.GetObject(L, 4, typeof(LogicObjectBase));
                        UnityEngine.Vector3 _destroyAnchorObjectOffset;translator.Get(L, 5, out _destroyAnchorObjectOffset);
                        float _speed = (float)LuaAPI.lua_tonumber(L, 6);
                        string _flyEffect = LuaAPI.lua_tostring(L, 7);
                        string _destroyEffect = LuaAPI.lua_tostring(L, 8);
                        string _sound = LuaAPI.lua_tostring(L, 9);
                        string _borderEffect = LuaAPI.lua_tostring(L, 10);
                        string _inBorderEffect = LuaAPI.lua_tostring(L, 11);
                        float _attachHeight = (float)LuaAPI.lua_tonumber(L, 12);
                        
                        gen_to_be_invoked.SetData( _attachAnchorObject, _attachAnchorObjectOffset, _destroyAnchorObject, _destroyAnchorObjectOffset, _speed, _flyEffect, _destroyEffect, _sound, _borderEffect, _inBorderEffect, _attachHeight, 0.0f, 0.0f );
                        
                        
                        
                        return 0;
                    }
                    
				}
				
				
			}
			catch(Exception gen_e) {
				// This catch also covers exceptions thrown inside SetData itself, not only failed
				// conversions.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // This is reached when no branch matched, for example a count of 11 or 15 or a wrong
            // type in any checked slot. SetData has not been called at that point.
            return LuaAPI.luaL_error(L, "invalid arguments to LineEffect.LineFollowObject.SetData!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Update(IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                {
                    // Update takes no arguments and the count is not checked, so any extra Lua
                    // arguments are ignored.
                    LineEffect.LineFollowObject gen_to_be_invoked = (LineEffect.LineFollowObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Update(  );
                    
                    
                    
                    // Returning 0 tells Lua that nothing was pushed as a result.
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
                    // The same pattern applies: only the receiver in slot 1 is read, and any later
                    // slots are ignored.
                    LineEffect.LineFollowObject gen_to_be_invoked = (LineEffect.LineFollowObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Disappearance(  );
                    
                    
                    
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
                    // The wrapper enforces no order among SetData, Update, Disappearance and
                    // Recover. Each call goes straight to the object.
                    LineEffect.LineFollowObject gen_to_be_invoked = (LineEffect.LineFollowObject)translator.FastGetCSObj(L, 1);
                    
                        gen_to_be_invoked.Recover(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
    }
}
