/*
 * Exposes the C# type UI.UIRes.ResData to Lua through xLua. __Register fills the object's method,
 * getter and setter tables and installs a constructor, and it must run on a Lua state before
 * scripts touch the type there. Every callback then follows the same path: it looks up the
 * ObjectTranslator bound to the calling Lua state, takes the instance from stack slot 1, calls the
 * matching C# member, and pushes any result back. Any C# exception is caught and rethrown into Lua
 * as an error whose message starts with "c# exception:", so a managed failure never unwinds across
 * the native boundary.
 */
using System;
using UnityEngine;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Stateless holder of static callbacks; all data lives in the ResData instances that Lua
    /// scripts hold.
    /// </summary>
    public class UIUIResResDataWrap
    {
        /// <summary>
        /// Holds no fields and does nothing; everything the wrapper offers is reached through the
        /// static members below.
        /// </summary>
        public UIUIResResDataWrap()
        {
        }
        /// <summary>
        /// Registers ResData for one Lua state. Each RegisterFunc call targets one of the tables
        /// BeginObjectRegister leaves on the stack: slot -3 takes instance methods, -2 takes field
        /// getters and -1 takes field setters, so the slot number decides how Lua reaches each
        /// callback.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.UIRes.ResData);
            // The counts 9, 14 and 4 equal the method, getter and setter registrations that
            // follow; adding or removing a RegisterFunc call below means changing the matching
            // count here too.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 14, 4, -1);
            Utils.RegisterFunc(L, -3, "GetCompareFlag", _m_GetCompareFlag);
            Utils.RegisterFunc(L, -3, "GetResObj", _m_GetResObj);
            Utils.RegisterFunc(L, -3, "SetResObj", _m_SetResObj);
            Utils.RegisterFunc(L, -3, "TryLoad", _m_TryLoad);
            Utils.RegisterFunc(L, -3, "CancelLoading", _m_CancelLoading);
            Utils.RegisterFunc(L, -3, "AddResRefer", _m_AddResRefer);
            Utils.RegisterFunc(L, -3, "RemoveResRefer", _m_RemoveResRefer);
            Utils.RegisterFunc(L, -3, "Clear", _m_Clear);
            Utils.RegisterFunc(L, -3, "ToString", _m_ToString);
            // Getters cover fourteen fields, but only four of them also get a setter below; the
            // other ten are read-only from Lua.
            Utils.RegisterFunc(L, -2, "resUrl", _g_get_resUrl);
            Utils.RegisterFunc(L, -2, "obj", _g_get_obj);
            Utils.RegisterFunc(L, -2, "state", _g_get_state);
            Utils.RegisterFunc(L, -2, "isReady", _g_get_isReady);
            Utils.RegisterFunc(L, -2, "bundleName", _g_get_bundleName);
            Utils.RegisterFunc(L, -2, "alphaSplit", _g_get_alphaSplit);
            Utils.RegisterFunc(L, -2, "alphaTextureName", _g_get_alphaTextureName);
            Utils.RegisterFunc(L, -2, "alphaTextureResName", _g_get_alphaTextureResName);
            Utils.RegisterFunc(L, -2, "alphaTextureFlag", _g_get_alphaTextureFlag);
            Utils.RegisterFunc(L, -2, "alphaTexture", _g_get_alphaTexture);
            Utils.RegisterFunc(L, -2, "referCount", _g_get_referCount);
            Utils.RegisterFunc(L, -2, "name", _g_get_name);
            Utils.RegisterFunc(L, -2, "extention", _g_get_extention);
            Utils.RegisterFunc(L, -2, "bundle", _g_get_bundle);
            // Setters are registered only for referCount, name, extention and bundle, so from Lua
            // these four fields alone can be assigned.
            Utils.RegisterFunc(L, -1, "referCount", _s_set_referCount);
            Utils.RegisterFunc(L, -1, "name", _s_set_name);
            Utils.RegisterFunc(L, -1, "extention", _s_set_extention);
            Utils.RegisterFunc(L, -1, "bundle", _s_set_bundle);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Installs __CreateInstance as the constructor that runs when Lua calls the ResData
            // class, then closes the class registration.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }
        /// <summary>
        /// Builds a new ResData from Lua. Slot 1 holds the called class, so a call with bundle,
        /// name and extension arrives with a stack top of 4 and those values in slots 2 to 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Accepts only one overload: exactly three arguments, a value assignable to
                // UIResBundle, then two values that are each nil or a string. For example, calling
                // the class with a bundle, "icon" and "png" passes; passing a number as the name
                // fails and falls through to the invalid-arguments error.
                if (LuaDLL.Lua.lua_gettop(L) == 4 && translator.Assignable<UI.UIRes.UIResBundle>(L, 2) && (LuaDLL.Lua.lua_isnil(L, 3) || LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING))
                {
                    UI.UIRes.UIResBundle bundle = (UI.UIRes.UIResBundle)translator.GetObject(L, 2, typeof(UI.UIRes.UIResBundle));
                    string name = LuaDLL.Lua.lua_tostring(L, 3);
                    string extention = LuaDLL.Lua.lua_tostring(L, 4);
                    UI.UIRes.ResData __cl_gen_ret = new UI.UIRes.ResData(bundle, name, extention);
                    // Pushes the new object and returns 1, the number of values Lua receives.
                    translator.Push(L, __cl_gen_ret);
                    return 1;
                }
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            // Reached only when the overload check above fails, so a wrong argument count or type
            // gives this message instead of an exception text.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIRes.ResData constructor!");
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetCompareFlag(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj returns whatever object slot 1 maps to, without a type check. A
                // wrong receiver shows up as an InvalidCastException from the cast or a
                // NullReferenceException on the call, and the catch turns either into a Lua error.
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                string __cl_gen_ret = resData.GetCompareFlag();
                LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                return 1;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetResObj(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                UnityEngine.Object __cl_gen_ret = resData.GetResObj();
                translator.Push(L, __cl_gen_ret);
                return 1;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetResObj(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to UnityEngine.Object by the translator before being handed
                // to SetResObj; nothing is returned to Lua.
                UnityEngine.Object resObj = (UnityEngine.Object)translator.GetObject(L, 2, typeof(UnityEngine.Object));
                resData.SetResObj(resObj);
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TryLoad(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // GetDelegate converts the Lua function in each slot into a C# delegate of the
                // callback type, so Lua functions can be invoked from C# when loading finishes.
                UI.UIRes.ResLoadedCallback onLoaded = translator.GetDelegate<UI.UIRes.ResLoadedCallback>(L, 2);
                UI.UIRes.ResLoadedErrorCallback onError = translator.GetDelegate<UI.UIRes.ResLoadedErrorCallback>(L, 3);
                resData.TryLoad(onLoaded, onError);
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_CancelLoading(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                UI.UIRes.ResLoadedCallback onLoaded = translator.GetDelegate<UI.UIRes.ResLoadedCallback>(L, 2);
                UI.UIRes.ResLoadedErrorCallback onError = translator.GetDelegate<UI.UIRes.ResLoadedErrorCallback>(L, 3);
                resData.CancelLoading(onLoaded, onError);
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_AddResRefer(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                resData.AddResRefer();
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_RemoveResRefer(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                resData.RemoveResRefer();
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Clear(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                resData.Clear();
                return 0;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_ToString(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                string __cl_gen_ret = resData.ToString();
                LuaDLL.Lua.lua_pushstring(L, __cl_gen_ret);
                return 1;
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_resUrl(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.resUrl);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_obj(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // obj is pushed through the translator as an object, not converted to a Lua
                // primitive.
                translator.Push(L, resData.obj);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_state(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // state goes through translator.Push, which picks the Lua representation from the
                // value's type.
                translator.Push(L, resData.state);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_isReady(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // isReady and alphaSplit reach Lua as native booleans through lua_pushboolean.
                LuaDLL.Lua.lua_pushboolean(L, resData.isReady);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_bundleName(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // String fields are pushed with lua_pushstring, so Lua receives them as Lua
                // strings.
                LuaDLL.Lua.lua_pushstring(L, resData.bundleName);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_alphaSplit(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushboolean(L, resData.alphaSplit);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_alphaTextureName(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.alphaTextureName);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_alphaTextureResName(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.alphaTextureResName);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_alphaTextureFlag(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.alphaTextureFlag);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_alphaTexture(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // alphaTexture is a C# object and goes through the translator like obj and bundle.
                translator.Push(L, resData.alphaTexture);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_referCount(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // referCount is pushed as a Lua integer through xlua_pushinteger.
                LuaDLL.Lua.xlua_pushinteger(L, resData.referCount);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_name(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.name);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_extention(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                LuaDLL.Lua.lua_pushstring(L, resData.extention);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_bundle(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // Pushes the instance's bundle reference through the translator.
                translator.Push(L, resData.bundle);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 1;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_referCount(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                resData.referCount = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            // Setters return 0 because an assignment gives no value back to Lua.
            return 0;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_name(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // Nothing checks slot 2's type before lua_tostring converts it, so any Lua value
                // is handed straight to the conversion.
                resData.name = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 0;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_extention(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // Same path as the name setter: slot 2 goes through lua_tostring into the
                // extention field without a type check.
                resData.extention = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 0;
        }
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_bundle(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIRes.ResData resData = (UI.UIRes.ResData)translator.FastGetCSObj(L, 1);
                // The translator converts slot 2 to UIResBundle, the same conversion the
                // constructor applies to its bundle argument.
                resData.bundle = (UI.UIRes.UIResBundle)translator.GetObject(L, 2, typeof(UI.UIRes.UIResBundle));
            }
            catch (System.Exception __gen_e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e); }
            return 0;
        }
    }
}
