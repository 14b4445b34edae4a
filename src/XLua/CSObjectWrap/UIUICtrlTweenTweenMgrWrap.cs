/*
 * Makes the TweenMgr class callable from Lua through xLua. __Register installs four instance
 * methods and a constructor on the Lua side. Each instance-method callback finds the
 * ObjectTranslator for the calling Lua state, takes the receiver from stack slot 1, converts the
 * remaining slots to C# values and calls the matching TweenMgr method. It then pushes any result
 * and returns the number of values pushed. Any C# exception is caught and raised as a Lua error,
 * so Lua callers never see a raw managed exception unwinding through native code.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;
    using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

    /// <summary>
    /// Holds no state. Every member is static and works only on the Lua state pointer it is given,
    /// so one set of callbacks serves every TweenMgr instance.
    /// </summary>
    public class UIUICtrlTweenTweenMgrWrap
    {
        /// <summary>
        /// Runs once per Lua state while xLua sets up the TweenMgr type. The Begin/End pairs must
        /// bracket their RegisterFunc calls, because the Begin call prepares the tables that the
        /// Register calls fill.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(UI.UICtrl.Tween.TweenMgr);
            // The 4 is the number of instance methods registered by the RegisterFunc calls that
            // follow. The zeros are for metamethods, getters and setters, none of which this type
            // exposes.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Add2Update", _m_Add2Update);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveFromUpdate", _m_RemoveFromUpdate);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateTween", _m_CreateTween);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Line", _m_Line);
            // Passes null for every optional hook, so instances get no extra lookup or assignment
            // behaviour beyond the four methods.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Binds __CreateInstance as the constructor that runs when Lua calls the class itself.
            // No static methods, fields or properties are added between this call and
            // EndClassRegister.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets the static method be handed to native Lua code as a callback under
        /// ahead-of-time compilation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack height of 1 means nothing was passed beyond the value the call was made
                // on. Any real argument skips this branch and falls through to the "invalid
                // arguments" error, because TweenMgr is only built with its parameterless
                // constructor.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    UI.UICtrl.Tween.TweenMgr gen_ret = new UI.UICtrl.Tween.TweenMgr();
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                // Raises a Lua error that carries the whole exception text, stack trace included,
                // so the Lua side can report where the managed failure happened.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UICtrl.Tween.TweenMgr constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Add2Update(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the receiver from a colon call such as mgr:Add2Update(t). If that slot
                // holds some other C# type, the cast throws and the catch below reports it as a
                // Lua error.
                UI.UICtrl.Tween.TweenMgr gen_to_be_invoked = (UI.UICtrl.Tween.TweenMgr)translator.FastGetCSObj(L, 1);
                UI.UICtrl.Tween.TweenLite _tween = (UI.UICtrl.Tween.TweenLite)translator.GetObject(L, 2, typeof(UI.UICtrl.Tween.TweenLite));
                gen_to_be_invoked.Add2Update(_tween);
                // Returns zero because Add2Update gives nothing back to Lua.
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveFromUpdate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.Tween.TweenMgr gen_to_be_invoked = (UI.UICtrl.Tween.TweenMgr)translator.FastGetCSObj(L, 1);
                // Converts slot 2 exactly as Add2Update does, so a tween can be removed with the
                // same Lua value that was used to add it.
                UI.UICtrl.Tween.TweenLite _tween = (UI.UICtrl.Tween.TweenLite)translator.GetObject(L, 2, typeof(UI.UICtrl.Tween.TweenLite));
                gen_to_be_invoked.RemoveFromUpdate(_tween);
                return 0;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateTween(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The receiver is read before any argument checks. A bad receiver therefore fails
                // here, whichever overload the arguments would have matched.
                UI.UICtrl.Tween.TweenMgr gen_to_be_invoked = (UI.UICtrl.Tween.TweenMgr)translator.FastGetCSObj(L, 1);



                // The count includes the receiver, so a stack height of 10 means nine real
                // arguments. The branches below test heights from 10 down to 2.
                int gen_param_count = LuaAPI.lua_gettop(L);

                // Each branch needs an exact argument count and a type check on every slot it will
                // read. The first branch that matches wins, and trailing arguments the caller left
                // out are filled with defaults. For example, mgr:CreateTween(0, 1, f) gives a
                // height of 4 and reaches the branch that sets from=0, to=1 and onUpdate=f, with
                // nulls for the other callbacks and params and true for isAutoRecover.
                if (gen_param_count == 10 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5) && translator.Assignable<TweenCallBack>(L, 6) && translator.Assignable<System.Object>(L, 7) && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN && translator.Assignable<TweenCallBack>(L, 9) && translator.Assignable<System.Object>(L, 10))
                {
                    // lua_tonumber returns a double, and the cast narrows it to float. Large
                    // values or values with many decimal places can lose precision on the way to
                    // CreateTween.
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    // The Assignable check above has already confirmed that this slot can be
                    // turned into a TweenCallBack, for example from a Lua function, before
                    // GetDelegate converts it.
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));
                    TweenCallBack onStart = translator.GetDelegate<TweenCallBack>(L, 6);
                    System.Object onStartParam = translator.GetObject(L, 7, typeof(System.Object));
                    // Only a real Lua boolean passes the check on slot 8. A number or nil in that
                    // slot makes this branch fail, and the call then matches nothing with the same
                    // count and ends in the "invalid arguments" error.
                    bool isAutoRecover = LuaAPI.lua_toboolean(L, 8);
                    TweenCallBack onComplete = translator.GetDelegate<TweenCallBack>(L, 9);
                    System.Object onCompleteParam = translator.GetObject(L, 10, typeof(System.Object));

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, onStart, onStartParam, isAutoRecover, onComplete, onCompleteParam);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // Same as the ten-slot branch, but with onCompleteParam left out, so null is
                // passed in its place.
                if (gen_param_count == 9 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5) && translator.Assignable<TweenCallBack>(L, 6) && translator.Assignable<System.Object>(L, 7) && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN && translator.Assignable<TweenCallBack>(L, 9))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));
                    TweenCallBack onStart = translator.GetDelegate<TweenCallBack>(L, 6);
                    System.Object onStartParam = translator.GetObject(L, 7, typeof(System.Object));
                    bool isAutoRecover = LuaAPI.lua_toboolean(L, 8);
                    TweenCallBack onComplete = translator.GetDelegate<TweenCallBack>(L, 9);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, onStart, onStartParam, isAutoRecover, onComplete, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // With eight slots, both the completion callback and its parameter are omitted and
                // sent as null.
                if (gen_param_count == 8 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5) && translator.Assignable<TweenCallBack>(L, 6) && translator.Assignable<System.Object>(L, 7) && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN)
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));
                    TweenCallBack onStart = translator.GetDelegate<TweenCallBack>(L, 6);
                    System.Object onStartParam = translator.GetObject(L, 7, typeof(System.Object));
                    bool isAutoRecover = LuaAPI.lua_toboolean(L, 8);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, onStart, onStartParam, isAutoRecover, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // From seven slots down, isAutoRecover is no longer read from Lua, and CreateTween
                // always receives true for it.
                if (gen_param_count == 7 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5) && translator.Assignable<TweenCallBack>(L, 6) && translator.Assignable<System.Object>(L, 7))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));
                    TweenCallBack onStart = translator.GetDelegate<TweenCallBack>(L, 6);
                    System.Object onStartParam = translator.GetObject(L, 7, typeof(System.Object));

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, onStart, onStartParam, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // Six slots supply an onStart callback without its parameter, so onStartParam
                // becomes null.
                if (gen_param_count == 6 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5) && translator.Assignable<TweenCallBack>(L, 6))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));
                    TweenCallBack onStart = translator.GetDelegate<TweenCallBack>(L, 6);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, onStart, null, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // Five slots stop after the update callback and its parameter. Every start and
                // complete argument takes its default.
                if (gen_param_count == 5 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4) && translator.Assignable<System.Object>(L, 5))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);
                    System.Object onUpdateParam = translator.GetObject(L, 5, typeof(System.Object));

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, onUpdateParam, null, null, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // Four slots give only the range and an update callback, and the callback is
                // called with a null parameter.
                if (gen_param_count == 4 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER) && translator.Assignable<TweenCallBack>(L, 4))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);
                    TweenCallBack onUpdate = translator.GetDelegate<TweenCallBack>(L, 4);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, onUpdate, null, null, null, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // With just the two numbers, the tween gets no callbacks at all and keeps the
                // default auto-recover value of true.
                if (gen_param_count == 3 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER) && (LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);
                    float _to = (float)LuaAPI.lua_tonumber(L, 3);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, _to, null, null, null, null, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // The single-number form makes the end value 0. For example, mgr:CreateTween(5)
                // asks for a tween from 5 to 0.
                if (gen_param_count == 2 && (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    float _from = (float)LuaAPI.lua_tonumber(L, 2);

                    UI.UICtrl.Tween.TweenLite gen_ret = gen_to_be_invoked.CreateTween(_from, 0, null, null, null, null, true, null, null);
                    translator.Push(L, gen_ret);
                    return 1;
                }
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched. Examples are a string in slot 2, more than nine
            // arguments, a missing receiver argument, or a callback slot holding a value that
            // cannot become a TweenCallBack.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UICtrl.Tween.TweenMgr.CreateTween!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Line(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Line takes no arguments, so any extra Lua arguments after the receiver are
                // ignored.
                UI.UICtrl.Tween.TweenMgr gen_to_be_invoked = (UI.UICtrl.Tween.TweenMgr)translator.FastGetCSObj(L, 1);

                UI.UICtrl.Tween.TweenLine gen_ret = gen_to_be_invoked.Line();
                translator.Push(L, gen_ret);

                // Exactly one value is returned: the TweenLine that was just pushed.
                return 1;
            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }



    }
}
