/*
 * Exposes the game's Action.ActionInterface object to Lua through xLua. __Register fills the
 * type's Lua tables with seventeen instance methods, a ShowSkillEffect getter and setter, and a
 * static Instance getter. The constructor hook always raises an error, so scripts reach the object
 * only through Instance. Each callback finds the ObjectTranslator for the calling Lua state, takes
 * the target object from stack slot 1, converts the other slots to C# values, calls the matching
 * ActionInterface member, pushes any result and returns how many values it pushed. Methods with
 * optional parameters choose a branch by total stack count and slot types, longest first, and fill
 * omitted trailing parameters with fixed defaults. A C# exception, or a call that matches no
 * branch, becomes a Lua error through luaL_error.
 */
using System;
using System.Runtime.CompilerServices;

namespace XLua.CSObjectWrap
{
	using XLua;
	using LuaDLL = XLua.LuaDLL.Lua;
	
	
        /// <summary>
        /// Holds only static callbacks and no fields. Every call therefore resolves the translator
        /// and the target object again from the Lua state it is given, and nothing carries over
        /// between calls.
        /// </summary>
        public class ActionActionInterfaceWrap
        {
		
		public ActionActionInterfaceWrap()
        {
        }        
        
        
        
        /// <summary>
        /// Must run for a Lua state before scripts use Action.ActionInterface there. The instance
        /// side (methods, getter, setter) is set up between BeginObjectRegister and
        /// EndObjectRegister, and the static side between BeginClassRegister and EndClassRegister.
        /// The index constants passed to RegisterFunc address tables that the matching Begin call
        /// leaves on the Lua stack, so each RegisterFunc must stay inside its own Begin/End pair.
        /// </summary>
        public static void __Register(IntPtr L)
        {
			// The translator maps between Lua values and C# objects for this particular state L.
			// Every callback below looks it up the same way instead of caching it, so each one
			// works against the state that invoked it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Action.ActionInterface);
			// The counts after the translator line up with the registrations that follow: 0
			// metamethods, 17 method entries, one getter and one setter. Adding or removing a
			// RegisterFunc line calls for the matching count to change with it.
			Utils.BeginObjectRegister(type, L, translator, 0, 17, 1, 1, -1);
			
			// The string on each line is the name Lua scripts call with colon syntax, e.g.
			// actions:MoveTo(unit, pos, 0). The colon places the object in slot 1, which is why
			// every method callback reads its target with FastGetCSObj(L, 1) and its first real
			// argument from slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetActionForType", _m_GetActionForType);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CameraShake", _m_CameraShake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Idle", _m_Idle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EmptyAction", _m_EmptyAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveTo", _m_MoveTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveFromPath", _m_MoveFromPath);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "NoMove", _m_NoMove);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "JumpTo", _m_JumpTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SlipTo", _m_SlipTo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Die", _m_Die);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDamage", _m_OnDamage);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Revive", _m_Revive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReleaseSkill", _m_ReleaseSkill);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSkillSoundVolume", _m_SetSkillSoundVolume);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsDie", _m_IsDie);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsOnDamageMove", _m_IsOnDamageMove);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsOnEventMove", _m_IsOnEventMove);
			
			// Registering a getter and a setter under the same name lets Lua read and assign
			// obj.ShowSkillEffect like a field. A read runs _g_get_ShowSkillEffect and an
			// assignment runs _s_set_ShowSkillEffect.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ShowSkillEffect", _g_get_ShowSkillEffect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "ShowSkillEffect", _s_set_ShowSkillEffect);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Static registration. __CreateInstance becomes the handler when Lua calls the type
		    // like a constructor, and the counts reserve room for one static getter (Instance) and
		    // no static setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			
			
            // Instance is read on the type itself, e.g. CS.Action.ActionInterface.Instance, so its
            // callback has no object in slot 1. It is the only route this binding offers to an
            // ActionInterface object, because construction is refused.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // Reports an error to Lua instead of creating an object, so any script that tries to
            // construct the type gets this message.
            return LuaDLL.luaL_error(L, "Action.ActionInterface does not have a constructor!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetActionForType(IntPtr L)
        {
            
            try {
            
			    // FastGetCSObj returns the C# object held in slot 1 and casts it. A call written
			    // with a dot instead of a colon shifts every argument down one slot, so slot 1
			    // then holds the first argument instead of the object.
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // This method has a single signature, so no count or type test guards it. Slot
                    // 2 is converted with GetObject toward System.Type and cast directly, and any
                    // exception from the conversion, the cast or the call is reported by the catch
                    // below.
                    System.Type _type = (System.Type)translator.GetObject(L, 2, typeof(System.Type));
                    
                    // PushAny decides how to represent the returned IObjectAction from its runtime
                    // value. Returning 1 tells Lua that exactly one value was pushed.
                    Action.Base.IObjectAction gen_ret = gen_to_be_invoked.GetActionForType( _type );
                    translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception gen_e) {
                // Every callback ends its try this way. The exception's full ToString() text,
                // which includes the C# stack trace, becomes the Lua error message behind the
                // prefix "c# exception:", so a script's pcall receives that whole text.
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CameraShake(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // lua_gettop counts every stack slot, including the object in slot 1. A call
                // obj:CameraShake(a, b, c) therefore gives 4, not 3, and all the count tests in
                // this file include the object.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                // The longest form is tested first. obj:CameraShake(1, 0.5, 2, 3) has a top of 5
                // with four numbers and uses this branch, while obj:CameraShake(1, 0.5, 2) falls
                // to the next one. lua_type reports a numeric-looking string such as "3" as
                // LUA_TSTRING, so strings fail these tests.
                if(gen_param_count == 5&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)) 
                {
                    // lua_tonumber yields a double, which is narrowed to float here. Values beyond
                    // float precision are rounded before CameraShake receives them.
                    float power = (float)LuaDLL.lua_tonumber(L, 2);
                    float collision = (float)LuaDLL.lua_tonumber(L, 3);
                    float factor = (float)LuaDLL.lua_tonumber(L, 4);
                    float time = (float)LuaDLL.lua_tonumber(L, 5);
                    
                    gen_to_be_invoked.CameraShake( power, collision, factor, time );
                    
                    
                    
                    return 0;
                }
                // Three explicit numbers: power, collision and factor are read from slots 2 to 4,
                // and the fourth parameter is not read from Lua at all.
                if(gen_param_count == 4&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)) 
                {
                    float power = (float)LuaDLL.lua_tonumber(L, 2);
                    float collision = (float)LuaDLL.lua_tonumber(L, 3);
                    float factor = (float)LuaDLL.lua_tonumber(L, 4);
                    
                    // time is fixed at 2f by this line. Changing the default in the C# method's
                    // own signature would not change what Lua callers get without a matching edit
                    // here.
                    gen_to_be_invoked.CameraShake( power, collision, factor, 2f );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached when neither branch matches, such as a call with two numbers, with five
            // numbers, or with a non-number among them. The message names the method that rejected
            // the arguments.
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.CameraShake!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Idle(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Unlike the overloaded wrappers, neither the argument count nor the type of
                    // slot 2 is checked. Extra Lua arguments are ignored, and a wrong type
                    // surfaces only as an exception from the conversion, the cast or Idle itself,
                    // caught below.
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    
                    gen_to_be_invoked.Idle( _self );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EmptyAction(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Same unchecked single-argument pattern as Idle; only the ActionInterface
                    // member that is called differs.
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    
                    gen_to_be_invoked.EmptyAction( _self );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_MoveTo(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // The count decides which of the eight MoveTo forms applies; the type tests in
                // each branch then confirm that form.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // Branches run from 11 slots down to 4, and each drops the last slot tested by the
                // one before, so only the branch whose count equals gettop can match. Slot 4
                // accepts a plain Lua number or an xLua uint64 value, because networkCode is a
                // ulong and large codes may need the uint64 form.
                if(gen_param_count == 11 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 7)&& translator.Assignable<object>(L, 8)&& translator.Assignable<object>(L, 9)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    // A Vector3 is a struct, so it is filled through translator.Get with an out
                    // parameter instead of the GetObject-and-cast used for reference types.
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    // GetDelegate turns the Lua value in slot 7, usually a Lua function, into a
                    // MovementActionEndCallBack. When C# invokes that delegate, the Lua code runs.
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 7);
                    object cbData1 = translator.GetObject(L, 8, typeof(object));
                    object cbData2 = translator.GetObject(L, 9, typeof(object));
                    bool autoControlState = LuaDLL.lua_toboolean(L, 10);
                    // limitRange is given only in the full 11-slot form. Every shorter form sends
                    // 0f.
                    float limitRange = (float)LuaDLL.lua_tonumber(L, 11);
                    
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, _endCb, cbData1, cbData2, autoControlState, limitRange );
                    
                    
                    
                    return 0;
                }
                // Ten slots: everything except limitRange comes from Lua.
                if(gen_param_count == 10 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 7)&& translator.Assignable<object>(L, 8)&& translator.Assignable<object>(L, 9)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 10)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 7);
                    object cbData1 = translator.GetObject(L, 8, typeof(object));
                    object cbData2 = translator.GetObject(L, 9, typeof(object));
                    bool autoControlState = LuaDLL.lua_toboolean(L, 10);
                    
                    // limitRange is fixed at 0f.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, _endCb, cbData1, cbData2, autoControlState, 0f );
                    
                    
                    
                    return 0;
                }
                // Nine slots: the callback and both data objects are given, but not the two
                // trailing settings.
                if(gen_param_count == 9 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 7)&& translator.Assignable<object>(L, 8)&& translator.Assignable<object>(L, 9)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 7);
                    object cbData1 = translator.GetObject(L, 8, typeof(object));
                    object cbData2 = translator.GetObject(L, 9, typeof(object));
                    
