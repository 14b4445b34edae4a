/*
 * Exposes UI.MUI.MScrollView to Lua scripts through xLua by binding its instance methods, readable
 * and writable properties, and one static string to static callbacks that the Lua runtime invokes.
 * __Register builds three object tables keyed by the Lua-visible name: methods, getters and
 * setters. It then builds a class table whose constructor is __CreateInstance. Each instance
 * callback looks up the ObjectTranslator for the calling Lua state, takes the scroll view from
 * stack slot 1, converts values between Lua and C#, and returns the count of values it left on the
 * stack. Each callback catches any exception from its body and raises it as a Lua error carrying
 * the exception text.
 */
using XLua;
using System;
using UnityEngine.UI;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Carries no state of its own: every member is static and works only through the Lua state
    /// pointer it receives. One set of callbacks therefore serves any Lua state in which the type
    /// has been registered.
    /// </summary>
    public class UIMUIMScrollViewWrap
    {
        /// <summary>
        /// The empty instance constructor plays no part in the binding, which runs entirely through
        /// the static members below.
        /// </summary>
        public UIMUIMScrollViewWrap()
        {
        }
        /// <summary>
        /// Installs the binding into the Lua state L. Each Begin call must be closed by its
        /// matching End call, because the RegisterFunc calls between them write into tables left on
        /// the Lua stack. The strings given here are the exact names Lua code must use.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Looked up again from L inside every instance callback rather than stored in a field,
            // so each callback converts values with the translator that belongs to the state
            // calling it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MScrollView);
            // The counts 0, 7, 39 and 25 match the metamethods, methods, getters and setters
            // registered below, and they size the tables this call pushes. Keep them in step when
            // adding or removing a RegisterFunc. After this call, index -3 is the method table, -2
            // the getter table and -1 the setter table.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 39, 25, -1);
            // Methods go into the table at -3. Lua calls them with colon syntax, so the scroll
            // view arrives in stack slot 1, where each _m_ handler reads it.
            Utils.RegisterFunc(L, -3, "CheckContentCanMoveDir", _m_CheckContentCanMoveDir);
            Utils.RegisterFunc(L, -3, "CalcContentCanMoveDir", _m_CalcContentCanMoveDir);
            Utils.RegisterFunc(L, -3, "CalcContentCanMoveLeft", _m_CalcContentCanMoveLeft);
            Utils.RegisterFunc(L, -3, "CalcContentCanMoveRight", _m_CalcContentCanMoveRight);
            Utils.RegisterFunc(L, -3, "CalcContentCanMoveTop", _m_CalcContentCanMoveTop);
            // Registered under this exact spelling, so Lua must call it as
            // CalcContentCamMoveBotton. The matching getter below is spelled contentCamMoveBotton.
            Utils.RegisterFunc(L, -3, "CalcContentCamMoveBotton", _m_CalcContentCamMoveBotton);
            Utils.RegisterFunc(L, -3, "Release", _m_Release);
            // Getters go into the table at -2. A property read from Lua finds the name here and
            // calls the handler with the object in slot 1, and the handler leaves one value on the
            // stack.
            Utils.RegisterFunc(L, -2, "uScrollRect", _g_get_uScrollRect);
            // The fourteen names from mViewport through viewHeight get no setter below. Lua can
            // read them through this binding but cannot assign them.
            Utils.RegisterFunc(L, -2, "mViewport", _g_get_mViewport);
            Utils.RegisterFunc(L, -2, "mContent", _g_get_mContent);
            Utils.RegisterFunc(L, -2, "mHorizontalScrollbar", _g_get_mHorizontalScrollbar);
            Utils.RegisterFunc(L, -2, "mVerticalScrollbar", _g_get_mVerticalScrollbar);
            Utils.RegisterFunc(L, -2, "contentOffLeft", _g_get_contentOffLeft);
            Utils.RegisterFunc(L, -2, "contentOffRight", _g_get_contentOffRight);
            Utils.RegisterFunc(L, -2, "contentOffTop", _g_get_contentOffTop);
            Utils.RegisterFunc(L, -2, "contentOffBotton", _g_get_contentOffBotton);
            Utils.RegisterFunc(L, -2, "contentCanMoveLeft", _g_get_contentCanMoveLeft);
            Utils.RegisterFunc(L, -2, "contentCanMoveRight", _g_get_contentCanMoveRight);
            Utils.RegisterFunc(L, -2, "contentCanMoveTop", _g_get_contentCanMoveTop);
            Utils.RegisterFunc(L, -2, "contentCamMoveBotton", _g_get_contentCamMoveBotton);
            Utils.RegisterFunc(L, -2, "viewWidth", _g_get_viewWidth);
            Utils.RegisterFunc(L, -2, "viewHeight", _g_get_viewHeight);
            Utils.RegisterFunc(L, -2, "contentAnchoredPos", _g_get_contentAnchoredPos);
            Utils.RegisterFunc(L, -2, "contentAnchoredPosX", _g_get_contentAnchoredPosX);
            Utils.RegisterFunc(L, -2, "contentAnchoredPosY", _g_get_contentAnchoredPosY);
            Utils.RegisterFunc(L, -2, "normalizedPosition", _g_get_normalizedPosition);
            Utils.RegisterFunc(L, -2, "normalizedPositionX", _g_get_normalizedPositionX);
            Utils.RegisterFunc(L, -2, "normalizedPositionY", _g_get_normalizedPositionY);
            Utils.RegisterFunc(L, -2, "horizontal", _g_get_horizontal);
            Utils.RegisterFunc(L, -2, "horizontalStr", _g_get_horizontalStr);
            Utils.RegisterFunc(L, -2, "vertical", _g_get_vertical);
            Utils.RegisterFunc(L, -2, "verticalStr", _g_get_verticalStr);
            Utils.RegisterFunc(L, -2, "movementType", _g_get_movementType);
            Utils.RegisterFunc(L, -2, "movementTypeNum", _g_get_movementTypeNum);
            Utils.RegisterFunc(L, -2, "elasticity", _g_get_elasticity);
            Utils.RegisterFunc(L, -2, "inertia", _g_get_inertia);
            Utils.RegisterFunc(L, -2, "inertiaStr", _g_get_inertiaStr);
            Utils.RegisterFunc(L, -2, "decelerationRate", _g_get_decelerationRate);
            Utils.RegisterFunc(L, -2, "scrollSensitivity", _g_get_scrollSensitivity);
            Utils.RegisterFunc(L, -2, "horizontalScrollbarVisibility", _g_get_horizontalScrollbarVisibility);
            Utils.RegisterFunc(L, -2, "horizontalScrollbarVisibilityNum", _g_get_horizontalScrollbarVisibilityNum);
            Utils.RegisterFunc(L, -2, "horizontalScrollbarSpacing", _g_get_horizontalScrollbarSpacing);
            Utils.RegisterFunc(L, -2, "verticalScrollbarVisibility", _g_get_verticalScrollbarVisibility);
            Utils.RegisterFunc(L, -2, "verticalScrollbarVisibilityNum", _g_get_verticalScrollbarVisibilityNum);
            Utils.RegisterFunc(L, -2, "verticalScrollbarSpacing", _g_get_verticalScrollbarSpacing);
            Utils.RegisterFunc(L, -2, "canScroll", _g_get_canScroll);
            // Setters go into the table at -1. Each of these 25 names also has a getter above, so
            // these members are read-write from Lua, with the new value arriving in slot 2.
            Utils.RegisterFunc(L, -1, "uScrollRect", _s_set_uScrollRect);
            Utils.RegisterFunc(L, -1, "contentAnchoredPos", _s_set_contentAnchoredPos);
            Utils.RegisterFunc(L, -1, "contentAnchoredPosX", _s_set_contentAnchoredPosX);
            Utils.RegisterFunc(L, -1, "contentAnchoredPosY", _s_set_contentAnchoredPosY);
            Utils.RegisterFunc(L, -1, "normalizedPosition", _s_set_normalizedPosition);
            Utils.RegisterFunc(L, -1, "normalizedPositionX", _s_set_normalizedPositionX);
            Utils.RegisterFunc(L, -1, "normalizedPositionY", _s_set_normalizedPositionY);
            Utils.RegisterFunc(L, -1, "horizontal", _s_set_horizontal);
            Utils.RegisterFunc(L, -1, "horizontalStr", _s_set_horizontalStr);
            Utils.RegisterFunc(L, -1, "vertical", _s_set_vertical);
            Utils.RegisterFunc(L, -1, "verticalStr", _s_set_verticalStr);
            Utils.RegisterFunc(L, -1, "movementType", _s_set_movementType);
            Utils.RegisterFunc(L, -1, "movementTypeNum", _s_set_movementTypeNum);
            Utils.RegisterFunc(L, -1, "elasticity", _s_set_elasticity);
            Utils.RegisterFunc(L, -1, "inertia", _s_set_inertia);
            Utils.RegisterFunc(L, -1, "inertiaStr", _s_set_inertiaStr);
            Utils.RegisterFunc(L, -1, "decelerationRate", _s_set_decelerationRate);
            Utils.RegisterFunc(L, -1, "scrollSensitivity", _s_set_scrollSensitivity);
            Utils.RegisterFunc(L, -1, "horizontalScrollbarVisibility", _s_set_horizontalScrollbarVisibility);
            Utils.RegisterFunc(L, -1, "horizontalScrollbarVisibilityNum", _s_set_horizontalScrollbarVisibilityNum);
            Utils.RegisterFunc(L, -1, "horizontalScrollbarSpacing", _s_set_horizontalScrollbarSpacing);
            Utils.RegisterFunc(L, -1, "verticalScrollbarVisibility", _s_set_verticalScrollbarVisibility);
            Utils.RegisterFunc(L, -1, "verticalScrollbarVisibilityNum", _s_set_verticalScrollbarVisibilityNum);
            Utils.RegisterFunc(L, -1, "verticalScrollbarSpacing", _s_set_verticalScrollbarSpacing);
            Utils.RegisterFunc(L, -1, "canScroll", _s_set_canScroll);
            // Closes the object registration and pops the tables it built, passing null for every
            // optional handler and base-type argument.
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);
            // Opens the class-level registration with __CreateInstance as the constructor Lua
            // reaches by calling the type. The three counts of 1 size the class tables for the
            // single static member registered below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
            // ScrollviewUiCfgTag is the only static member exposed. It is read through the getter
            // slot at -2 and written through the setter slot at -1 of the class tables.
            Utils.RegisterFunc(L, -2, "ScrollviewUiCfgTag", _g_get_ScrollviewUiCfgTag);
            Utils.RegisterFunc(L, -1, "ScrollviewUiCfgTag", _s_set_ScrollviewUiCfgTag);
            Utils.EndClassRegister(type, L, translator);
        }
        /// <summary>
        /// Creates a scroll view for a Lua constructor call. The object is built only when the Lua
        /// stack holds exactly one value. Any other count skips the if block and falls through to
        /// the invalid-arguments error. On success the new object is pushed and 1 is returned, so
        /// Lua receives it as the call's result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack of one value is the only accepted shape, so passing any constructor
                // argument from Lua, for example a second value that makes the count 2, reaches
                // the error at the end.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.MUI.MScrollView scrollView = new UI.MUI.MScrollView();
                    // Push turns the new object into a Lua value on top of the stack. Returning 1
                    // tells the runtime to take that one value as the result.
                    translator.Push(L, scrollView);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // luaL_error raises a Lua error and does not come back to this frame in the normal
                // way; the return only satisfies the int signature. Concatenating e calls its
                // ToString, so the message carries the exception type, message and stack trace.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            // Reached only when the stack count is not one. The message names the type, so the
            // failing constructor call can be traced from the Lua side.
            return (XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MScrollView constructor!"));
        }
        /// <summary>
        /// Runs CheckContentCanMoveDir on the scroll view in slot 1 and returns 0, so the Lua call
        /// yields no values. Any effect it has shows up from Lua only through later reads such as
        /// the contentCanMove getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CheckContentCanMoveDir(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 holds something other than an MScrollView, the cast throws; a null
                // result makes the next line throw. Either way the catch turns it into a Lua
                // error. Calling with a dot instead of a colon leaves the object out of slot 1 and
                // ends up here.
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.CheckContentCanMoveDir();
                // Returning 0 tells Lua the call produced no results, so Lua code that assigns
                // from this call gets nil.
                return 0;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Returns the int computed by CalcContentCanMoveDir as a Lua integer. The meaning of the
        /// number is decided by MScrollView; this wrapper only passes it through unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalcContentCanMoveDir(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                int result = scrollView.CalcContentCanMoveDir();
                // xlua_pushinteger keeps the value an integer on the Lua side rather than a float.
                // Returning 1 reports that single pushed value.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Same shape as the call above, for the left direction: one int result from
        /// CalcContentCanMoveLeft pushed with xlua_pushinteger and one value returned.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalcContentCanMoveLeft(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                int result = scrollView.CalcContentCanMoveLeft();
                XLua.LuaDLL.Lua.xlua_pushinteger(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Right-direction counterpart: the int from CalcContentCanMoveRight becomes the single Lua
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalcContentCanMoveRight(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                int result = scrollView.CalcContentCanMoveRight();
                XLua.LuaDLL.Lua.xlua_pushinteger(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Top-direction counterpart: the int from CalcContentCanMoveTop becomes the single Lua
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalcContentCanMoveTop(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                int result = scrollView.CalcContentCanMoveTop();
                XLua.LuaDLL.Lua.xlua_pushinteger(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Bottom-direction counterpart, bound to the method as spelled, CalcContentCamMoveBotton.
        /// Its int result is pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CalcContentCamMoveBotton(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                int result = scrollView.CalcContentCamMoveBotton();
                XLua.LuaDLL.Lua.xlua_pushinteger(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Forwards to Release and returns no results. Nothing here removes the Lua reference, so
        /// the handle in slot 1 can still be passed to other callbacks afterwards. Whether those
        /// calls still work then depends on what Release does to the object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Release(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.Release();
                return 0;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        /// <summary>
        /// Reads uScrollRect and pushes it with translator.Push, the generic conversion used here
        /// for Unity object members and enums. Only the push sits inside the try; the count of
        /// results is returned after it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_uScrollRect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.uScrollRect);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            // Placed after the try so that only a getter which pushed successfully reports one
            // result; a failure leaves through luaL_error in the catch instead.
            return 1;
        }
        /// <summary>
        /// Pushes the mViewport member through translator.Push. Lua gets no setter for this name,
        /// so it is read-only from scripts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_mViewport(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.mViewport);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the mContent member through translator.Push. Like mViewport, it is read-only from
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_mContent(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.mContent);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only getter that pushes mHorizontalScrollbar through translator.Push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_mHorizontalScrollbar(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.mHorizontalScrollbar);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only getter that pushes mVerticalScrollbar through translator.Push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_mVerticalScrollbar(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.mVerticalScrollbar);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// lua_pushnumber takes a double, so the float contentOffLeft is widened on the way.
        /// Widening is exact, for example 12.5f reaches Lua as 12.5.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentOffLeft(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentOffLeft);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only float getter for contentOffRight, widened to a Lua number the same way.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentOffRight(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentOffRight);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only float getter for contentOffTop, widened to a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentOffTop(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentOffTop);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only float getter, bound under the member's own spelling contentOffBotton.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentOffBotton(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentOffBotton);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// lua_pushboolean maps the C# bool onto a Lua true or false, so Lua code can test the
        /// result directly in an if.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentCanMoveLeft(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.contentCanMoveLeft);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only boolean getter for contentCanMoveRight.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentCanMoveRight(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.contentCanMoveRight);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only boolean getter for contentCanMoveTop.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentCanMoveTop(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.contentCanMoveTop);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Read-only boolean getter for the bottom direction. Both the Lua name and the C# member
        /// are spelled contentCamMoveBotton.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentCamMoveBotton(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.contentCamMoveBotton);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes viewWidth as a Lua number. No setter is registered, so Lua can read it but not
        /// write it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_viewWidth(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.viewWidth);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Height counterpart of viewWidth, also read-only from Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_viewHeight(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.viewHeight);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// The property yields a Vector2 struct, so the Lua value is detached from the scroll view.
        /// Changing its x in Lua moves nothing until the vector is assigned back through the
        /// contentAnchoredPos setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentAnchoredPos(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, scrollView.contentAnchoredPos);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Reads only the x component as a plain number, avoiding a Vector2 conversion on the Lua
        /// side. Whether it shares storage with contentAnchoredPos is decided inside MScrollView.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentAnchoredPosX(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentAnchoredPosX);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Y-component counterpart of contentAnchoredPosX, pushed as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_contentAnchoredPosY(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.contentAnchoredPosY);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes normalizedPosition as a Vector2 through the translator. As with
        /// contentAnchoredPos, edits to the Lua copy take effect only when the vector is assigned
        /// back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_normalizedPosition(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineVector2(L, scrollView.normalizedPosition);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// X component of the normalized position, pushed as a plain number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_normalizedPositionX(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.normalizedPositionX);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Y component of the normalized position, pushed as a plain number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_normalizedPositionY(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.normalizedPositionY);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the horizontal flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_horizontal(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.horizontal);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes horizontalStr with lua_pushstring. It is exposed separately from the boolean
        /// horizontal; how the two relate is decided by MScrollView.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_horizontalStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushstring(L, scrollView.horizontalStr);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the vertical flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_vertical(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.vertical);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// String counterpart of vertical, pushed with lua_pushstring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_verticalStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushstring(L, scrollView.verticalStr);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// movementType is a ScrollRect.MovementType enum and goes through translator.Push, so Lua
        /// receives the enum value rather than a bare number. movementTypeNum below gives the
        /// integer form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_movementType(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.movementType);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Integer form of the movement type, pushed with xlua_pushinteger for scripts that compare
        /// numbers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_movementTypeNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, scrollView.movementTypeNum);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the float elasticity as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_elasticity(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.elasticity);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the inertia flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_inertia(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.inertia);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// String counterpart of inertia, pushed with lua_pushstring.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_inertiaStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushstring(L, scrollView.inertiaStr);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the float decelerationRate as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_decelerationRate(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.decelerationRate);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the float scrollSensitivity as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_scrollSensitivity(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.scrollSensitivity);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Enum-typed visibility pushed through translator.Push, like movementType.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_horizontalScrollbarVisibility(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.horizontalScrollbarVisibility);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Integer form of the horizontal scrollbar visibility, pushed with xlua_pushinteger.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_horizontalScrollbarVisibilityNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, scrollView.horizontalScrollbarVisibilityNum);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the float horizontalScrollbarSpacing as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_horizontalScrollbarSpacing(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.horizontalScrollbarSpacing);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Enum-typed vertical scrollbar visibility pushed through translator.Push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_verticalScrollbarVisibility(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                translator.Push(L, scrollView.verticalScrollbarVisibility);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Integer form of the vertical scrollbar visibility.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_verticalScrollbarVisibilityNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, scrollView.verticalScrollbarVisibilityNum);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the float verticalScrollbarSpacing as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_verticalScrollbarSpacing(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, scrollView.verticalScrollbarSpacing);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Pushes the canScroll flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_canScroll(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, scrollView.canScroll);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Static getter: there is no instance, so it neither looks up a translator nor reads slot
        /// 1. It pushes the class-wide ScrollviewUiCfgTag string directly.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_ScrollviewUiCfgTag(System.IntPtr L)
        {
            try
            {
                XLua.LuaDLL.Lua.lua_pushstring(L, UI.MUI.MScrollView.ScrollviewUiCfgTag);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        /// <summary>
        /// Setter pattern used below: slot 1 holds the scroll view and slot 2 the new value, and
        /// returning 0 pushes nothing. GetObject converts slot 2 toward ScrollRect, and the cast
        /// throws if the result is of another type, which turns into a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_uScrollRect(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.uScrollRect = (UnityEngine.UI.ScrollRect)translator.GetObject(L, 2, typeof(UnityEngine.UI.ScrollRect));
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            // A setter leaves no results, so 0 is returned once the assignment has gone through.
            return 0;
        }
        /// <summary>
        /// Fills a Vector2 from slot 2 through the translator's conversion, then assigns the whole
        /// vector. This is the way to apply a position read earlier from the getter and changed in
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_contentAnchoredPos(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.contentAnchoredPos = value;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// lua_tonumber returns a double that is narrowed to float, so a Lua 0.1 is stored as the
        /// nearest float. A value Lua cannot convert to a number, nil included, reads as 0, so a
        /// mistaken argument sets the member to 0 instead of raising an error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_contentAnchoredPosX(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.contentAnchoredPosX = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Y-component counterpart of contentAnchoredPosX, with the same double-to-float narrowing
        /// and the same 0 for a non-number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_contentAnchoredPosY(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.contentAnchoredPosY = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Whole-vector setter for normalizedPosition, filled from slot 2 through the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_normalizedPosition(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector2 value;
                translator.Get(L, 2, out value);
                scrollView.normalizedPosition = value;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Sets only the x component from a Lua number narrowed to float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_normalizedPositionX(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.normalizedPositionX = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Sets only the y component from a Lua number narrowed to float.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_normalizedPositionY(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.normalizedPositionY = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// lua_toboolean follows Lua truth rules: only nil and false give false. A missing argument
        /// turns the flag off, while 0 or an empty string turns it on.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_horizontal(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.horizontal = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// lua_tostring reads slot 2 as a string; a Lua number there is converted to its text form
        /// by Lua itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_horizontalStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.horizontalStr = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Boolean setter for vertical, with the same Lua truth rules as horizontal.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_vertical(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.vertical = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// String setter for verticalStr, read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_verticalStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.verticalStr = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Reads slot 2 into a ScrollRect.MovementType through the translator's enum conversion
        /// before assigning it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_movementType(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.ScrollRect.MovementType value;
                translator.Get(L, 2, out value);
                scrollView.movementType = value;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Integer route to the movement type: xlua_tointeger reads slot 2 as an int and hands it
        /// to MScrollView unchecked, so any range rules are MScrollView's.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_movementTypeNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.movementTypeNum = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Float setter for elasticity, narrowed from the Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_elasticity(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.elasticity = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Boolean setter for inertia, using Lua truth rules.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_inertia(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.inertia = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// String setter for inertiaStr, read from slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_inertiaStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.inertiaStr = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Float setter for decelerationRate, narrowed from the Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_decelerationRate(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.decelerationRate = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Float setter for scrollSensitivity, narrowed from the Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_scrollSensitivity(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.scrollSensitivity = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Enum setter: slot 2 is converted to ScrollRect.ScrollbarVisibility by the translator
        /// before assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_horizontalScrollbarVisibility(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.ScrollRect.ScrollbarVisibility value;
                translator.Get(L, 2, out value);
                scrollView.horizontalScrollbarVisibility = value;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Integer route to the horizontal scrollbar visibility, passed on without a range check
        /// here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_horizontalScrollbarVisibilityNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.horizontalScrollbarVisibilityNum = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Float setter for horizontalScrollbarSpacing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_horizontalScrollbarSpacing(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.horizontalScrollbarSpacing = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Enum setter for the vertical scrollbar visibility, converted by the translator.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_verticalScrollbarVisibility(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.ScrollRect.ScrollbarVisibility value;
                translator.Get(L, 2, out value);
                scrollView.verticalScrollbarVisibility = value;
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Integer route to the vertical scrollbar visibility, passed on without a range check
        /// here.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_verticalScrollbarVisibilityNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.verticalScrollbarVisibilityNum = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Float setter for verticalScrollbarSpacing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_verticalScrollbarSpacing(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.verticalScrollbarSpacing = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Boolean setter for canScroll: nil or false clear it, and any other Lua value sets it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_canScroll(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MScrollView scrollView = (UI.MUI.MScrollView)translator.FastGetCSObj(L, 1);
                scrollView.canScroll = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        /// <summary>
        /// Static setter: with no instance on the stack, the new value sits in slot 1 rather than
        /// slot 2, and no translator is needed.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_ScrollviewUiCfgTag(System.IntPtr L)
        {
            try
            {
                // Replaces the tag for the whole class, so the change is seen by every MScrollView
                // and by later reads of the static getter.
                UI.MUI.MScrollView.ScrollviewUiCfgTag = XLua.LuaDLL.Lua.lua_tostring(L, 1);
            }
            catch (System.Exception e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
