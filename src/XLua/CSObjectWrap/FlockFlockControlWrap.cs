/*
 * Exposes Flock.FlockControl to Lua through xLua: __Register fills the type's method, getter and
 * setter tables and its class table with static callbacks. Each callback reads its arguments from
 * the Lua stack, calls or touches the matching C# member, and pushes any result back. Every
 * instance callback first finds the ObjectTranslator for the calling Lua state, then takes the
 * object from stack slot 1 through GetSelf, so Lua must use colon syntax (obj:Method()) or pass
 * the object explicitly. Instance setters read the new value from slot 2, while the static
 * loadFlockItem setter reads slot 1 because there is no receiver. Any C# exception is raised as a
 * Lua error by ReportError, so failures surface in the calling script.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Has no fields; every member is static, and each call's context comes only from the Lua state
    /// L and the translator found for it.
    /// </summary>
    public class FlockFlockControlWrap
    {
        /// <summary>
        /// Installs the binding for one Lua state. The RegisterFunc calls must stay between their
        /// Begin and End calls: instance members between BeginObjectRegister and EndObjectRegister,
        /// and static members between BeginClassRegister and EndClassRegister.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is looked up per Lua state, so the same callbacks serve each state
            // the pool knows about.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Flock.FlockControl);
            // The counts 14, 22 and 21 match the method, getter and setter registrations below.
            // Adding or removing a registration changes those totals.
            Utils.BeginObjectRegister(type, L, translator, 0, 14, 22, 21, -1);

            // Lua looks these keys up case-sensitively, so scripts must use these exact strings,
            // including spellings such as SetItemMInHeight.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitData", _m_InitData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshMaxAndMinHeight", _m_RefreshMaxAndMinHeight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartMove", _m_StartMove);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshAllItemConfig", _m_RefreshAllItemConfig);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopMove", _m_StopMove);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadItem", _m_LoadItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetItemScale", _m_SetItemScale);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetItemMaxHeight", _m_SetItemMaxHeight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetItemMInHeight", _m_SetItemMInHeight);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetItemCount", _m_SetItemCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AsyncLoadNotify", _m_AsyncLoadNotify);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AsyncLoadError", _m_AsyncLoadError);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Free", _m_Free);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);

            // ItemList is registered as a getter with no matching setter, which is why there are
            // 22 getters and 21 setters.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ItemList", _g_get_ItemList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Speed", _g_get_Speed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OPos", _g_get_OPos);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BoundSize", _g_get_BoundSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MaxYLayer", _g_get_MaxYLayer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MinYLayer", _g_get_MinYLayer);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Item_path", _g_get_Item_path);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Item_Scale", _g_get_Item_Scale);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "item_count", _g_get_item_count);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "minSpeed", _g_get_minSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "maxSpeed", _g_get_maxSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "minTurnSpeed", _g_get_minTurnSpeed);
            // The key here is maxturnSpeed with a lowercase t, unlike minTurnSpeed; each spelling
            // must be matched exactly from Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "maxturnSpeed", _g_get_maxturnSpeed);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "randomFreq", _g_get_randomFreq);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "randomForce", _g_get_randomForce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "toHeadForce", _g_get_toHeadForce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "toHeadRange", _g_get_toHeadRange);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "gravity", _g_get_gravity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "avoidRadius", _g_get_avoidRadius);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "avoidForce", _g_get_avoidForce);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "followVelocity", _g_get_followVelocity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "followRadius", _g_get_followRadius);

            // The setters follow the same order as the getters, without ItemList.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Speed", _s_set_Speed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OPos", _s_set_OPos);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BoundSize", _s_set_BoundSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MaxYLayer", _s_set_MaxYLayer);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MinYLayer", _s_set_MinYLayer);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Item_path", _s_set_Item_path);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Item_Scale", _s_set_Item_Scale);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "item_count", _s_set_item_count);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "minSpeed", _s_set_minSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "maxSpeed", _s_set_maxSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "minTurnSpeed", _s_set_minTurnSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "maxturnSpeed", _s_set_maxturnSpeed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "randomFreq", _s_set_randomFreq);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "randomForce", _s_set_randomForce);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "toHeadForce", _s_set_toHeadForce);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "toHeadRange", _s_set_toHeadRange);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "gravity", _s_set_gravity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "avoidRadius", _s_set_avoidRadius);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "avoidForce", _s_set_avoidForce);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "followVelocity", _s_set_followVelocity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "followRadius", _s_set_followRadius);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table gets __CreateInstance as its constructor and carries only the static
            // loadFlockItem field, hence one static getter and one static setter.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "loadFlockItem", _g_get_loadFlockItem);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "loadFlockItem", _s_set_loadFlockItem);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// In a colon call Lua passes the receiver as the first argument, so slot 1 holds the
        /// FlockControl. If slot 1 holds a C# object of another type, the cast throws
        /// InvalidCastException, which the caller's catch turns into a Lua error.
        /// </summary>
        private static Flock.FlockControl GetSelf(ObjectTranslator translator, IntPtr L)
        {
            return (Flock.FlockControl)translator.FastGetCSObj(L, 1);
        }

        /// <summary>
        /// Appends the whole exception text (type, message and stack trace from ToString) after the
        /// "c# exception:" prefix and raises it as a Lua error. luaL_error does not return
        /// normally; its int is returned only to fit the lua_CSFunction signature.
        /// </summary>
        private static int ReportError(IntPtr L, Exception e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + e);
        }

        /// <summary>
        /// The MonoPInvokeCallback attribute lets a static method be handed to native Lua as a
        /// callback under ahead-of-time compilation. Every callback in this class carries it for
        /// that reason.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // The try also covers the translator lookup, so a failure at any step reaches
            // ReportError instead of unwinding into native code.
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // When the class table is called, it arrives in slot 1 itself, so a top of 1 means
                // no constructor arguments were given. Only the parameterless constructor is
                // bound.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Flock.FlockControl instance = new Flock.FlockControl();
                    // Push wraps the new object for Lua, and the return of 1 tells Lua that one
                    // result is on the stack.
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // Exceptions thrown by the FlockControl constructor end up here.
                return ReportError(L, e);
            }
            // Reached for any argument count other than zero; for example, FlockControl(5) leaves
            // a top of 2 and gets this error.
            return LuaAPI.luaL_error(L, "invalid arguments to Flock.FlockControl constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_InitData(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only self is read, so extra Lua arguments are ignored. Returning 0 means
                // obj:InitData() gives nothing back to Lua.
                GetSelf(translator, L).InitData();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RefreshMaxAndMinHeight(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Setting fields such as MaxYLayer or MinYLayer through the setters only stores
                // them. Nothing in this wrapper calls RefreshMaxAndMinHeight by itself, so any
                // refresh has to be requested from Lua.
                GetSelf(translator, L).RefreshMaxAndMinHeight();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_StartMove(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The call goes straight through. The wrapper enforces no ordering between
                // InitData, LoadItem, StartMove and StopMove; any such rule lives in FlockControl.
                GetSelf(translator, L).StartMove();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RefreshAllItemConfig(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // As with the height refresh, changing config fields from Lua never triggers
                // RefreshAllItemConfig here; Lua must call it.
                GetSelf(translator, L).RefreshAllItemConfig();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_StopMove(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // StopMove takes no arguments and returns nothing to Lua, like StartMove.
                GetSelf(translator, L).StopMove();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_LoadItem(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // LoadItem receives no arguments from Lua, so any input it uses must already be on
                // the instance or in static state.
                GetSelf(translator, L).LoadItem();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetItemScale(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                // lua_tonumber gives 0 for a value that is neither a number nor a numeric string,
                // so obj:SetItemScale() with no argument calls SetItemScale(0). The double is
                // narrowed to float: 1.5 stays 1.5f, while 0.1 becomes 0.100000001f.
                float scale = (float)LuaAPI.lua_tonumber(L, 2);
                self.SetItemScale(scale);
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetItemMaxHeight(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                // The same narrowing applies here. A height of 1e40 is beyond float range and
                // becomes float positive infinity.
                float height = (float)LuaAPI.lua_tonumber(L, 2);
                self.SetItemMaxHeight(height);
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetItemMInHeight(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                float height = (float)LuaAPI.lua_tonumber(L, 2);
                // The C# method name is SetItemMInHeight, and the Lua key registered above has the
                // same spelling.
                self.SetItemMInHeight(height);
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetItemCount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                // Unlike the float methods, the count is read as an integer. The wrapper does no
                // range check, so a negative count reaches SetItemCount unchanged.
                int count = LuaAPI.xlua_tointeger(L, 2);
                self.SetItemCount(count);
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_AsyncLoadNotify(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                // Slots 2 to 4 hold key, path and argument, in that order. Reading with
                // typeof(object) accepts any Lua value, so key and argument can be C# objects or
                // plain Lua values converted by the translator.
                object key = translator.GetObject(L, 2, typeof(object));
                // Per lua_tostring, a Lua number in this slot arrives as its string form.
                string path = LuaAPI.lua_tostring(L, 3);
                object argument = translator.GetObject(L, 4, typeof(object));
                bool result = self.AsyncLoadNotify(key, path, argument);
                // The bool result is pushed and 1 is returned, so the Lua caller receives true or
                // false.
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_AsyncLoadError(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                // AsyncLoadError takes path first and key second, the reverse of AsyncLoadNotify.
                // Lua callers must therefore write obj:AsyncLoadError(path, key, err).
                string path = LuaAPI.lua_tostring(L, 2);
                object key = translator.GetObject(L, 3, typeof(object));
                // The error text in slot 4 is read as a string in the same way as the path.
                string error = LuaAPI.lua_tostring(L, 4);
                self.AsyncLoadError(path, key, error);
                // Nothing is pushed, so the Lua call yields no values.
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Free(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Free and Release are separate bindings with no link between them in this
                // wrapper; which to call, and when, is decided by FlockControl.
                GetSelf(translator, L).Free();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Release(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This callback does not remove the object from the translator; it only forwards
                // the call.
                GetSelf(translator, L).Release();
                return 0;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_ItemList(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // ItemList goes through the general Push path for objects. With no setter
                // registered, Lua can read ItemList but cannot assign it.
                translator.Push(L, GetSelf(translator, L).ItemList);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            // The return of 1 sits after the try: on success one value is on the stack, and the
            // catch path leaves through ReportError instead.
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_loadFlockItem(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // For a static field there is no GetSelf call. The delegate pushed is the one
                // shared by every FlockControl, and it may be whatever Lua last assigned.
                translator.Push(L, Flock.FlockControl.loadFlockItem);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Speed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_pushnumber pushes a double, and the float widens exactly: 0.1f appears in
                // Lua as 0.10000000149011612.
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).Speed);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_OPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Vector3 is a struct, so Lua receives a copy. Changing x on the returned value
                // does not move OPos until the vector is assigned back through the OPos setter.
                translator.PushUnityEngineVector3(L, GetSelf(translator, L).OPos);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_BoundSize(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The same copy rule as OPos applies: to change one component, read BoundSize,
                // edit it, and assign the whole vector back.
                translator.PushUnityEngineVector3(L, GetSelf(translator, L).BoundSize);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_MaxYLayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // MaxYLayer is a string field, so it is pushed as a Lua string rather than a
                // number.
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).MaxYLayer);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_MinYLayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // MinYLayer is paired with MaxYLayer, but the wrapper neither compares nor
                // validates the two strings.
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).MinYLayer);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Item_path(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Item_path is handed to Lua as text, unchanged.
                LuaAPI.lua_pushstring(L, GetSelf(translator, L).Item_path);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Item_Scale(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The Item_Scale getter and setter touch the field directly, while SetItemScale
                // goes through the method. The wrapper does not link the two paths.
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).Item_Scale);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_item_count(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // xlua_pushinteger pushes item_count as a Lua integer, matching the xlua_tointeger
                // read in its setter.
                LuaAPI.xlua_pushinteger(L, GetSelf(translator, L).item_count);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_minSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // minSpeed and maxSpeed are independent here; the wrapper does not check that
                // minSpeed stays at or below maxSpeed.
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).minSpeed);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_maxSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).maxSpeed);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_minTurnSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // minTurnSpeed and maxturnSpeed are likewise read independently, with no ordering
                // check between them.
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).minTurnSpeed);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_maxturnSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).maxturnSpeed);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_randomFreq(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Each remaining getter widens its float field to a Lua number in the same way as
                // Speed.
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).randomFreq);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_randomForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).randomForce);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_toHeadForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).toHeadForce);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_toHeadRange(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).toHeadRange);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_gravity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).gravity);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_avoidRadius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).avoidRadius);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_avoidForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).avoidForce);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_followVelocity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).followVelocity);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_followRadius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LuaAPI.lua_pushnumber(L, GetSelf(translator, L).followRadius);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_loadFlockItem(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // For a static field, the assigned value sits at slot 1, not slot 2, because there
                // is no receiver. A Lua function there is wrapped as a LoadFlockItem delegate, and
                // it replaces the delegate used by every instance.
                Flock.FlockControl.loadFlockItem = translator.GetDelegate<Flock.FlockControl.LoadFlockItem>(L, 1);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            // An assignment yields no values to Lua, so 0 is returned.
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Speed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 2 holds the assigned value because slot 1 is the instance. obj.Speed = 3
                // stores 3f, and obj.Speed = nil stores 0 because lua_tonumber gives 0 for nil.
                GetSelf(translator, L).Speed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_OPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                UnityEngine.Vector3 value;
                // translator.Get fills the local struct from the Lua value. The field is then
                // assigned in one step, so OPos never holds a partly updated vector.
                translator.Get(L, 2, out value);
                self.OPos = value;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_BoundSize(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Flock.FlockControl self = GetSelf(translator, L);
                UnityEngine.Vector3 value;
                // BoundSize follows the same path as OPos: it is read into a local Vector3, then
                // assigned whole.
                translator.Get(L, 2, out value);
                self.BoundSize = value;
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_MaxYLayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // lua_tostring turns a number into text, so obj.MaxYLayer = 3 stores the string
                // "3".
                GetSelf(translator, L).MaxYLayer = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_MinYLayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // MinYLayer reads slot 2 as text, like MaxYLayer; nothing here ties its value to
                // MaxYLayer.
                GetSelf(translator, L).MinYLayer = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Item_path(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This only stores the string; the wrapper does not call LoadItem afterwards.
                GetSelf(translator, L).Item_path = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_Item_Scale(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The field is written directly; SetItemScale is not called on this path.
                GetSelf(translator, L).Item_Scale = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_item_count(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This writes the field directly, bypassing SetItemCount, so any work SetItemCount
                // does beyond storing the count does not run here.
                GetSelf(translator, L).item_count = LuaAPI.xlua_tointeger(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_minSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Like Speed, minSpeed is narrowed from double to float on assignment.
                GetSelf(translator, L).minSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_maxSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).maxSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_minTurnSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).minTurnSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_maxturnSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Lua must write this with the lowercase-t key maxturnSpeed for this setter to be
                // reached.
                GetSelf(translator, L).maxturnSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_randomFreq(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).randomFreq = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_randomForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).randomForce = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_toHeadForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).toHeadForce = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_toHeadRange(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).toHeadRange = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_gravity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Negative values pass through unchanged; none of the setters here clamp their
                // input.
                GetSelf(translator, L).gravity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_avoidRadius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).avoidRadius = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_avoidForce(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).avoidForce = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_followVelocity(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GetSelf(translator, L).followVelocity = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_followRadius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // As with every float setter here, the value is narrowed from double with no range
                // check, so 0/0 from Lua is stored as float NaN.
                GetSelf(translator, L).followRadius = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return ReportError(L, e);
            }
            return 0;
        }
    }
}
