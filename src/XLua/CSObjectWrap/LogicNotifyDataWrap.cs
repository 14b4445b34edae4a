/*
 * Exposes the static LogicNotifyData.G overloads to Lua. __Register builds a class table with no
 * instance members and a single static entry, "G", and disables construction. Lua calls to G reach
 * _m_G_xlua_st_, which chooses an overload from the argument count and the types on the Lua stack.
 * It converts those stack values to C# objects, calls the matching G and pushes the
 * LogicNotifyDataBase result back as one return value. C# exceptions and unmatched arguments both
 * surface to Lua as errors rather than as return values.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class LogicNotifyDataWrap
    {
        public LogicNotifyDataWrap () {}
		
		/// <summary>
		/// Each Begin/End pair must enclose its own registrations. The object side declares no
		/// methods, getters or setters, so values of this type reached from Lua expose nothing
		/// through this wrapper. The class side exposes only G, stored under Utils.CLS_IDX.
		/// </summary>
		public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LogicNotifyData);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "G", _m_G_xlua_st_);
            Utils.EndClassRegister(type, L, translator);
        }
		
        /// <summary>
        /// Calling the LogicNotifyData class table as a constructor from Lua always ends here with
        /// a Lua error, so Lua code can only obtain LogicNotifyDataBase values through G.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			return LuaAPI.luaL_error(L, "LogicNotifyData does not have a constructor!");
        }
        
		/// <summary>
		/// Branches are tested top to bottom, and the first one whose stack count and type checks
		/// all pass is the one called. Order matters when counts tie: with two arguments the
		/// AnimationObject/string form is tried before CreatureObject/IObjectAction, and with four
		/// arguments the number/CreatureObject/Vector3 form is tried before the
		/// AnimationObject/string/WrapMode form. For example, G(anim, "run") has a stack top of 2,
		/// anim passes Assignable&lt;AnimationObject&gt; and "run" is LUA_TSTRING, so the second
		/// branch runs.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_G_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                {
                    // Only a single argument that converts to a Renderer array matches this
                    // branch.
                    if(LuaAPI.lua_gettop(L) == 1 && translator.Assignable<UnityEngine.Renderer[]>(L, 1)) 
                    {
                        UnityEngine.Renderer[] _renderers = (UnityEngine.Renderer[])translator.GetObject(L, 1, typeof(UnityEngine.Renderer[]));
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _renderers );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // Slot 2 must be nil or an actual Lua string. A Lua number fails this check
                    // even though lua_tostring could convert it, so such a call falls through to
                    // the later branches.
                    if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<AnimationObject>(L, 1) && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                    {
                        AnimationObject _aniObj = (AnimationObject)translator.GetObject(L, 1, typeof(AnimationObject));
                        string _clipName = LuaAPI.lua_tostring(L, 2);
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _aniObj, _clipName );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // Reached with two arguments only when the AnimationObject/string test above
                    // failed, for instance when slot 2 holds an action object instead of a string.
                    if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<CreatureObject>(L, 1) && translator.Assignable<Action.Base.IObjectAction>(L, 2)) 
                    {
                        CreatureObject _tarObj = (CreatureObject)translator.GetObject(L, 1, typeof(CreatureObject));
                        Action.Base.IObjectAction _otherAction = (Action.Base.IObjectAction)translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _tarObj, _otherAction );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    if(LuaAPI.lua_gettop(L) == 3 && translator.Assignable<Action.Base.IObjectAction>(L, 1) && translator.Assignable<Action.Base.IObjectAction>(L, 2) && translator.Assignable<CreatureObject>(L, 3)) 
                    {
                        Action.Base.IObjectAction _selfAction = (Action.Base.IObjectAction)translator.GetObject(L, 1, typeof(Action.Base.IObjectAction));
                        Action.Base.IObjectAction _otherAction = (Action.Base.IObjectAction)translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
                        CreatureObject _tarObj = (CreatureObject)translator.GetObject(L, 3, typeof(CreatureObject));
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _selfAction, _otherAction, _tarObj );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // Slot 1 must be a real Lua number before it is read with xlua_tointeger as
                    // the Int32 range. The Vector3 in slot 4 is filled through translator.Get.
                    if(LuaAPI.lua_gettop(L) == 4 && LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TNUMBER && translator.Assignable<CreatureObject>(L, 2) && translator.Assignable<CreatureObject>(L, 3) && translator.Assignable<UnityEngine.Vector3>(L, 4)) 
                    {
                        System.Int32 _range = LuaAPI.xlua_tointeger(L, 1);
                        CreatureObject _tarObj = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                        CreatureObject _selfObj = (CreatureObject)translator.GetObject(L, 3, typeof(CreatureObject));
                        UnityEngine.Vector3 _centerPos; translator.Get(L, 4, out _centerPos);
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _range, _tarObj, _selfObj, _centerPos );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // The two string slots follow the same nil-or-string rule as the two-argument
                    // form. The WrapMode is read only after every type check has passed.
                    if(LuaAPI.lua_gettop(L) == 4 && translator.Assignable<AnimationObject>(L, 1) && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.WrapMode>(L, 4)) 
                    {
                        AnimationObject _aniObj = (AnimationObject)translator.GetObject(L, 1, typeof(AnimationObject));
                        string _clipName = LuaAPI.lua_tostring(L, 2);
                        string _bindBone = LuaAPI.lua_tostring(L, 3);
                        UnityEngine.WrapMode _mode; translator.Get(L, 4, out _mode);
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _aniObj, _clipName, _bindBone, _mode );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                    // Slot 5 must be a genuine Lua boolean, so nil is rejected here. lua_tonumber
                    // yields a double that is narrowed to float for timeScale, which may round
                    // values that are not exactly representable as a float.
                    if(LuaAPI.lua_gettop(L) == 7 && translator.Assignable<AnimationObject>(L, 1) && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.WrapMode>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.QueueMode>(L, 7)) 
                    {
                        AnimationObject _aniObj = (AnimationObject)translator.GetObject(L, 1, typeof(AnimationObject));
                        string _clipName = LuaAPI.lua_tostring(L, 2);
                        string _bindBone = LuaAPI.lua_tostring(L, 3);
                        UnityEngine.WrapMode _mode; translator.Get(L, 4, out _mode);
                        bool _bIgnoreTimeScale = LuaAPI.lua_toboolean(L, 5);
                        float _timeScale = (float)LuaAPI.lua_tonumber(L, 6);
                        UnityEngine.QueueMode _queueMode; translator.Get(L, 7, out _queueMode);
                        LogicNotifyDataBase gen_ret = LogicNotifyData.G( _aniObj, _clipName, _bindBone, _mode, _bIgnoreTimeScale, _timeScale, _queueMode );
                        translator.Push(L, gen_ret);
                        return 1;
                    }
                }
                
            } catch(System.Exception gen_e) {
                // Exceptions thrown during argument conversion or inside G are reported to Lua as
                // an error carrying the exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, such as with five or six arguments or with
            // mismatched types. Lua then receives an error naming G.
            return LuaAPI.luaL_error(L, "invalid arguments to LogicNotifyData.G!");
        }
	}
}
