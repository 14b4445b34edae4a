/*
 * Exposes two game types, RoleObject and ScenceEventTriggerNotify, to Lua scripts through xLua.
 * Each wrapper's __Register builds the Lua-side tables for its type: instance methods, property
 * accessors and a constructor. The other static functions are native callbacks that Lua invokes.
 * Each one finds the ObjectTranslator for state L, reads arguments from fixed stack slots (slot 1
 * is the target object), calls the C# member, pushes any result and returns how many values it
 * pushed. C# exceptions are caught and turned into Lua errors that carry the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Each callback takes the RoleObject from slot 1 with FastGetCSObj and casts it. If the value
    /// is of another type, the cast throws and the catch reports it as a Lua error.
    /// </summary>
    public class RoleObjectWrap
    {
        public RoleObjectWrap()
        {
        }
        /// <summary>
        /// The -3, -2 and -1 indices refer to the method, getter and setter tables that
        /// BeginObjectRegister leaves on the stack, and EndObjectRegister closes them. The Begin,
        /// Register, End order must therefore stay as it is.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(RoleObject);
            // The counts 0, 4, 1, 1 match the four methods, one getter and one setter registered
            // below. Keep them in step when adding members.
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 1, 1, -1);
            Utils.RegisterFunc(L, -3, "SetMoveSpeed", (LuaCSFunction)(_m_SetMoveSpeed));
            Utils.RegisterFunc(L, -3, "GetMoveSpeed", (LuaCSFunction)(_m_GetMoveSpeed));
            Utils.RegisterFunc(L, -3, "SetAttachGameObject", (LuaCSFunction)(_m_SetAttachGameObject));
            Utils.RegisterFunc(L, -3, "Release", (LuaCSFunction)(_m_Release));
            // CreatureDataIsInit goes into both the getter table (-2) and the setter table (-1)
            // under the same name. Lua reads and assignments of the field are routed to the two
            // accessors below.
            Utils.RegisterFunc(L, -2, "CreatureDataIsInit", (LuaCSFunction)(_g_get_CreatureDataIsInit));
            Utils.RegisterFunc(L, -1, "CreatureDataIsInit", (LuaCSFunction)(_s_set_CreatureDataIsInit));
            Utils.EndObjectRegister(type, L, translator, (LuaCSFunction)(null), (LuaCSFunction)(null), (System.Type)(null), (LuaCSFunction)(null), (LuaCSFunction)(null));
            // __CreateInstance becomes the constructor on the class table, so calling
            // RoleObject(...) from Lua lands there.
            Utils.BeginClassRegister(type, L, (LuaCSFunction)(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }
        /// <summary>
        /// Accepts exactly one argument. The value the call is made on occupies slot 1, so gettop
        /// must be 2 and slot 2 must be assignable to AnimationComponent. RoleObject() gives gettop
        /// 1 and RoleObject(a, b) gives 3, and both fall through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 2 && translator.Assignable<AnimationComponent>(L, 2))
                {
                    AnimationComponent animation = (AnimationComponent)translator.GetObject(L, 2, typeof(AnimationComponent));
                    RoleObject role = new RoleObject(animation);
                    translator.Push(L, role);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to RoleObject constructor!");
        }
        /// <summary>
        /// lua_tonumber yields a double that is narrowed to float. A non-numeric slot 2 reads as 0.
        /// Nothing is pushed, so it returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetMoveSpeed(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                float speed = (float)LuaAPI.lua_tonumber(L, 2);
                obj.SetMoveSpeed(speed);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// The float is widened back to a Lua number, and the method reports one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetMoveSpeed(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                float speed = obj.GetMoveSpeed();
                LuaAPI.lua_pushnumber(L, speed);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// GetObject converts slot 2 to a GameObject. The call is then made on obj viewed as
        /// Logic.Mono.ModelObject.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_SetAttachGameObject(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                UnityEngine.GameObject gameObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                ((Logic.Mono.ModelObject)obj).SetAttachGameObject(gameObject);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        
        /// <summary>
        /// Release is invoked through the NotifyBase view of the role. No value is returned to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Release(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                ((NotifyBase)obj).Release();
                return 0;
            }
            catch (System.Exception exception)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + exception);
            }
        }
        /// <summary>
        /// The return of 1 sits after the try, so it is reached only when Push did not throw.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_CreatureDataIsInit(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                translator.Push(L, obj.CreatureDataIsInit);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        /// <summary>
        /// For an assignment, Lua places the object in slot 1 and the new value in slot 2. That
        /// value is converted to bool[] and stored as a whole array.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_CreatureDataIsInit(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                RoleObject obj = (RoleObject)translator.FastGetCSObj(L, 1);
                obj.CreatureDataIsInit = (bool[])translator.GetObject(L, 2, typeof(bool[]));
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
    }

    /// <summary>
    /// Follows the same pattern for ScenceEventTriggerNotify. It also adds a static Instance getter
    /// on the class table.
    /// </summary>
    public class ScenceEventTriggerNotifyWrap
    {
        public ScenceEventTriggerNotifyWrap()
        {
        }
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(ScenceEventTriggerNotify);
            // Registers five instance methods and no instance getters or setters, matching the
            // registrations that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 5, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "AddNotify", (LuaCSFunction)(_m_AddNotify));
            Utils.RegisterFunc(L, -3, "RemoveNotify", (LuaCSFunction)(_m_RemoveNotify));
            Utils.RegisterFunc(L, -3, "AddNotify2", (LuaCSFunction)(_m_AddNotify2));
            Utils.RegisterFunc(L, -3, "RemoveNotify2", (LuaCSFunction)(_m_RemoveNotify2));
            Utils.RegisterFunc(L, -3, "Notify", (LuaCSFunction)(_m_Notify));
            Utils.EndObjectRegister(type, L, translator, (LuaCSFunction)(null), (LuaCSFunction)(null), (System.Type)(null), (LuaCSFunction)(null), (LuaCSFunction)(null));
            // The second count is 1 for the single static getter, Instance, which is registered at
            // -2 on the class side.
            Utils.BeginClassRegister(type, L, (LuaCSFunction)(__CreateInstance), 1, 1, 0);
            Utils.RegisterFunc(L, -2, "Instance", (LuaCSFunction)(_g_get_Instance));
            Utils.EndClassRegister(type, L, translator);
        }
        /// <summary>
        /// Only the zero-argument form is accepted: gettop 1 means the call target alone is on the
        /// stack. Passing any argument produces the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    ScenceEventTriggerNotify notifier = new ScenceEventTriggerNotify();
                    translator.Push(L, notifier);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ScenceEventTriggerNotify constructor!");
        }
        /// <summary>
        /// Unlike AddNotify2, this does not check argument count or types. It reads the name from
        /// slot 2, converts slot 3 to a SceneEventTriggerNotifyCallback through GetDelegate, and
        /// takes slot 4 as arbitrary user data.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_AddNotify(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ScenceEventTriggerNotify obj = (ScenceEventTriggerNotify)translator.FastGetCSObj(L, 1);
                string eventName = LuaAPI.lua_tostring(L, 2);
                SceneEventTriggerNotifyCallback callback = translator.GetDelegate<SceneEventTriggerNotifyCallback>(L, 3);
                object userData = translator.GetObject(L, 4, typeof(object));
                obj.AddNotify(eventName, callback, userData);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Works like AddNotify but has no user-data slot. Listeners are removed by name and
        /// callback.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_RemoveNotify(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ScenceEventTriggerNotify obj = (ScenceEventTriggerNotify)translator.FastGetCSObj(L, 1);
                string eventName = LuaAPI.lua_tostring(L, 2);
                SceneEventTriggerNotifyCallback callback = translator.GetDelegate<SceneEventTriggerNotifyCallback>(L, 3);
                obj.RemoveNotify(eventName, callback);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Chooses an overload by stack size, and slot 2 may be nil or a string. With 4 values
        /// (object, name, callback, user data), the user data is passed through. With 3, null is
        /// passed instead. For example, n:AddNotify2('open', f) has gettop 3 and takes the second
        /// branch. Both branches push the int handle that AddNotify2 returns. Other shapes reach
        /// the error at the end.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_AddNotify2(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ScenceEventTriggerNotify obj = (ScenceEventTriggerNotify)translator.FastGetCSObj(L, 1);
                int argCount = LuaAPI.lua_gettop(L);
                if (argCount == 4 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<SceneEventTriggerNotifyCallback>(L, 3) && translator.Assignable<object>(L, 4))
                {
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    SceneEventTriggerNotifyCallback callback = translator.GetDelegate<SceneEventTriggerNotifyCallback>(L, 3);
                    object userData = translator.GetObject(L, 4, typeof(object));
                    int handle = obj.AddNotify2(eventName, callback, userData);
                    LuaAPI.xlua_pushinteger(L, handle);
                    return 1;
                }
                if (argCount == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<SceneEventTriggerNotifyCallback>(L, 3))
                {
                    string eventName = LuaAPI.lua_tostring(L, 2);
                    SceneEventTriggerNotifyCallback callback = translator.GetDelegate<SceneEventTriggerNotifyCallback>(L, 3);
                    int handle = obj.AddNotify2(eventName, callback, null);
                    LuaAPI.xlua_pushinteger(L, handle);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ScenceEventTriggerNotify.AddNotify2!");
        }
        /// <summary>
        /// Pairs with AddNotify2: it takes the event name plus the integer handle that call pushed
        /// back. xlua_tointeger reads slot 3 as an int.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_RemoveNotify2(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ScenceEventTriggerNotify obj = (ScenceEventTriggerNotify)translator.FastGetCSObj(L, 1);
                string eventName = LuaAPI.lua_tostring(L, 2);
                int handle = LuaAPI.xlua_tointeger(L, 3);
                obj.RemoveNotify2(eventName, handle);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Slot 3 is converted to LogicObjectBase. Slot 4 is read into the ESceneEventState enum
        /// through translator.Get's out parameter. All three values go to Notify.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Notify(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ScenceEventTriggerNotify obj = (ScenceEventTriggerNotify)translator.FastGetCSObj(L, 1);
                string eventName = LuaAPI.lua_tostring(L, 2);
                LogicObjectBase target = (LogicObjectBase)translator.GetObject(L, 3, typeof(LogicObjectBase));
                ESceneEventState state;
                translator.Get(L, 4, out state);
                obj.Notify(eventName, target, state);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Pushes the static ScenceEventTriggerNotify.Instance. Lua code can then reach the shared
        /// notifier as a class field instead of constructing a new one.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, ScenceEventTriggerNotify.Instance);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
