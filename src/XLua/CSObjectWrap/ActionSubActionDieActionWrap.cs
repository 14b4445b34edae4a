/*
 * Exposes Action.SubAction.DieAction to Lua scripts through xLua. __Register builds the type's
 * instance method, getter and setter tables and its class table, and each private static callback
 * adapts one Lua call to one C# member. Every callback follows the same path: find the
 * ObjectTranslator bound to the Lua state, read self from stack slot 1 and any argument from slot
 * 2, call the C# member, then push any result and return the number of values pushed. Any C#
 * exception is caught and raised in Lua as an error carrying the exception text, so a Lua pcall
 * can catch it. Lua reaches these callbacks only through the tables that __Register fills.
 */
namespace XLua.CSObjectWrap
{
    using XLua;

    public class ActionSubActionDieActionWrap
    {
        public ActionSubActionDieActionWrap()
        {
        }

        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Action.SubAction.DieAction);
            // The counts 8, 2 and 1 match the RegisterFunc calls below at stack indexes -3, -2 and
            // -1: eight methods, two getters and one setter. Keep them in step when a member is
            // added or removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 8, 2, 1, -1);
            // Each registered name is the key Lua looks up. For example, action:Init(creature)
            // runs _m_Init with action in slot 1 and creature in slot 2.
            Utils.RegisterFunc(L, -3, "Init", ActionSubActionDieActionWrap._m_Init);
            Utils.RegisterFunc(L, -3, "SetData", ActionSubActionDieActionWrap._m_SetData);
            Utils.RegisterFunc(L, -3, "Begin", ActionSubActionDieActionWrap._m_Begin);
            Utils.RegisterFunc(L, -3, "Run", ActionSubActionDieActionWrap._m_Run);
            Utils.RegisterFunc(L, -3, "End", ActionSubActionDieActionWrap._m_End);
            Utils.RegisterFunc(L, -3, "Recover", ActionSubActionDieActionWrap._m_Recover);
            Utils.RegisterFunc(L, -3, "Release", ActionSubActionDieActionWrap._m_Release);
            Utils.RegisterFunc(L, -3, "Cancel", ActionSubActionDieActionWrap._m_Cancel);
            // Getters go into the table at -2 and setters into the table at -1, so
            // m_isPlayDeathAni is registered under the same name in both. Reading it in Lua calls
            // the getter, and assigning it calls the setter.
            Utils.RegisterFunc(L, -2, "__Type", ActionSubActionDieActionWrap._g_get___Type);
            Utils.RegisterFunc(L, -2, "m_isPlayDeathAni", ActionSubActionDieActionWrap._g_get_m_isPlayDeathAni);
            Utils.RegisterFunc(L, -1, "m_isPlayDeathAni", ActionSubActionDieActionWrap._s_set_m_isPlayDeathAni);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Registers the class table with __CreateInstance as its creator, so calling the type
            // from Lua builds a new DieAction.
            Utils.BeginClassRegister(type, L, ActionSubActionDieActionWrap.__CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// A Lua call on the class passes the class table as the first stack value, so a height of
        /// exactly 1 means no constructor arguments. Any other count falls through to the
        /// invalid-arguments error; for example, DieAction(5) leaves 2 values and fails.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    Action.SubAction.DieAction o = new Action.SubAction.DieAction();
                    translator.Push(L, o);
                    return 1;
                }
            }
            catch (System.Exception exception)
            {
                // luaL_error raises the Lua error instead of returning normally, and the return
                // only satisfies the C# signature. Concatenating the exception puts its type,
                // message and stack trace into the Lua message.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to Action.SubAction.DieAction constructor!");
        }

        /// <summary>
        /// Reads self from slot 1, takes no arguments and returns no values to Lua. If slot 1 is
        /// not a DieAction, the cast throws and the catch reports it as a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Begin(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                action.Begin();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Converts slot 2 to an IObjectAction with GetObject. The EActionCancelType returned by
        /// Cancel is pushed through the translator as the single Lua return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Cancel(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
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
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                action.End();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Converts slot 2 to a CreatureObject and hands it to Init; nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Init(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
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
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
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
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                action.Release();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// The bool from Run is pushed as a Lua boolean and counted as the one return value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Run(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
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
        /// translator.Get reads slot 2 as a UnityEngine.Vector3 into vec, which is then passed to
        /// SetData. Nothing is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetData(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 vec;
                translator.Get(L, 2, out vec);
                action.SetData(vec);
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        /// <summary>
        /// Getters push inside the try and return 1 afterwards. That return is reached only when
        /// the push succeeds, because the catch leaves through luaL_error. __Type is pushed as a
        /// Lua string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get___Type(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, action.__Type);
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_m_isPlayDeathAni(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushboolean(L, action.m_isPlayDeathAni);
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 1;
        }

        /// <summary>
        /// The assigned value arrives in slot 2 and is read with lua_toboolean, so only nil and
        /// false store false. For example, obj.m_isPlayDeathAni = 0 stores true, because Lua treats
        /// 0 as true. The setter returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_m_isPlayDeathAni(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Action.SubAction.DieAction action = (Action.SubAction.DieAction) translator.FastGetCSObj(L, 1);
                action.m_isPlayDeathAni = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return 0;
        }
    }
}
