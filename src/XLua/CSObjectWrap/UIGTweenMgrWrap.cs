/*
 * Exposes UIGTweenMgr to Lua through xLua: __Register builds the object table holding two instance
 * methods and the class table whose constructor is __CreateInstance. Each method callback finds
 * the ObjectTranslator for the Lua state and reads the receiver from stack slot 1 and the
 * arguments after it. It then calls the C# method and pushes the TweenObjData result as the single
 * return value. Both methods pick an overload by stack count, trying three arguments, then two,
 * then one. A C# exception or a call that matches no overload goes back to Lua as a Lua error.
 */
using System;

using XLua;


namespace XLua.CSObjectWrap
{
    public class UIGTweenMgrWrap
    {
        public UIGTweenMgrWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UIGTweenMgr);
            // The counts are no metamethods, two methods, no getters and no setters, matching the
            // two RegisterFunc calls below; adding a method here means raising the method count as
            // well.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateTwObjData", _m_CreateTwObjData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateTwObjIndData", _m_CreateTwObjIndData);


            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // __CreateInstance becomes the constructor Lua calls on the class table; no static
            // getters or setters follow.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The value the constructor is called on sits in slot 1, so a count of exactly one
                // means Lua passed no arguments; any argument at all falls through to the error
                // below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UIGTweenMgr gen_ret = new UIGTweenMgr();
                    translator.Push(L, gen_ret);
                    return 1;
                }

            }
            catch (Exception gen_e)
            {
                // The exception becomes a Lua error, and its message carries the full exception
                // text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIGTweenMgr constructor!");
        }


        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateTwObjData(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the receiver from a colon call; if it holds some other C# type the
                // cast throws and the catch reports it as a Lua error.
                UIGTweenMgr gen_to_be_invoked = (UIGTweenMgr)translator.FastGetCSObj(L, 1);
                // The count includes the receiver, so 4 means three arguments. Example:
                // mgr:CreateTwObjData(go, ease) leaves 3 values on the stack and takes the second
                // branch.
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);

                // Branches are tried from most to fewest arguments, and the first whose count and
                // slot types fit wins; slot 3 must be assignable to EEaseType.
                if (gen_param_count == 4 && translator.Assignable<object>(L, 2) && translator.Assignable<EEaseType>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    // The enum is read through the typed Get overload rather than through
                    // GetObject.
                    EEaseType _easetype;translator.Get(L, 3, out _easetype);
                    object _data = translator.GetObject(L, 4, typeof(object));
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjData( _target, _easetype, _data );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 3 && translator.Assignable<object>(L, 2) && translator.Assignable<EEaseType>(L, 3))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    EEaseType _easetype;translator.Get(L, 3, out _easetype);
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjData( _target, _easetype );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 2 && translator.Assignable<object>(L, 2))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjData( _target );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                

            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when no branch matched, e.g. mgr:CreateTwObjData() with a count of 1,
            // five values on the stack, or a count of 3 whose slot 3 is not an EEaseType.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIGTweenMgr.CreateTwObjData!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CreateTwObjIndData(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Same dispatch as CreateTwObjData: receiver in slot 1, overloads tried from three
                // arguments down to one, and the result pushed as one return value.
                UIGTweenMgr gen_to_be_invoked = (UIGTweenMgr)translator.FastGetCSObj(L, 1);
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);

                if (gen_param_count == 4 && translator.Assignable<object>(L, 2) && translator.Assignable<EEaseType>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    EEaseType _easetype;translator.Get(L, 3, out _easetype);
                    object _data = translator.GetObject(L, 4, typeof(object));
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjIndData( _target, _easetype, _data );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 3 && translator.Assignable<object>(L, 2) && translator.Assignable<EEaseType>(L, 3))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    EEaseType _easetype;translator.Get(L, 3, out _easetype);
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjIndData( _target, _easetype );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if (gen_param_count == 2 && translator.Assignable<object>(L, 2))
                {
                    object _target = translator.GetObject(L, 2, typeof(object));
                    
                        UI.UICtrl.Tween.TweenObjData gen_ret = gen_to_be_invoked.CreateTwObjIndData( _target );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                

            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any argument shape not covered by the three branches above, such as no target at
            // all, ends here.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIGTweenMgr.CreateTwObjIndData!");
        }



    }
}
