/*
 * Exposes the UI.MUI.MCamera type to Lua scripts through xLua. Eighteen named members each get one
 * getter callback and one setter callback, and the class also gets a constructor that takes no
 * arguments. __Register fills the getter and setter tables during object registration, then
 * registers the class table, whose constructor is __CreateInstance. Every callback looks up the
 * ObjectTranslator for the Lua state, takes the MCamera from stack slot 1, reads or writes one
 * member, and turns any C# exception into a Lua error. Getters push one value and return 1, while
 * setters read the new value from stack slot 2 and return 0.
 */
using UnityEngine;
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// A static bridge with no state of its own. Every callback resolves its translator and target
    /// object from the Lua state pointer on each call, so nothing is cached between calls.
    /// </summary>
    public class UIMUIMCameraWrap
    {
        public UIMUIMCameraWrap()
        {
        }
        /// <summary>
        /// Runs once per Lua state before scripts can use MCamera. Instance access is registered
        /// first, between BeginObjectRegister and EndObjectRegister, and then the class table is
        /// registered between BeginClassRegister and EndClassRegister. Each Begin/End pair wraps
        /// only its own registrations.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // Registration uses the translator tied to this Lua state. Each callback below looks
            // the translator up for its own state pointer in the same way.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MCamera);
            // The two 18 arguments match the eighteen getters and eighteen setters registered
            // below, so adding or removing a member means changing these counts along with the
            // RegisterFunc lines. The two zeros before them match the fact that no method
            // registrations appear here.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 18, 18, -1);
            // Stack slot -2 holds the getter table opened by BeginObjectRegister. Reading
            // camera.fieldOfView in Lua therefore dispatches by name to the matching _g_get_
            // callback.
            Utils.RegisterFunc(L, -2, "uCamera", (XLua.LuaDLL.lua_CSFunction)_g_get_uCamera);
            Utils.RegisterFunc(L, -2, "clearFlags", (XLua.LuaDLL.lua_CSFunction)_g_get_clearFlags);
            Utils.RegisterFunc(L, -2, "clearFlagsNum", (XLua.LuaDLL.lua_CSFunction)_g_get_clearFlagsNum);
            Utils.RegisterFunc(L, -2, "backgroundRGB", (XLua.LuaDLL.lua_CSFunction)_g_get_backgroundRGB);
            Utils.RegisterFunc(L, -2, "backgroundAlpha", (XLua.LuaDLL.lua_CSFunction)_g_get_backgroundAlpha);
            Utils.RegisterFunc(L, -2, "cullingMask", (XLua.LuaDLL.lua_CSFunction)_g_get_cullingMask);
            Utils.RegisterFunc(L, -2, "fieldOfView", (XLua.LuaDLL.lua_CSFunction)_g_get_fieldOfView);
            Utils.RegisterFunc(L, -2, "nearClipPlane", (XLua.LuaDLL.lua_CSFunction)_g_get_nearClipPlane);
            Utils.RegisterFunc(L, -2, "farClipPlane", (XLua.LuaDLL.lua_CSFunction)_g_get_farClipPlane);
            Utils.RegisterFunc(L, -2, "depth", (XLua.LuaDLL.lua_CSFunction)_g_get_depth);
            Utils.RegisterFunc(L, -2, "renderingPath", (XLua.LuaDLL.lua_CSFunction)_g_get_renderingPath);
            Utils.RegisterFunc(L, -2, "renderingPathNum", (XLua.LuaDLL.lua_CSFunction)_g_get_renderingPathNum);
            Utils.RegisterFunc(L, -2, "targetTexture", (XLua.LuaDLL.lua_CSFunction)_g_get_targetTexture);
            Utils.RegisterFunc(L, -2, "useOcclusionCulling", (XLua.LuaDLL.lua_CSFunction)_g_get_useOcclusionCulling);
            Utils.RegisterFunc(L, -2, "useOcclusionCullingStr", (XLua.LuaDLL.lua_CSFunction)_g_get_useOcclusionCullingStr);
            Utils.RegisterFunc(L, -2, "hdr", (XLua.LuaDLL.lua_CSFunction)_g_get_hdr);
            Utils.RegisterFunc(L, -2, "hdrStr", (XLua.LuaDLL.lua_CSFunction)_g_get_hdrStr);
            Utils.RegisterFunc(L, -2, "targetDisplay", (XLua.LuaDLL.lua_CSFunction)_g_get_targetDisplay);
            // Stack slot -1 holds the setter table, so an assignment such as camera.depth = 2
            // calls the _s_set_ callback of the same name. Every name registered above appears
            // again here, which makes each of the eighteen members both readable and writable from
            // Lua.
            Utils.RegisterFunc(L, -1, "uCamera", (XLua.LuaDLL.lua_CSFunction)_s_set_uCamera);
            Utils.RegisterFunc(L, -1, "clearFlags", (XLua.LuaDLL.lua_CSFunction)_s_set_clearFlags);
            Utils.RegisterFunc(L, -1, "clearFlagsNum", (XLua.LuaDLL.lua_CSFunction)_s_set_clearFlagsNum);
            Utils.RegisterFunc(L, -1, "backgroundRGB", (XLua.LuaDLL.lua_CSFunction)_s_set_backgroundRGB);
            Utils.RegisterFunc(L, -1, "backgroundAlpha", (XLua.LuaDLL.lua_CSFunction)_s_set_backgroundAlpha);
            Utils.RegisterFunc(L, -1, "cullingMask", (XLua.LuaDLL.lua_CSFunction)_s_set_cullingMask);
            Utils.RegisterFunc(L, -1, "fieldOfView", (XLua.LuaDLL.lua_CSFunction)_s_set_fieldOfView);
            Utils.RegisterFunc(L, -1, "nearClipPlane", (XLua.LuaDLL.lua_CSFunction)_s_set_nearClipPlane);
            Utils.RegisterFunc(L, -1, "farClipPlane", (XLua.LuaDLL.lua_CSFunction)_s_set_farClipPlane);
            Utils.RegisterFunc(L, -1, "depth", (XLua.LuaDLL.lua_CSFunction)_s_set_depth);
            Utils.RegisterFunc(L, -1, "renderingPath", (XLua.LuaDLL.lua_CSFunction)_s_set_renderingPath);
            Utils.RegisterFunc(L, -1, "renderingPathNum", (XLua.LuaDLL.lua_CSFunction)_s_set_renderingPathNum);
            Utils.RegisterFunc(L, -1, "targetTexture", (XLua.LuaDLL.lua_CSFunction)_s_set_targetTexture);
            Utils.RegisterFunc(L, -1, "useOcclusionCulling", (XLua.LuaDLL.lua_CSFunction)_s_set_useOcclusionCulling);
            Utils.RegisterFunc(L, -1, "useOcclusionCullingStr", (XLua.LuaDLL.lua_CSFunction)_s_set_useOcclusionCullingStr);
            Utils.RegisterFunc(L, -1, "hdr", (XLua.LuaDLL.lua_CSFunction)_s_set_hdr);
            Utils.RegisterFunc(L, -1, "hdrStr", (XLua.LuaDLL.lua_CSFunction)_s_set_hdrStr);
            Utils.RegisterFunc(L, -1, "targetDisplay", (XLua.LuaDLL.lua_CSFunction)_s_set_targetDisplay);
            // Closes the object registration after all getters and setters are in place. Passing
            // null for each optional hook adds no custom fallback beyond the two tables just
            // filled.
            Utils.EndObjectRegister(type, L, translator, ((XLua.LuaDLL.lua_CSFunction)null), ((XLua.LuaDLL.lua_CSFunction)null), null, null, ((XLua.LuaDLL.lua_CSFunction)null));
            // Registers the class table with __CreateInstance as its constructor. The zeros for
            // static getters and static setters mean no static MCamera members are reachable from
            // Lua.
            Utils.BeginClassRegister(type, L, ((XLua.LuaDLL.lua_CSFunction)__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Constructor callback, invoked when Lua calls the class table. The class table itself
        /// occupies stack slot 1, so a stack top of exactly 1 means the script passed no arguments.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // For example, UI.MUI.MCamera() leaves one value on the stack and builds a new
                // instance. UI.MUI.MCamera(1) leaves two values, skips this branch, and falls
                // through to the invalid-arguments error below.
                if (XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.MUI.MCamera XLuaReturnObj = new UI.MUI.MCamera();
                    // The new object is handed to the translator so Lua receives a reference to
                    // it. Returning 1 tells Lua that exactly one result was pushed.
                    translator.Push(L, XLuaReturnObj);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                // If the MCamera constructor throws, the error reaches Lua carrying the full
                // exception text instead of the exception unwinding through the native Lua call.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }

            // Reached only when the argument count is wrong, because the success path has already
            // returned.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MCamera constructor!");
        }

        /// <summary>
        /// Getter for uCamera. Stack slot 1 is the MCamera the script indexed, and Push lets the
        /// translator represent the Camera reference in Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_uCamera(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 does not hold an MCamera, the cast throws. The catch below reports
                // that as a Lua error.
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.uCamera);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            // Exactly one value was pushed, so the getter reports one result.
            return 1;
        }

        /// <summary>
        /// clearFlags is a CameraClearFlags enum, so it goes through the translator's generic Push
        /// rather than being pushed as a raw number. clearFlagsNum is a separate integer member
        /// with its own getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_clearFlags(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.clearFlags);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Pushes the integer member directly as a Lua integer, without going through the
        /// translator's object mapping.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_clearFlagsNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                // If the member read throws, xlua_pushinteger is never reached and the catch
                // raises the error instead.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.clearFlagsNum);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Color is a struct, so the translator's dedicated Color push is used and Lua receives a
        /// Color value rather than separate numbers.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_backgroundRGB(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                translator.PushUnityEngineColor(L, gen_to_be_invoked.backgroundRGB);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// The float member is widened to a Lua number (a double) when pushed, so no precision is
        /// lost on the way out.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_backgroundAlpha(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.backgroundAlpha);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// cullingMask is pushed as a Lua integer, so its bits are kept exactly instead of passing
        /// through a floating-point value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_cullingMask(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.cullingMask);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// fieldOfView, nearClipPlane, farClipPlane and depth all take the same float-to-number
        /// path as backgroundAlpha.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fieldOfView(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.fieldOfView);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_nearClipPlane(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.nearClipPlane);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_farClipPlane(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.farClipPlane);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// depth is read as a float here and pushed as a Lua number, the same way as the clip plane
        /// getters above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_depth(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.depth);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// renderingPath is an enum pushed through the translator, like clearFlags.
        /// renderingPathNum, handled next, is a separate integer member.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_renderingPath(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.renderingPath);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Integer member pushed with xlua_pushinteger, with no enum conversion involved.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_renderingPathNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.renderingPathNum);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// targetTexture is an object reference pushed by the translator, the same route uCamera
        /// takes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_targetTexture(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.targetTexture);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// A C# bool maps directly to a Lua boolean through lua_pushboolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_useOcclusionCulling(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, gen_to_be_invoked.useOcclusionCulling);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// The string member is pushed as a Lua string. It is read independently of
        /// useOcclusionCulling, so the two values are not tied together by this getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_useOcclusionCullingStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.useOcclusionCullingStr);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// hdr is pushed as a Lua boolean, like useOcclusionCulling.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_hdr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushboolean(L, gen_to_be_invoked.hdr);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// hdrStr is a separate string member, pushed independently of hdr.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_hdrStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.lua_pushstring(L, gen_to_be_invoked.hdrStr);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// targetDisplay is an integer member pushed as a Lua integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_targetDisplay(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.targetDisplay);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 1;
        }

        /// <summary>
        /// Setter for uCamera. Stack slot 1 is the target MCamera and slot 2 is the value assigned
        /// in Lua. Nothing is pushed, so every setter returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_uCamera(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 toward Camera. The explicit cast throws only if it
                // yields an object of another type, and the catch turns that into a Lua error.
                gen_to_be_invoked.uCamera = (UnityEngine.Camera)translator.GetObject(L, 2, typeof(UnityEngine.Camera));
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Enum setter. The out overload of Get fills gen_value from slot 2 before any assignment,
        /// so if Get throws, clearFlags keeps its old value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_clearFlags(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                UnityEngine.CameraClearFlags gen_value;
                translator.Get(L, 2, out gen_value);
                gen_to_be_invoked.clearFlags = gen_value;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// The Lua value in slot 2 is read with xlua_tointeger and stored straight into the integer
        /// member.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_clearFlagsNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.clearFlagsNum = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Color setter. As with the enum setters, conversion into gen_value happens first, so an
        /// exception from Get leaves backgroundRGB unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_backgroundRGB(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                UnityEngine.Color gen_value;
                translator.Get(L, 2, out gen_value);
                gen_to_be_invoked.backgroundRGB = gen_value;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// lua_tonumber returns a double, which is narrowed to float here; for example, 0.1 is
        /// stored as about 0.100000001. In standard Lua, a value that is neither a number nor a
        /// numeric string reads as 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_backgroundAlpha(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.backgroundAlpha = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// cullingMask is written from the integer in slot 2, mirroring its integer getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_cullingMask(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.cullingMask = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// fieldOfView, nearClipPlane, farClipPlane and depth are set by narrowing the double to
        /// float, the same way as backgroundAlpha.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fieldOfView(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.fieldOfView = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_nearClipPlane(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.nearClipPlane = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_farClipPlane(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.farClipPlane = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_depth(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.depth = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Enum setter for renderingPath. Conversion through Get finishes before the member is
        /// assigned, as in the clearFlags setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_renderingPath(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                UnityEngine.RenderingPath gen_value;
                translator.Get(L, 2, out gen_value);
                gen_to_be_invoked.renderingPath = gen_value;
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// renderingPathNum is written from the integer in slot 2, independently of renderingPath.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_renderingPathNum(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.renderingPathNum = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// Object setter that mirrors uCamera, converting slot 2 toward RenderTexture before the
        /// cast and assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_targetTexture(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.targetTexture = (UnityEngine.RenderTexture)translator.GetObject(L, 2, typeof(UnityEngine.RenderTexture));
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false give false. Assigning 0 from
        /// Lua therefore sets useOcclusionCulling to true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_useOcclusionCulling(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.useOcclusionCulling = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// lua_tostring reads slot 2 as a string. In standard Lua, a number in that slot is also
        /// accepted and converted to its text form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_useOcclusionCullingStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.useOcclusionCullingStr = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// hdr uses the same Lua truthiness rule as useOcclusionCulling, so only nil and false
        /// clear it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_hdr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.hdr = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// hdrStr is written from slot 2 as a string, without touching hdr.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_hdrStr(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.hdrStr = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

        /// <summary>
        /// targetDisplay is written from the integer in slot 2, mirroring its integer getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_targetDisplay(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCamera gen_to_be_invoked = (UI.MUI.MCamera)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.targetDisplay = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception gen_e)
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }

            return 0;
        }

    }
}
