/*
 * Exposes UI.UIGUpdate.GUpdateCtrl to Lua through xLua. __Register binds six instance methods and
 * a read-only count getter to the type, and installs __CreateInstance as its constructor. Each
 * callback finds the ObjectTranslator for the Lua state and reads the target instance from stack
 * slot 1. It then converts the remaining Lua arguments, calls the C# member, pushes any result and
 * returns how many values it pushed. A C# exception becomes a Lua error carrying the exception
 * text, so Lua callers see failures through error or pcall. __Register must run for a Lua state
 * before Lua code can reach these members.
 */
using System;
using XLua;
using UI.UIGUpdate;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class UIUIGUpdateGUpdateCtrlWrap 
    {
        public UIUIGUpdateGUpdateCtrlWrap()
		{
		}

        public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UI.UIGUpdate.GUpdateCtrl);
			// The four counts after translator are 0 metamethods, 6 methods, 1 getter and 0
			// setters, matching the RegisterFunc calls below. Adding or removing a registration
			// means changing them too.
			Utils.BeginObjectRegister(type, L, translator, 0, 6, 1, 0, -1);
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartUpdate", _m_StartUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopUpdate", _m_StopUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoUpdate", _m_DoUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Create", _m_Create);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearTimer", _m_ClearTimer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearTimerFunc", _m_ClearTimerFunc);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "count", _g_get_count);
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // No static members are registered between BeginClassRegister and EndClassRegister, so
		    // from Lua the class table only offers construction through __CreateInstance.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // The class table itself occupies slot 1 when Lua calls GUpdateCtrl(), so a top of
                // 1 means no constructor arguments. Any call with extra arguments skips this
                // branch and ends in the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    UI.UIGUpdate.GUpdateCtrl gen_ret = new UI.UIGUpdate.GUpdateCtrl();
                    // Push hands the new instance to Lua as a wrapped object, and its single value
                    // is why the callback returns 1.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateCtrl constructor!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartUpdate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // Slot 1 must hold the instance, so Lua has to call with colon syntax, as in
                    // ctrl:StartUpdate(). A missing or wrong self leads to an exception in the
                    // cast or the call, which the catch reports as a Lua error.
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.StartUpdate(  );
                    // StartUpdate returns nothing, so no values are pushed and 0 is returned.
                    return 0;
            }
            catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopUpdate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // As in StartUpdate, only slot 1 is read, so any extra Lua arguments are
                    // silently ignored.
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.StopUpdate(  );
                    return 0;
            }
            catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DoUpdate(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                    // DoUpdate is exposed as an ordinary method, so Lua code can trigger it
                    // directly with ctrl:DoUpdate(); extra arguments are ignored.
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                    
                    gen_to_be_invoked.DoUpdate(  );
                    return 0;
            }
            catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Create(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                
            
                {
                    // The count includes self in slot 1, so 9 means eight Create arguments.
                    // Branches go from the longest overload to the shortest, and the first full
                    // match wins. For example, ctrl:Create(true, false, 1.5, fn) gives a count of
                    // 5 and reaches the four-argument branch.
                    int gen_param_count = LuaAPI.lua_gettop(L);
                    // The checks use exact Lua types. A nil or a numeric string in a boolean or
                    // number slot fails them, so for example passing nil for the ninth slot falls
                    // through to the invalid-arguments error instead of a shorter overload.
                    if(gen_param_count == 9&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5)&& translator.Assignable<object>(L, 6)&& (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 9) == LuaTypes.LUA_TBOOLEAN))
                    {
                        bool _isLooping = LuaAPI.lua_toboolean(L, 2);
                        bool _isIgnoreMaxCount = LuaAPI.lua_toboolean(L, 3);
                        // lua_tonumber yields a double that is narrowed to float here, so time
                        // values lose precision beyond float range. For example, 0.1 becomes the
                        // nearest float.
                        float _time = (float)LuaAPI.lua_tonumber(L, 4);
                        // The Lua function in slot 5 is wrapped as an OnTimerEvent delegate. The
                        // Assignable check in the condition has already confirmed that this
                        // conversion applies.
                        UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5);
                        object _caller = translator.GetObject(L, 6, typeof(object));
                        float _offsetSsatrt = (float)LuaAPI.lua_tonumber(L, 7);
                        bool _useDeltaTime = LuaAPI.lua_toboolean(L, 8);
                        bool _onlyOnce = LuaAPI.lua_toboolean(L, 9);
                        
                        var gen_ret = gen_to_be_invoked.Create( _isLooping, _isIgnoreMaxCount, _time, _delegOnTimer, _caller, _offsetSsatrt, _useDeltaTime, _onlyOnce );
                        // PushAny picks the Lua form from the runtime type of the value Create
                        // returns.
                        translator.PushAny(L, gen_ret);
                        
                        
                        
                        return 1;
                    }
                    // Same as the nine-argument branch but without the final boolean in slot 9, so
                    // the seven-argument Create overload is called.
                    if(gen_param_count == 8&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5)&& translator.Assignable<object>(L, 6)&& (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNUMBER)&& (LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN))
                    {
                        bool _isLooping = LuaAPI.lua_toboolean(L, 2);
                        bool _isIgnoreMaxCount = LuaAPI.lua_toboolean(L, 3);
                        float _time = (float)LuaAPI.lua_tonumber(L, 4);
                        UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5);
                        object _caller = translator.GetObject(L, 6, typeof(object));
                        float _offsetSsatrt = (float)LuaAPI.lua_tonumber(L, 7);
                        bool _useDeltaTime = LuaAPI.lua_toboolean(L, 8);
                        
                        var gen_ret = gen_to_be_invoked.Create( _isLooping, _isIgnoreMaxCount, _time, _delegOnTimer, _caller, _offsetSsatrt, _useDeltaTime );
                        translator.PushAny(L, gen_ret);
                        
                        return 1;
                    }
                    // Stops after the number in slot 7, calling the six-argument Create overload.
                    if(gen_param_count == 7&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5)&& translator.Assignable<object>(L, 6)&& (LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TNUMBER))
                    {
                        bool _isLooping = LuaAPI.lua_toboolean(L, 2);
                        bool _isIgnoreMaxCount = LuaAPI.lua_toboolean(L, 3);
                        float _time = (float)LuaAPI.lua_tonumber(L, 4);
                        UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5);
                        object _caller = translator.GetObject(L, 6, typeof(object));
                        float _offsetSsatrt = (float)LuaAPI.lua_tonumber(L, 7);
                        
                        var gen_ret = gen_to_be_invoked.Create( _isLooping, _isIgnoreMaxCount, _time, _delegOnTimer, _caller, _offsetSsatrt );
                        translator.PushAny(L, gen_ret);
                        
                        return 1;
                    }
                    // Passes only the two booleans, time, delegate and caller, so the
                    // five-argument Create overload is called.
                    if(gen_param_count == 6&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5)&& translator.Assignable<object>(L, 6))
                    {
                        bool _isLooping = LuaAPI.lua_toboolean(L, 2);
                        bool _isIgnoreMaxCount = LuaAPI.lua_toboolean(L, 3);
                        float _time = (float)LuaAPI.lua_tonumber(L, 4);
                        UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5);
                        object _caller = translator.GetObject(L, 6, typeof(object));
                        
                        var gen_ret = gen_to_be_invoked.Create( _isLooping, _isIgnoreMaxCount, _time, _delegOnTimer, _caller );
                        translator.PushAny(L, gen_ret);
                        
                        return 1;
                    }
                    // Smallest accepted form: the two booleans, a number and a delegate. A count
                    // below 5 matches no branch.
                    if(gen_param_count == 5&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)&& (LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)&& translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5))
                    {
                        bool _isLooping = LuaAPI.lua_toboolean(L, 2);
                        bool _isIgnoreMaxCount = LuaAPI.lua_toboolean(L, 3);
                        float _time = (float)LuaAPI.lua_tonumber(L, 4);
                        UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 5);
                        
                        var gen_ret = gen_to_be_invoked.Create( _isLooping, _isIgnoreMaxCount, _time, _delegOnTimer );
                        translator.PushAny(L, gen_ret);
                        
                        return 1;
                    }
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example with a count below 5 or above 9, or a
            // type check that fails in every branch.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateCtrl.Create!");
            
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearTimer(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                    // Slot 2 is converted to a plain object with no type check, so any Lua value
                    // is handed to ClearTimer as it converts.
                    object _handle = translator.GetObject(L, 2, typeof(object));
                    
                    gen_to_be_invoked.ClearTimer( _handle );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClearTimerFunc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                    // The value in slot 2 is converted to an OnTimerEvent delegate before being
                    // passed on. Unlike Create, no Assignable check comes first, so a conversion
                    // failure surfaces through the catch.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent _delegOnTimer = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                    gen_to_be_invoked.ClearTimerFunc( _delegOnTimer );
                    
                    
                    
                    return 0;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_count(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIGUpdate.GUpdateCtrl gen_to_be_invoked = (UI.UIGUpdate.GUpdateCtrl)translator.FastGetCSObj(L, 1);
                // Runs when Lua reads ctrl.count, pushing the value as a Lua integer. No setter is
                // registered, so this wrapper does not handle assigning count from Lua.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.count);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The single value pushed inside the try is the getter's result, so 1 is returned only
            // on the success path.
            return 1;
        }
        
        
    }
}