                    // autoControlState defaults to true here and limitRange to 0f. MoveFromPath
                    // below defaults its own autoControlState to false, so the two movement calls
                    // behave differently when the flag is left out.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, _endCb, cbData1, cbData2, true, 0f );
                    
                    
                    
                    return 0;
                }
                // Eight slots: the callback and one data object are given.
                if(gen_param_count == 8 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 7)&& translator.Assignable<object>(L, 8)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 7);
                    object cbData1 = translator.GetObject(L, 8, typeof(object));
                    
                    // cbData2 becomes null, along with the later defaults true and 0f.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, _endCb, cbData1, null, true, 0f );
                    
                    
                    
                    return 0;
                }
                // Seven slots: a callback is given without any user data.
                if(gen_param_count == 7 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 7)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 7);
                    
                    // Both data arguments are null; autoControlState is true and limitRange 0f.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, _endCb, null, null, true, 0f );
                    
                    
                    
                    return 0;
                }
                // Six slots: both direction flags come from Lua, and no callback is given.
                if(gen_param_count == 6 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    bool autoTurning = LuaDLL.lua_toboolean(L, 6);
                    
                    // With no end callback, MoveTo receives null for the delegate and both data
                    // objects.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, autoTurning, null, null, null, true, 0f );
                    
                    
                    
                    return 0;
                }
                // Five slots: only autoDirection is given among the flags.
                if(gen_param_count == 5 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    
                    // autoTurning is filled with true, like autoControlState.
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, autoDirection, true, null, null, null, true, 0f );
                    
                    
                    
                    return 0;
                }
                // Shortest form. obj:MoveTo(unit, pos, 0) has a gettop of 4, so both direction
                // flags default to true, no callback is attached, autoControlState is true and
                // limitRange is 0f.
                if(gen_param_count == 4 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4) || LuaDLL.lua_isuint64(L, 4))) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    ulong networkCode = LuaDLL.lua_touint64(L, 4);
                    
                    gen_to_be_invoked.MoveTo( _target, _targetPos, networkCode, true, true, null, null, null, true, 0f );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached for fewer than 4 slots, more than 11, or when any slot fails its test in the
            // branch for its count. One example is a number where autoDirection's boolean is
            // expected in a 5-slot call.
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.MoveTo!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_MoveFromPath(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // Counts from 10 down to 5 are accepted; anything else falls through to the error
                // at the end.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // Parameter order differs from MoveTo. Slot 3 is a Vector3[] path rather than a
                // single point, slot 4 is a segment count, and the boolean autoDirection in slot 5
                // comes before networkCode in slot 6.
                if(gen_param_count == 10 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6) || LuaDLL.lua_isuint64(L, 6))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 8)&& translator.Assignable<object>(L, 9)&& translator.Assignable<object>(L, 10)) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    // The array is produced by GetObject toward Vector3[]; the Assignable test
                    // above is what admitted the Lua value in slot 3 for that conversion.
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    // The branch test only requires LUA_TNUMBER, which admits any Lua number. The
                    // conversion to int is then left to xlua_tointeger.
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    ulong networkCode = LuaDLL.lua_touint64(L, 6);
                    bool autoControlState = LuaDLL.lua_toboolean(L, 7);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 8);
                    object cbData1 = translator.GetObject(L, 9, typeof(object));
                    object cbData2 = translator.GetObject(L, 10, typeof(object));
                    
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, networkCode, autoControlState, _endCb, cbData1, cbData2 );
                    
                    
                    
                    return 0;
                }
                // Nine slots: cbData2 is the only parameter left out.
                if(gen_param_count == 9 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6) || LuaDLL.lua_isuint64(L, 6))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 8)&& translator.Assignable<object>(L, 9)) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    ulong networkCode = LuaDLL.lua_touint64(L, 6);
                    bool autoControlState = LuaDLL.lua_toboolean(L, 7);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 8);
                    object cbData1 = translator.GetObject(L, 9, typeof(object));
                    
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, networkCode, autoControlState, _endCb, cbData1, null );
                    
                    
                    
                    return 0;
                }
                // Eight slots: the callback is given without data objects.
                if(gen_param_count == 8 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6) || LuaDLL.lua_isuint64(L, 6))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)&& translator.Assignable<Action.SubAction.MovementActionEndCallBack>(L, 8)) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    ulong networkCode = LuaDLL.lua_touint64(L, 6);
                    bool autoControlState = LuaDLL.lua_toboolean(L, 7);
                    Action.SubAction.MovementActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.MovementActionEndCallBack>(L, 8);
                    
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, networkCode, autoControlState, _endCb, null, null );
                    
                    
                    
                    return 0;
                }
                // Seven slots: autoControlState comes from Lua, and there is no callback.
                if(gen_param_count == 7 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6) || LuaDLL.lua_isuint64(L, 6))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    ulong networkCode = LuaDLL.lua_touint64(L, 6);
                    bool autoControlState = LuaDLL.lua_toboolean(L, 7);
                    
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, networkCode, autoControlState, null, null, null );
                    
                    
                    
                    return 0;
                }
                // Six slots: networkCode is the last value read.
                if(gen_param_count == 6 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)&& (LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6) || LuaDLL.lua_isuint64(L, 6))) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    ulong networkCode = LuaDLL.lua_touint64(L, 6);
                    
                    // autoControlState defaults to false in this form and the next, unlike
                    // MoveTo's default of true.
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, networkCode, false, null, null, null );
                    
                    
                    
                    return 0;
                }
                // Minimum form, e.g. obj:MoveFromPath(unit, points, 3, true), which has a gettop
                // of 5.
                if(gen_param_count == 5 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3[]>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 5)) 
                {
                    CreatureObject unit = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3[] path = (UnityEngine.Vector3[])translator.GetObject(L, 3, typeof(UnityEngine.Vector3[]));
                    int pathSegments = LuaDLL.xlua_tointeger(L, 4);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 5);
                    
                    // networkCode is 0 and autoControlState is false, with no callback or data.
                    gen_to_be_invoked.MoveFromPath( unit, path, pathSegments, autoDirection, 0, false, null, null, null );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.MoveFromPath!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NoMove(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // Only counts 6 and 5 are handled, so the callBack slot can never be left out
                // entirely.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // Slot 5 may be nil or a string. Passing nil explicitly is how a caller goes
                // without a callback name, because no branch accepts fewer than 5 slots.
                if(gen_param_count == 6 && translator.Assignable<CreatureObject>(L, 2) && LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& (LuaDLL.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 5))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 6)) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    float secondes = (float)LuaDLL.lua_tonumber(L, 3);
                    float dest = (float)LuaDLL.lua_tonumber(L, 4);
                    // callBack is a string name, not a delegate, unlike the callbacks of MoveTo
                    // and JumpTo. An explicit nil also passes the test above and is read through
                    // lua_tostring like a string.
                    string callBack = LuaDLL.lua_tostring(L, 5);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 6);
                    
                    gen_to_be_invoked.NoMove( _self, secondes, dest, callBack, autoDirection );
                    
                    
                    
                    return 0;
                }
                // Five slots: the same reads as the six-slot form, without autoDirection.
                if(gen_param_count == 5 && translator.Assignable<CreatureObject>(L, 2) && LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& (LuaDLL.lua_isnil(L, 5) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 5))) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    float secondes = (float)LuaDLL.lua_tonumber(L, 3);
                    float dest = (float)LuaDLL.lua_tonumber(L, 4);
                    string callBack = LuaDLL.lua_tostring(L, 5);
                    
                    // autoDirection defaults to false when slot 6 is absent.
                    gen_to_be_invoked.NoMove( _self, secondes, dest, callBack, false );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.NoMove!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_JumpTo(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // JumpTo accepts counts from 7 down to 4.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // The callback type here is JumpActionEndCallBack, and only one data object
                // travels with it, unlike MoveTo's two.
                if(gen_param_count == 7 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)&& translator.Assignable<Action.SubAction.JumpActionEndCallBack>(L, 6)&& translator.Assignable<object>(L, 7)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    float initHeight = (float)LuaDLL.lua_tonumber(L, 4);
                    float grav = (float)LuaDLL.lua_tonumber(L, 5);
                    Action.SubAction.JumpActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.JumpActionEndCallBack>(L, 6);
                    object cbData1 = translator.GetObject(L, 7, typeof(object));
                    
                    gen_to_be_invoked.JumpTo( _target, _targetPos, initHeight, grav, _endCb, cbData1 );
                    
                    
                    
                    return 0;
                }
                // Six slots: a callback without data; cbData1 is passed as null.
                if(gen_param_count == 6 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)&& translator.Assignable<Action.SubAction.JumpActionEndCallBack>(L, 6)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    float initHeight = (float)LuaDLL.lua_tonumber(L, 4);
                    float grav = (float)LuaDLL.lua_tonumber(L, 5);
                    Action.SubAction.JumpActionEndCallBack _endCb = translator.GetDelegate<Action.SubAction.JumpActionEndCallBack>(L, 6);
                    
                    gen_to_be_invoked.JumpTo( _target, _targetPos, initHeight, grav, _endCb, null );
                    
                    
                    
                    return 0;
                }
                // Five slots: initHeight and grav are given, and no callback is attached.
                if(gen_param_count == 5 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    float initHeight = (float)LuaDLL.lua_tonumber(L, 4);
                    float grav = (float)LuaDLL.lua_tonumber(L, 5);
                    
                    gen_to_be_invoked.JumpTo( _target, _targetPos, initHeight, grav, null, null );
                    
                    
                    
                    return 0;
                }
                // Four slots: only initHeight follows the target and position.
                if(gen_param_count == 4 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 3, out _targetPos);
                    float initHeight = (float)LuaDLL.lua_tonumber(L, 4);
                    
                    // grav is filled with -9.8f and no callback is attached. obj:JumpTo(unit, pos,
                    // 2) has a gettop of 4 and lands here.
                    gen_to_be_invoked.JumpTo( _target, _targetPos, initHeight, -9.8f, null, null );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.JumpTo!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SlipTo(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // SlipTo has the longest argument list in this binding, with valid counts from 19
                // down to 12.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // Every branch repeats the full test for its leading slots. A mismatch in an early
                // slot such as slot 6 therefore fails every branch and ends in the error after the
                // last one.
                if(gen_param_count == 19 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)&& (LuaDLL.lua_isnil(L, 15) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 15))&& (LuaDLL.lua_isnil(L, 16) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 16))&& (LuaDLL.lua_isnil(L, 17) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 17))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 18)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 19)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    // attTimes and deceleration are ints read with xlua_tointeger after only a
                    // LUA_TNUMBER test, while the numbers around them are floats read through
                    // lua_tonumber.
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    // hitTrap is the only GameObject argument. When 13 slots or fewer are passed,
                    // null is sent in its place.
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    // These three action names accept a string or nil. An explicit nil is read
                    // through lua_tostring, while a slot that is left out is replaced by
                    // string.Empty, so the two kinds of call are not handled the same way here.
                    string hitAction = LuaDLL.lua_tostring(L, 15);
                    string deadAction = LuaDLL.lua_tostring(L, 16);
                    string finishAction = LuaDLL.lua_tostring(L, 17);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 18);
                    // networkCode in SlipTo is an int read from a plain Lua number, whereas MoveTo
                    // and MoveFromPath take a ulong and also accept uint64 values.
                    int networkCode = LuaDLL.xlua_tointeger(L, 19);
                    
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, hitAction, deadAction, finishAction, autoDirection, networkCode );
                    
                    
                    
                    return 0;
                }
                // Eighteen slots: everything except networkCode.
                if(gen_param_count == 18 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)&& (LuaDLL.lua_isnil(L, 15) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 15))&& (LuaDLL.lua_isnil(L, 16) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 16))&& (LuaDLL.lua_isnil(L, 17) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 17))&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 18)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    string hitAction = LuaDLL.lua_tostring(L, 15);
                    string deadAction = LuaDLL.lua_tostring(L, 16);
                    string finishAction = LuaDLL.lua_tostring(L, 17);
                    bool autoDirection = LuaDLL.lua_toboolean(L, 18);
                    
                    // networkCode becomes 0.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, hitAction, deadAction, finishAction, autoDirection, 0 );
                    
                    
                    
                    return 0;
                }
                // Seventeen slots: all three action names are present, but autoDirection is not.
                if(gen_param_count == 17 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)&& (LuaDLL.lua_isnil(L, 15) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 15))&& (LuaDLL.lua_isnil(L, 16) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 16))&& (LuaDLL.lua_isnil(L, 17) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 17))) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    string hitAction = LuaDLL.lua_tostring(L, 15);
                    string deadAction = LuaDLL.lua_tostring(L, 16);
                    string finishAction = LuaDLL.lua_tostring(L, 17);
                    
                    // autoDirection defaults to false, and networkCode to 0.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, hitAction, deadAction, finishAction, false, 0 );
                    
                    
                    
                    return 0;
                }
                // Sixteen slots: finishAction is left out.
                if(gen_param_count == 16 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)&& (LuaDLL.lua_isnil(L, 15) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 15))&& (LuaDLL.lua_isnil(L, 16) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 16))) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    string hitAction = LuaDLL.lua_tostring(L, 15);
                    string deadAction = LuaDLL.lua_tostring(L, 16);
                    
                    // finishAction becomes string.Empty.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, hitAction, deadAction, string.Empty, false, 0 );
                    
                    
                    
                    return 0;
                }
                // Fifteen slots: only hitAction among the names is given.
                if(gen_param_count == 15 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)&& (LuaDLL.lua_isnil(L, 15) || LuaTypes.LUA_TSTRING == LuaDLL.lua_type(L, 15))) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    string hitAction = LuaDLL.lua_tostring(L, 15);
                    
                    // deadAction and finishAction become string.Empty.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, hitAction, string.Empty, string.Empty, false, 0 );
                    
                    
                    
                    return 0;
                }
                // Fourteen slots: hitTrap is given, but no action names.
                if(gen_param_count == 14 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)&& translator.Assignable<UnityEngine.GameObject>(L, 14)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    UnityEngine.GameObject hitTrap = (UnityEngine.GameObject)translator.GetObject(L, 14, typeof(UnityEngine.GameObject));
                    
                    // All three action names are string.Empty, while hitTrap from slot 14 is still
                    // passed.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, hitTrap, string.Empty, string.Empty, string.Empty, false, 0 );
                    
                    
                    
                    return 0;
                }
                // Thirteen slots: the last value read is deceleration.
                if(gen_param_count == 13 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 13)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    int deceleration = LuaDLL.xlua_tointeger(L, 13);
                    
                    // hitTrap is null, and the remaining defaults apply.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, deceleration, null, string.Empty, string.Empty, string.Empty, false, 0 );
                    
                    
                    
                    return 0;
                }
                // Minimum form of 12 slots: the target, three vectors and seven numbers, i.e.
                // eleven explicit values after the object.
                if(gen_param_count == 12 && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<UnityEngine.Vector3>(L, 3)&& translator.Assignable<UnityEngine.Vector3>(L, 4)&& translator.Assignable<UnityEngine.Vector3>(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 11)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 12)) 
                {
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 basePos;translator.Get(L, 3, out basePos);
                    UnityEngine.Vector3 _targetPos;translator.Get(L, 4, out _targetPos);
                    UnityEngine.Vector3 targetVec;translator.Get(L, 5, out targetVec);
                    float speed = (float)LuaDLL.lua_tonumber(L, 6);
                    float mass = (float)LuaDLL.lua_tonumber(L, 7);
                    float power = (float)LuaDLL.lua_tonumber(L, 8);
                    int attTimes = LuaDLL.xlua_tointeger(L, 9);
                    float attHurt = (float)LuaDLL.lua_tonumber(L, 10);
                    float attPower = (float)LuaDLL.lua_tonumber(L, 11);
                    float damagetrigger = (float)LuaDLL.lua_tonumber(L, 12);
                    
                    // deceleration is 0 as well as every later default.
                    gen_to_be_invoked.SlipTo( _target, basePos, _targetPos, targetVec, speed, mass, power, attTimes, attHurt, attPower, damagetrigger, 0, null, string.Empty, string.Empty, string.Empty, false, 0 );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            // Reached for fewer than 12 or more than 19 slots, or when any slot fails its test for
            // that count.
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.SlipTo!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Die(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // No count or type check. The CreatureObject is cast from slot 2, and hitPoint
                    // is filled from slot 3 through the out overload of Get.
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 hitPoint;translator.Get(L, 3, out hitPoint);
                    
                    gen_to_be_invoked.Die( _self, hitPoint );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDamage(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // OnDamage accepts only 11 or 10 slots.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                // The two forms differ only in the trailing isRpg flag. Slots 5 to 10 are tested
                // only as LUA_TNUMBER, so their ranges are not checked here.
                if(gen_param_count == 11&& translator.Assignable<CreatureObject>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 11)) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 fromPos;translator.Get(L, 3, out fromPos);
                    bool isImmue = LuaDLL.lua_toboolean(L, 4);
                    float beUseHpValue = (float)LuaDLL.lua_tonumber(L, 5);
                    float beUseMpValue = (float)LuaDLL.lua_tonumber(L, 6);
                    float hpValue = (float)LuaDLL.lua_tonumber(L, 7);
                    float mpValue = (float)LuaDLL.lua_tonumber(L, 8);
                    float weakValue = (float)LuaDLL.lua_tonumber(L, 9);
                    // The int is narrowed to byte in C#'s default unchecked context, so only the
                    // low 8 bits survive: 300 arrives as 44, and -1 as 255.
                    byte type = (byte)LuaDLL.xlua_tointeger(L, 10);
                    bool isRpg = LuaDLL.lua_toboolean(L, 11);
                    
                    gen_to_be_invoked.OnDamage( _self, fromPos, isImmue, beUseHpValue, beUseMpValue, hpValue, mpValue, weakValue, type, isRpg );
                    
                    
                    
                    return 0;
                }
                // Ten slots: isRpg is left out.
                if(gen_param_count == 10&& translator.Assignable<CreatureObject>(L, 2)&& translator.Assignable<UnityEngine.Vector3>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 8)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 9)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 10)) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    UnityEngine.Vector3 fromPos;translator.Get(L, 3, out fromPos);
                    bool isImmue = LuaDLL.lua_toboolean(L, 4);
                    float beUseHpValue = (float)LuaDLL.lua_tonumber(L, 5);
                    float beUseMpValue = (float)LuaDLL.lua_tonumber(L, 6);
                    float hpValue = (float)LuaDLL.lua_tonumber(L, 7);
                    float mpValue = (float)LuaDLL.lua_tonumber(L, 8);
                    float weakValue = (float)LuaDLL.lua_tonumber(L, 9);
                    byte type = (byte)LuaDLL.xlua_tointeger(L, 10);
                    
                    // isRpg defaults to false.
                    gen_to_be_invoked.OnDamage( _self, fromPos, isImmue, beUseHpValue, beUseMpValue, hpValue, mpValue, weakValue, type, false );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.OnDamage!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Revive(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Single-argument pattern like Idle: slot 2 is converted and cast with no
                    // prior check.
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    
                    gen_to_be_invoked.Revive( _target );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ReleaseSkill(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // ReleaseSkill accepts only 8 or 7 slots.
                int gen_param_count = LuaDLL.lua_gettop(L);
                
                
                // Slot 5 is a second CreatureObject (the target) and slot 6 a Vector3, both tested
                // with Assignable. id and lv in slots 3 and 4 are read as ints.
                if(gen_param_count == 8 && translator.Assignable<CreatureObject>(L, 2) && LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& translator.Assignable<CreatureObject>(L, 5)&& translator.Assignable<UnityEngine.Vector3>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 8)) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    int id = LuaDLL.xlua_tointeger(L, 3);
                    int lv = LuaDLL.xlua_tointeger(L, 4);
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 5, typeof(CreatureObject));
                    UnityEngine.Vector3 pos;translator.Get(L, 6, out pos);
                    bool isDefault = LuaDLL.lua_toboolean(L, 7);
                    bool isSynchro = LuaDLL.lua_toboolean(L, 8);
                    
                    gen_to_be_invoked.ReleaseSkill( _self, id, lv, _target, pos, isDefault, isSynchro );
                    
                    
                    
                    return 0;
                }
                // Seven slots: isSynchro is left out.
                if(gen_param_count == 7 && translator.Assignable<CreatureObject>(L, 2) && LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaDLL.lua_type(L, 4)&& translator.Assignable<CreatureObject>(L, 5)&& translator.Assignable<UnityEngine.Vector3>(L, 6)&& LuaTypes.LUA_TBOOLEAN == LuaDLL.lua_type(L, 7)) 
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    int id = LuaDLL.xlua_tointeger(L, 3);
                    int lv = LuaDLL.xlua_tointeger(L, 4);
                    CreatureObject _target = (CreatureObject)translator.GetObject(L, 5, typeof(CreatureObject));
                    UnityEngine.Vector3 pos;translator.Get(L, 6, out pos);
                    bool isDefault = LuaDLL.lua_toboolean(L, 7);
                    
                    // isSynchro is fixed at true, e.g. for obj:ReleaseSkill(me, 1001, 1, foe, pos,
                    // false).
                    gen_to_be_invoked.ReleaseSkill( _self, id, lv, _target, pos, isDefault, true );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            return LuaDLL.luaL_error(L, "invalid arguments to Action.ActionInterface.ReleaseSkill!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSkillSoundVolume(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // No type check. lua_tonumber returns 0 for a value Lua cannot convert, so
                    // obj:SetSkillSoundVolume("loud") sets the volume to 0 instead of raising an
                    // error, while the string "0.5" converts to 0.5.
                    float volume = (float)LuaDLL.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetSkillSoundVolume( volume );
                    
                    
                    
                    return 0;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsDie(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Single-argument pattern with no check on slot 2; the difference from Idle is
                    // that a result is returned.
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    
                    // The C# bool is pushed as a Lua boolean, and returning 1 hands Lua exactly
                    // that one value.
                    bool gen_ret = gen_to_be_invoked.IsDie( _self );
                    LuaDLL.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsOnDamageMove(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Same shape as IsDie: one CreatureObject in, one Lua boolean out.
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    
                    bool gen_ret = gen_to_be_invoked.IsOnDamageMove( _self );
                    LuaDLL.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsOnEventMove(IntPtr L)
        {
            
            try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    CreatureObject _self = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                    // C# requires an out parameter to be assigned before the method returns, so
                    // destination always holds a value by the time it is pushed.
                    UnityEngine.Vector3 destination;
                    
                    
                    // Lua has no out parameters, so the out value becomes a second return value:
                    // local moving, dest = obj:IsOnEventMove(unit).
                    bool gen_ret = gen_to_be_invoked.IsOnEventMove( _self, out destination );
                    LuaDLL.lua_pushboolean(L, gen_ret);
                        
                    // Pushed after the boolean, in parameter order. It is pushed even when the
                    // boolean is false, in which case dest holds whatever IsOnEventMove assigned.
                    translator.PushUnityEngineVector3(L, destination);
                    
                    
                    // Two values were pushed, so the count must be 2; returning 1 would leave Lua
                    // without the destination.
                    return 2;
                }
                
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Reads the static Instance on every access from Lua, so scripts see its current
                // value rather than one captured when the type was registered.
                translator.Push(L, Action.ActionInterface.Instance);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return of 1 comes after the try and counts the pushed Instance; the catch
            // returns luaL_error's result instead.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ShowSkillEffect(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // Reads the property from the object in slot 1 on each access. Lua gets a plain
                // boolean copy, so a later change on the C# side is seen only on the next read.
                LuaDLL.lua_pushboolean(L, gen_to_be_invoked.ShowSkillEffect);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_ShowSkillEffect(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.ActionInterface gen_to_be_invoked = (Action.ActionInterface)translator.FastGetCSObj(L, 1);
                // In a setter the assigned value sits in slot 2, after the object. lua_toboolean
                // follows Lua truthiness, so nil and false set false and any other value,
                // including 0 or an empty string, sets true.
                gen_to_be_invoked.ShowSkillEffect = LuaDLL.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0 because an assignment gives Lua nothing back.
            return 0;
        }
		
    }
}
