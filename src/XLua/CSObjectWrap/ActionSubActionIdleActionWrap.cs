/*
 * Exposes Action.SubAction.IdleAction to Lua through xLua in the same pattern as the DieAction
 * wrapper, but without SetData and m_isPlayDeathAni. It registers seven instance methods, one
 * __Type getter and no setters. __Register fills the tables Lua uses to find the callbacks. Each
 * callback looks up the ObjectTranslator for the Lua state, takes self from stack slot 1, calls
 * the C# member and returns the number of values it pushed. A C# exception in any callback becomes
 * a Lua error whose message holds the exception text.
 */
namespace XLua.CSObjectWrap
{
    using XLua;

    public class ActionSubActionIdleActionWrap
    {
        public ActionSubActionIdleActionWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Action.SubAction.IdleAction);
            // The counts 7, 1 and 0 match the seven methods at index -3, the single getter at -2
            // and the empty setter table at -1. __Type can therefore be read from Lua, but no
            // setter is registered for it.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 1, 0, -1);
            Utils.RegisterFunc(L, -3, "Init", ActionSubActionIdleActionWrap._m_Init);
            Utils.RegisterFunc(L, -3, "Begin", ActionSubActionIdleActionWrap._m_Begin);
            Utils.RegisterFunc(L, -3, "Run", ActionSubActionIdleActionWrap._m_Run);
            Utils.RegisterFunc(L, -3, "End", ActionSubActionIdleActionWrap._m_End);
            Utils.RegisterFunc(L, -3, "Recover", ActionSubActionIdleActionWrap._m_Recover);
            Utils.RegisterFunc(L, -3, "Release", ActionSubActionIdleActionWrap._m_Release);
            Utils.RegisterFunc(L, -3, "Cancel", ActionSubActionIdleActionWrap._m_Cancel);
            Utils.RegisterFunc(L, -2, "__Type", ActionSubActionIdleActionWrap._g_get___Type);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Calling the class from Lua goes to __CreateInstance, which builds an IdleAction with
            // its parameterless constructor.
            Utils.BeginClassRegister(type, L, ActionSubActionIdleActionWrap.__CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Only a stack height of 1, the class table alone, builds an instance. For example,
        /// IdleAction(nil) leaves 2 values on the stack and reaches the invalid-arguments error
        /// instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    Action.SubAction.IdleAction o = new Action.SubAction.IdleAction();
                    translator.Push(L, o);
                    return 1;
                }
            }
            catch (System.Exception exception)
            {
                // luaL_error raises the Lua error, and the returned int only satisfies the C#
                // signature. The concatenated exception supplies its type, message and stack
                // trace.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Action.SubAction.IdleAction constructor!");
        }

        /// <summary>
        /// Begin, End, Recover and Release all follow this pattern: self from slot 1, no arguments
        /// and no values returned to Lua. A self that is not an IdleAction fails the cast and is
        /// reported through the catch.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Begin(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                action.Begin();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Cancel needs an IObjectAction in slot 2, converted with GetObject. Its EActionCancelType
        /// result goes back through translator.Push as one Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Cancel(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                Action.Base.IObjectAction iAction = (Action.Base.IObjectAction) translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
                Action.Base.EActionCancelType t = action.Cancel(iAction);
                translator.Push(L, t);
                return 1;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_End(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                action.End();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Slot 2 is converted to a CreatureObject and passed to Init; no value is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Init(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                CreatureObject target = (CreatureObject) translator.GetObject(L, 2, typeof(CreatureObject));
                action.Init(target);
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Recover(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                action.Recover();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Release(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                action.Release();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// The bool from Run is pushed as a Lua boolean and counted as the single return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Run(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                bool flag = action.Run();
                LuaDLL.Lua.lua_pushboolean(L, flag);
                return 1;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Pushes __Type as a Lua string. The return 1 after the try is reached only when the push
        /// succeeds, because the catch returns through luaL_error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get___Type(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.IdleAction action = (Action.SubAction.IdleAction) translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, action.__Type);
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }
    }
}
