/*
 * Exposes the UI.UIGUpdate.GUpdateMgr timer manager to Lua through xLua, so scripts can create a
 * manager, schedule callbacks by time or by frame in an update or a late phase, and cancel them.
 * __Register fills a table of instance methods and then a class table holding the constructor and
 * one static call, opening, filling and closing each in turn. Every handler receives only the Lua
 * state, finds that state's ObjectTranslator, takes the manager from stack slot 1 and, for
 * overloaded methods, picks a branch by exact argument count and Lua value types. Results go back
 * through PushAny, and any managed exception or unmatched call becomes a Lua error.
 */
using System;
using UnityEngine;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    /// <summary>
    /// Has no fields. Every member is static and works only from the Lua state pointer it receives,
    /// so the same handlers serve any Lua state that __Register has run on, each with its own
    /// translator from the pool.
    /// </summary>
    public class UIUIGUpdateGUpdateMgrWrap 
    {
        /// <summary>
        /// Builds what scripts in state L see of GUpdateMgr: an object part reached through
        /// instances and a class part reached through the type itself. Each RegisterFunc writes
        /// into tables that the preceding Begin call leaves on the Lua stack, so it only works
        /// between that Begin and its matching End. Outside that pair, the index would no longer
        /// point at those tables.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// One translator exists per Lua state, so it is looked up from L rather than held in a
			// field. The same lookup opens every handler below.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The same Type object is passed to both registration halves, so the method table and
			// the class table attach to one C# type.
			System.Type type = typeof(UI.UIGUpdate.GUpdateMgr);
			// 19 is the number of instance methods registered below. Keep it equal to the
			// RegisterFunc calls when a method is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 19, 0, 0, -1);
			
			
            
			// Instance methods live in the method table, so scripts call them with ':' and the
			// manager arrives in slot 1 of every handler below.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartUpdate", _m_StartUpdate);
            // The string is the only link between a Lua name and its handler. The name may differ
            // from the C# method, and the compiler does not catch a misspelling here.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopUpdate", _m_StopUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearTimer", _m_ClearTimer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
            // Every Do... handler returns one value to the script, the C# method's result.
            // StartUpdate, StopUpdate, Update, LateUpdate and each Clear... handler return none.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoOnce", _m_DoOnce);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLoop", _m_DoLoop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoFrameOnce", _m_DoFrameOnce);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoFrameNext", _m_DoFrameNext);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoFrameLoop", _m_DoFrameLoop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearUpdateTimer", _m_ClearUpdateTimer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearUpdateTimerFunc", _m_ClearUpdateTimerFunc);
            // The late-phase names mirror the update-phase ones. Each DoLate... handler uses the
            // same slot layout and type tests as its Do... counterpart, and ClearLateTimer and
            // ClearLateTimerFunc mirror the two update-phase clears.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LateUpdate", _m_LateUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLateOnce", _m_DoLateOnce);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLateLoop", _m_DoLateLoop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLateFrameOnce", _m_DoLateFrameOnce);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLateFrameNext", _m_DoLateFrameNext);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoLateFrameLoop", _m_DoLateFrameLoop);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearLateTimer", _m_ClearLateTimer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearLateTimerFunc", _m_ClearLateTimerFunc);
            
			
			
			
			
			
			
			// Every hook passed here is null, so the object gets no field getters or setters, only
			// the methods registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Static members go on the class table, so TryCreateGUpdateMgr is called with '.' on
		    // the class and receives no self.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			// __CreateInstance, passed to BeginClassRegister above, is the constructor path.
			// TryCreateGUpdateMgr is the one static function placed on the class table, and
			// scripts call it by this string, not by the handler's C# name.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "TryCreateGUpdateMgr", _m_TryCreateGUpdateMgr_xlua_st_);
			
			
			// Closes the class table opened by BeginClassRegister, so every CLS_IDX registration
			// has to come before this call.
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Lets the AOT/IL2CPP build hand this static method to native Lua as a function pointer.
		/// Every entry point in this class carries it for the same reason; a new entry point
		/// without it can fail on AOT platforms.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            // The try also covers the translator lookup and Push, not just the constructor, so a
            // failure in any of them reaches Lua as a 'c# exception:' error.
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Reached through the class table, so slot 1 is the class itself. A count of
                // exactly 1 means no constructor arguments; passing any argument skips this branch
                // and falls through to the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // Uses the parameterless constructor. Each script call makes a separate
                    // manager, and this handler does nothing to reuse one made earlier here or
                    // through TryCreateGUpdateMgr.
                    UI.UIGUpdate.GUpdateMgr __cl_gen_ret = new UI.UIGUpdate.GUpdateMgr();
                    // Push hands the new object to Lua, so a script can call the instance methods
                    // registered in __Register on it with ':'.
                    translator.Push(L, __cl_gen_ret);
                    // The new manager is the single value the script gets back from the
                    // constructor call.
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                // A managed exception must not unwind into the native Lua caller, so it is raised
                // as a Lua error instead. The message uses Exception.ToString, so it carries the
                // stack trace as well as the text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            } 
            // Only reached when the argument count was not 1. A failing constructor is reported by
            // the catch above with the exception text instead.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr constructor!");
            
        }
        
		
        
		
        
		
		
		
		
		/// <summary>
		/// Static entry. It reads no self and looks up no translator, because it neither fetches a
		/// C# object from the stack nor pushes one. The script gets nothing back, even if
		/// TryCreateGUpdateMgr has a result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TryCreateGUpdateMgr_xlua_st_(System.IntPtr L)
        {
            // Kept although no argument is read, so an exception thrown inside TryCreateGUpdateMgr
            // still reaches the script as a 'c# exception:' error.
            try {
                
                    
                    {
                        
                        // Takes nothing from the stack; any arguments given from Lua are ignored.
                        // Returning 0 gives the script no result.
                        UI.UIGUpdate.GUpdateMgr.TryCreateGUpdateMgr(  );
                        
                        
                        
                        return 0;
                    }
                    
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        
        /// <summary>
        /// Entry for StartUpdate. The script gets no result to check, so a successful call means
        /// only that no exception was thrown.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartUpdate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 must be the manager from a ':' call. With '.', the first real argument
			    // lands here, and the failing cast or call is caught below and raised as a Lua
			    // error.
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    // Takes no arguments; anything after self is ignored and nothing is returned
                    // to the script.
                    __cl_gen_to_be_invoked.StartUpdate(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Same shape as StartUpdate: self from slot 1, a call with no arguments and no result. A
        /// script learns of failure only through a raised error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopUpdate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    // Takes no arguments; anything after self is ignored and nothing is returned
                    // to the script.
                    __cl_gen_to_be_invoked.StopUpdate(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Clears by owner only. Slot 2 goes through GetObject, so even a Lua function passed here
        /// reaches ClearTimer as a plain object. It is never converted to OnTimerEvent, as can
        /// happen in ClearUpdateTimer and ClearLateTimer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearTimer(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    // Slot 2 is read as object with no count or type check. A missing owner reads
                    // an empty slot, and arguments after slot 2 are ignored.
                    object o = translator.GetObject(L, 2, typeof(object));
                    
                    // ClearTimer itself decides what a nil or absent owner means. This handler
                    // passes on whatever GetObject returned.
                    __cl_gen_to_be_invoked.ClearTimer( o );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Same self-only shape as StartUpdate, with no result returned to the script.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Update(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    // Update is exposed so scripts can drive a tick by hand. It takes no
                    // arguments, and anything after self is ignored.
                    __cl_gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Handler for DoOnce with four call forms of 3 to 6 values, self included. Each branch
        /// demands a different exact count, so at most one can match, and reordering the tests
        /// would not change which form runs. The first match calls DoOnce and returns its result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoOnce(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // For example, mgr:DoOnce(2, f) leaves self, 2 and f on the stack. The count is 3,
                // so only the last branch can match.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Overloads are matched on the exact argument count (self included), then on Lua
                // types. A trailing nil still counts toward lua_gettop. So DoOnce(1, f, t, 0.5,
                // nil) has 6 arguments, fails the boolean test, matches no shorter branch, and
                // ends in the invalid-arguments error.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    // Lua numbers are doubles and the cast to float drops precision. For example,
                    // 0.1 arrives as about 0.100000001, and whole numbers above 16777216 are no
                    // longer exact.
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    // Slot 3 already passed Assignable<OnTimerEvent>, so GetDelegate turns the Lua
                    // value into the delegate DoOnce keeps. When that value is a Lua function,
                    // invoking the delegate from C# calls back into this Lua state.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    // Converted with target type object, so the value is handed over in whatever
                    // form GetObject gives for its Lua type, with no narrowing to a specific
                    // class.
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    // Read only after slot 5 passed its LUA_TNUMBER test. A numeric string in this
                    // slot has type LUA_TSTRING, so it fails that test and never reaches this
                    // line.
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    // Only reached after the LUA_TBOOLEAN check, so the flag is strictly true or
                    // false. A truthy number or string never gets here; it fails the type test
                    // instead.
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        // If DoOnce throws, PushAny and the return are skipped, and the catch
                        // reports the exception in place of a result.
                        var gen_ret = __cl_gen_to_be_invoked.DoOnce( delay, cb, cb_target, update_step, bIgnoreDiffTime );
                        // The result type is not fixed at this point, so PushAny chooses its Lua
                        // form at runtime. Returning 1 tells Lua that exactly one value was
                        // pushed.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: bIgnoreDiffTime is left to DoOnce's own default.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        // Same call without bIgnoreDiffTime. For mgr:DoOnce(1, f, t, 0.5) the
                        // count is 5, so the six-argument branch failed on its count test alone
                        // and skipped its type tests, because && stops at the first false test.
                        var gen_ret = __cl_gen_to_be_invoked.DoOnce( delay, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and bIgnoreDiffTime are left to DoOnce's
                // defaults. The target slot is only tested with Assignable<object>.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        // For mgr:DoOnce(1, f, t) the count is 4, and DoOnce gets delay, callback
                        // and target.
                        var gen_ret = __cl_gen_to_be_invoked.DoOnce( delay, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form, delay and callback only. Fewer than 3 arguments matches no
                // branch.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        // For mgr:DoOnce(1.5, f) this passes 1.5f and the delegate. No target is
                        // read, so slot 4 is never touched.
                        var gen_ret = __cl_gen_to_be_invoked.DoOnce( delay, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                // Conversion failures in GetDelegate or GetObject also end here and carry the
                // exception text. They do not produce the invalid-arguments message below.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached when no branch matched, including calls with fewer than 3 or more than 6
            // arguments, or with a wrong type in any slot.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoOnce!");
        }
        
        /// <summary>
        /// Handler for DoLoop: DoOnce's matching plus one more trailing boolean, bOnlyInUpdate.
        /// That gives five call forms, one for each count from 3 to 7, and the first match returns
        /// DoLoop's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLoop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // Example: mgr:DoLoop(1, f, t, 0.2, false, true) counts 7 and takes the first
                // branch. Without the final true it counts 6 and takes the second.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The seven-argument form adds bOnlyInUpdate after bIgnoreDiffTime. Both flags
                // must be real booleans in that order; nil in either slot makes no branch match.
                if(__gen_param_count == 7
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    // Read only after slot 7 passed its LUA_TBOOLEAN test, so this is strictly the
                    // Lua true or false.
                    bool bOnlyInUpdate = LuaAPI.lua_toboolean(L, 7);
                    
                        // The flags are passed in slot order, bIgnoreDiffTime from slot 6 and
                        // bOnlyInUpdate from slot 7. Both have the same Lua type, so swapped flags
                        // from a script pass every test here.
                        var gen_ret = __cl_gen_to_be_invoked.DoLoop( delay, cb, cb_target, update_step, bIgnoreDiffTime, bOnlyInUpdate );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six-argument form: bOnlyInUpdate is left to DoLoop's default.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLoop( delay, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: delay, callback, target and step come from Lua, and both
                // flags are left to DoLoop's defaults.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLoop( delay, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and both flags are left to DoLoop's defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLoop( delay, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest DoLoop form, delay and callback only. DoLoop accepts 3 to 7 arguments,
                // self included.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        // For mgr:DoLoop(0.5, f) the count is 3, and only delay and callback reach
                        // DoLoop.
                        var gen_ret = __cl_gen_to_be_invoked.DoLoop( delay, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..7 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLoop!");
        }
        
        /// <summary>
        /// Handler for DoFrameOnce, the frame-based form of DoOnce. It has the same four call forms
        /// and slot tests, 3 to 6 values with self, with a frame interval in slot 2 where DoOnce
        /// has the delay.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoFrameOnce(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Same slot layout as DoOnce, with a frame interval in place of the delay:
                // interval, callback, target, step, flag.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    // frame_interval is read as a float although it counts frames. A Lua integer 3
                    // arrives as 3.0, and a fractional value such as 1.5 is passed through
                    // unchanged to DoFrameOnce.
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    // update_step is passed in the units the script gave. This handler converts
                    // neither number between frames and seconds.
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameOnce( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: bIgnoreDiffTime is left to DoFrameOnce's default.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameOnce( frame_interval, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and bIgnoreDiffTime come from DoFrameOnce's
                // defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameOnce( frame_interval, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form, for example mgr:DoFrameOnce(3, f), where self, 3 and f make a
                // count of 3.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameOnce( frame_interval, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..6 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoFrameOnce!");
        }
        
        /// <summary>
        /// Handler for DoFrameNext. It takes no leading number, so the first type test in every
        /// branch is the OnTimerEvent check on slot 2, and it returns DoFrameNext's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoFrameNext(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // For example, mgr:DoFrameNext(f, t, 0.1) counts 4 and matches the second branch.
                // A call written like DoFrameOnce, mgr:DoFrameNext(2, f), counts 3 and reaches the
                // third branch, which needs slot 2 to be assignable to OnTimerEvent and slot 3 to
                // object.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // DoFrameNext takes no interval, so the callback sits in slot 2, one slot earlier
                // than in DoFrameOnce, and every later argument shifts down by one. It accepts 2
                // to 5 arguments, self included.
                if(__gen_param_count == 5
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3)
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN)
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    // update_step sits in slot 4 here, one slot earlier than in DoFrameOnce,
                    // because no interval comes before the callback.
                    float update_step = (float)LuaAPI.lua_tonumber(L, 4);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameNext( cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: bIgnoreDiffTime is left to DoFrameNext's default.
                if(__gen_param_count == 4
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3)
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 4);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameNext( cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Three-argument form: callback and target only, with update_step and
                // bIgnoreDiffTime taken from defaults.
                if(__gen_param_count == 3
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3))
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameNext( cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form: the callback alone after self.
                if(__gen_param_count == 2
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2))
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameNext( cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 2..5, or when slot 2 is not assignable to OnTimerEvent.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoFrameNext!");
        }
        
        /// <summary>
        /// Handler for DoFrameLoop, the frame-based form of DoLoop. It has five call forms of 3 to
        /// 7 values, with bOnlyInUpdate as the seventh, and returns DoFrameLoop's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoFrameLoop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // Example: mgr:DoFrameLoop(2, f) counts 3 and takes the last branch. Adding a
                // target, a step and two flags gives 7 and the first branch.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The seven-argument form adds bOnlyInUpdate after bIgnoreDiffTime. Both must be
                // real booleans.
                if(__gen_param_count == 7
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN)
                {
                    // A Lua integer frame count arrives as a float; for example, 2 becomes 2.0.
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    bool bOnlyInUpdate = LuaAPI.lua_toboolean(L, 7);
                    
                        // Flags go in slot order, bIgnoreDiffTime then bOnlyInUpdate. As in
                        // DoLoop, both are booleans, so swapped flags pass the tests.
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameLoop( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime, bOnlyInUpdate );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six-argument form: bOnlyInUpdate is left to DoFrameLoop's default.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameLoop( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: both flags are left to DoFrameLoop's defaults.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameLoop( frame_interval, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and both flags come from DoFrameLoop's defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameLoop( frame_interval, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form: frame interval and callback only, a count of 3 with self.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoFrameLoop( frame_interval, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..7 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoFrameLoop!");
        }
        
        /// <summary>
        /// Handler for ClearUpdateTimer, one Lua name that reaches two C# overloads. The branch
        /// depends on which Assignable test slot 2 passes first, not on which overload fits the
        /// value best, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearUpdateTimer(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Both ClearUpdateTimer overloads take exactly two arguments, so the order of
                // these tests decides the overload. A value that passes Assignable<object> always
                // goes to ClearUpdateTimer(object), and the delegate branch below is only reached
                // when that test fails.
                if(__gen_param_count == 2
                    && translator.Assignable<object>(L, 2))
                {
                    // o is declared object, so the compiler binds the next call to
                    // ClearUpdateTimer(object), whatever the converted value turns out to be at
                    // runtime.
                    object o = translator.GetObject(L, 2, typeof(object));
                    
                    __cl_gen_to_be_invoked.ClearUpdateTimer( o );
                    
                    
                    
                    return 0;
                }
                // Reached only when slot 2 failed the object test above. The value is then
                // converted to OnTimerEvent and cleared by callback rather than by owner.
                if(__gen_param_count == 2
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2))
                {
                    // func is typed OnTimerEvent, so the call below binds to the delegate
                    // overload.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent func = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                    __cl_gen_to_be_invoked.ClearUpdateTimer( func );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached when the argument count is not exactly 2, or when slot 2 passes neither the
            // object test nor the delegate test.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.ClearUpdateTimer!");
        }
        
        /// <summary>
        /// Handler for ClearUpdateTimerFunc. It always converts slot 2 as OnTimerEvent, so a script
        /// can clear by callback with a value that ClearUpdateTimer's object-first test would send
        /// down the owner path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearUpdateTimerFunc(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    // Unlike ClearUpdateTimer, no count or type check runs here. Slot 2 is
                    // converted straight to OnTimerEvent, any exception from that conversion is
                    // reported through the catch below, and extra arguments are ignored.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent func = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                    // For a nil or absent argument, whatever GetDelegate returns is passed on, and
                    // ClearUpdateTimerFunc decides what that means.
                    __cl_gen_to_be_invoked.ClearUpdateTimerFunc( func );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Late-phase counterpart of the Update handler: self only, nothing returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LateUpdate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    
                    // LateUpdate is exposed so scripts can drive the late phase by hand. It takes
                    // no arguments, and anything after self is ignored.
                    __cl_gen_to_be_invoked.LateUpdate(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Handler for DoLateOnce, with the same four call forms and slot tests as DoOnce. The two
        /// handlers stay parallel only if they are edited together.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLateOnce(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Late-phase counterpart of DoOnce with the same slot layout: delay, callback,
                // target, step, flag.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    // The double-to-float cast loses precision in the same way as in DoOnce; for
                    // example, 0.1 becomes about 0.100000001.
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateOnce( delay, cb, cb_target, update_step, bIgnoreDiffTime );
                        // Pushes DoLateOnce's result in the same way as the DoOnce handler, so the
                        // script receives one value.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: bIgnoreDiffTime is left to DoLateOnce's default.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateOnce( delay, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and bIgnoreDiffTime come from DoLateOnce's
                // defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateOnce( delay, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form, for example mgr:DoLateOnce(0.5, f), a count of 3 with self.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateOnce( delay, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..6 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLateOnce!");
        }
        
        /// <summary>
        /// Handler for DoLateLoop, the late-phase DoLoop. It has five call forms, one for each
        /// count from 3 to 7, with bOnlyInLateUpdate as the seventh value, and returns DoLateLoop's
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLateLoop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // Example: mgr:DoLateLoop(1, f, t, 0.2, true, false) counts 7 and takes the first
                // branch. mgr:DoLateLoop(1, f, t) counts 4 and takes the fourth.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The seven-argument form's last flag is bOnlyInLateUpdate, the late-phase
                // counterpart of DoLoop's bOnlyInUpdate. Both flags must be real booleans.
                if(__gen_param_count == 7
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    // Read only after slot 7 passed its boolean test, so it is strictly true or
                    // false.
                    bool bOnlyInLateUpdate = LuaAPI.lua_toboolean(L, 7);
                    
                        // Flags go in slot order, bIgnoreDiffTime first. Both are booleans, so a
                        // swap in Lua is not detected here.
                        var gen_ret = __cl_gen_to_be_invoked.DoLateLoop( delay, cb, cb_target, update_step, bIgnoreDiffTime, bOnlyInLateUpdate );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six-argument form: bOnlyInLateUpdate is left to DoLateLoop's default.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateLoop( delay, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: both flags are left to DoLateLoop's defaults.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateLoop( delay, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and both flags come from DoLateLoop's defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateLoop( delay, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form: delay and callback only, a count of 3 with self.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float delay = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateLoop( delay, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..7 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLateLoop!");
        }
        
        /// <summary>
        /// Handler for DoLateFrameOnce, the late-phase DoFrameOnce. It has four call forms of 3 to
        /// 6 values, frame interval first, and returns DoLateFrameOnce's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLateFrameOnce(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Late-phase counterpart of DoFrameOnce: interval, callback, target, step, flag.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    // The frame count is read as a float, so an integer 4 arrives as 4.0 and a
                    // fractional value is passed through unchanged.
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameOnce( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: bIgnoreDiffTime is left to DoLateFrameOnce's default.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameOnce( frame_interval, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and bIgnoreDiffTime come from DoLateFrameOnce's
                // defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameOnce( frame_interval, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form, for example mgr:DoLateFrameOnce(2, f), a count of 3 with self.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameOnce( frame_interval, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..6 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLateFrameOnce!");
        }
        
        /// <summary>
        /// Handler for DoLateFrameNext, the late-phase DoFrameNext. It has four call forms of 2 to
        /// 5 values, callback first, and returns DoLateFrameNext's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLateFrameNext(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // As in DoFrameNext, there is no interval: the callback is in slot 2 and the later
                // arguments shift down by one. It accepts 2 to 5 arguments.
                if(__gen_param_count == 5
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3)
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN)
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 4);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameNext( cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: bIgnoreDiffTime is left to DoLateFrameNext's default.
                if(__gen_param_count == 4
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3)
                    && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 4);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameNext( cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Three-argument form: callback and target only, with update_step and
                // bIgnoreDiffTime taken from defaults.
                if(__gen_param_count == 3
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2)
                    && translator.Assignable<object>(L, 3))
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    object cb_target = translator.GetObject(L, 3, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameNext( cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form, for example mgr:DoLateFrameNext(f), a count of 2 with self.
                if(__gen_param_count == 2
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2))
                {
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameNext( cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 2..5, or when slot 2 is not assignable to OnTimerEvent.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLateFrameNext!");
        }
        
        /// <summary>
        /// Handler for DoLateFrameLoop, the late-phase DoFrameLoop. It has five call forms of 3 to
        /// 7 values, ending with bOnlyInLateUpdate, and returns DoLateFrameLoop's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DoLateFrameLoop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                // Example: mgr:DoLateFrameLoop(1, f, t, 0.1) counts 5 and takes the third branch.
                // Adding two booleans gives 7 and the first.
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // The seven-argument form ends with bOnlyInLateUpdate after bIgnoreDiffTime. Both
                // must be real booleans.
                if(__gen_param_count == 7
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN
                    && LuaAPI.lua_type(L, 7) == LuaTypes.LUA_TBOOLEAN)
                {
                    // A Lua integer frame count arrives as a float; for example, 5 becomes 5.0.
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    bool bOnlyInLateUpdate = LuaAPI.lua_toboolean(L, 7);
                    
                        // Flags go in slot order, bIgnoreDiffTime then bOnlyInLateUpdate. Both are
                        // booleans, so a swap in Lua passes the tests.
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameLoop( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime, bOnlyInLateUpdate );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Six-argument form: bOnlyInLateUpdate is left to DoLateFrameLoop's default.
                if(__gen_param_count == 6
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER
                    && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TBOOLEAN)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    bool bIgnoreDiffTime = LuaAPI.lua_toboolean(L, 6);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameLoop( frame_interval, cb, cb_target, update_step, bIgnoreDiffTime );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Five-argument form: both flags are left to DoLateFrameLoop's defaults.
                if(__gen_param_count == 5
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    float update_step = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameLoop( frame_interval, cb, cb_target, update_step );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Four-argument form: update_step and both flags come from DoLateFrameLoop's
                // defaults.
                if(__gen_param_count == 4
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3)
                    && translator.Assignable<object>(L, 4))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    object cb_target = translator.GetObject(L, 4, typeof(object));
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameLoop( frame_interval, cb, cb_target );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest form: frame interval and callback only.
                if(__gen_param_count == 3
                    && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3))
                {
                    float frame_interval = (float)LuaAPI.lua_tonumber(L, 2);
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent cb = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 3);
                    
                        var gen_ret = __cl_gen_to_be_invoked.DoLateFrameLoop( frame_interval, cb );
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for counts outside 3..7 or for any type mismatch in the tested slots.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.DoLateFrameLoop!");
        }
        
        /// <summary>
        /// Handler for ClearLateTimer, the late-phase ClearUpdateTimer. One Lua name reaches two C#
        /// overloads, chosen by which Assignable test slot 2 passes first, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearLateTimer(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
            
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Same ordering rule as ClearUpdateTimer: the object overload is tested first, and
                // a value accepted by both checks is cleared as an owner, not as a callback.
                if(__gen_param_count == 2
                    && translator.Assignable<object>(L, 2))
                {
                    // o is declared object, so the next call binds to ClearLateTimer(object) at
                    // compile time, whatever the runtime value is.
                    object o = translator.GetObject(L, 2, typeof(object));
                    
                    __cl_gen_to_be_invoked.ClearLateTimer( o );
                    
                    
                    
                    return 0;
                }
                // Reached only when slot 2 failed the object test above; the value is cleared as
                // an OnTimerEvent callback.
                if(__gen_param_count == 2
                    && translator.Assignable<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2))
                {
                    // func is typed OnTimerEvent, so the call below binds to the delegate
                    // overload.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent func = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                    __cl_gen_to_be_invoked.ClearLateTimer( func );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached when the argument count is not exactly 2, or when slot 2 passes neither the
            // object test nor the delegate test.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UIGUpdate.GUpdateMgr.ClearLateTimer!");
        }
        
        /// <summary>
        /// Handler for ClearLateTimerFunc. It always converts slot 2 as OnTimerEvent, giving
        /// scripts the callback path for values that ClearLateTimer would clear as an owner because
        /// they pass both tests.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ClearLateTimerFunc(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    UI.UIGUpdate.GUpdateMgr __cl_gen_to_be_invoked = (UI.UIGUpdate.GUpdateMgr)translator.FastGetCSObj(L, 1);
            
                
                {
                    // No count or type check before converting slot 2 to OnTimerEvent. Any
                    // exception is turned into a Lua error by the catch below, and extra arguments
                    // are ignored.
                    UI.UIGUpdate.GUpdateMgr.OnTimerEvent func = translator.GetDelegate<UI.UIGUpdate.GUpdateMgr.OnTimerEvent>(L, 2);
                    
                    // For a nil or absent argument, whatever GetDelegate returns is passed on for
                    // ClearLateTimerFunc to handle.
                    __cl_gen_to_be_invoked.ClearLateTimerFunc( func );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
