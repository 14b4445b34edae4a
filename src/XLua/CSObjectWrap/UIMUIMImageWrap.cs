/*
 * Exposes the C# type UI.MUI.MImage to Lua through xLua, so Lua scripts can construct it and read
 * or write sixteen of its members by name. __Register installs a getter and a setter callback for
 * each member on the type's object tables, and a constructor on its class table. Every callback
 * looks up the ObjectTranslator for the Lua state on each call and keeps no state of its own.
 * Getters take the receiver from stack slot 1 and push one value. Setters take the receiver from
 * slot 1 and the new value from slot 2, and push nothing. Any C# exception inside a callback
 * becomes a Lua error carrying the exception text.
 */
using System;
using XLua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Has only static callbacks that xLua calls through native function pointers. Each carries
    /// MonoPInvokeCallback so ahead-of-time compiled builds can marshal it as a Lua C function.
    /// </summary>
    public class UIMUIMImageWrap
    {
        public UIMUIMImageWrap() { }

        /// <summary>
        /// Registration is bracketed. BeginObjectRegister leaves tables on the Lua stack, and the
        /// RegisterFunc calls address them by relative index. EndObjectRegister then consumes them.
        /// No other stack pushes or pops may go between these calls, or the -1 and -2 indices would
        /// point at the wrong tables.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(UI.MUI.MImage);
            // The two 16s equal the number of getter and setter registrations that follow; keep
            // them in step with those lists when a member is added or removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 16, 16, -1);
            // Getters go into the table one below the top (-2). The same names are registered
            // again below as setters in the top table (-1), so a Lua read and a Lua write of one
            // name reach different callbacks.
            Utils.RegisterFunc(L, -2, "uImage", _g_get_uImage);
            Utils.RegisterFunc(L, -2, "uTargetImage", _g_get_uTargetImage);
            Utils.RegisterFunc(L, -2, "imgUrl", _g_get_imgUrl);
            Utils.RegisterFunc(L, -2, "sprite", _g_get_sprite);
            Utils.RegisterFunc(L, -2, "imageType", _g_get_imageType);
            Utils.RegisterFunc(L, -2, "imageTypeNum", _g_get_imageTypeNum);
            Utils.RegisterFunc(L, -2, "preserveAspect", _g_get_preserveAspect);
            Utils.RegisterFunc(L, -2, "preserveAspectStr", _g_get_preserveAspectStr);
            Utils.RegisterFunc(L, -2, "fillCenter", _g_get_fillCenter);
            Utils.RegisterFunc(L, -2, "fillCenterStr", _g_get_fillCenterStr);
            Utils.RegisterFunc(L, -2, "fillMethod", _g_get_fillMethod);
            Utils.RegisterFunc(L, -2, "fillMethodNum", _g_get_fillMethodNum);
            Utils.RegisterFunc(L, -2, "fillOrigin", _g_get_fillOrigin);
            Utils.RegisterFunc(L, -2, "fillAmount", _g_get_fillAmount);
            Utils.RegisterFunc(L, -2, "fillClockwise", _g_get_fillClockwise);
            Utils.RegisterFunc(L, -2, "fillClockwiseStr", _g_get_fillClockwiseStr);
            Utils.RegisterFunc(L, -1, "uImage", _s_set_uImage);
            Utils.RegisterFunc(L, -1, "uTargetImage", _s_set_uTargetImage);
            Utils.RegisterFunc(L, -1, "imgUrl", _s_set_imgUrl);
            Utils.RegisterFunc(L, -1, "sprite", _s_set_sprite);
            Utils.RegisterFunc(L, -1, "imageType", _s_set_imageType);
            Utils.RegisterFunc(L, -1, "imageTypeNum", _s_set_imageTypeNum);
            Utils.RegisterFunc(L, -1, "preserveAspect", _s_set_preserveAspect);
            Utils.RegisterFunc(L, -1, "preserveAspectStr", _s_set_preserveAspectStr);
            Utils.RegisterFunc(L, -1, "fillCenter", _s_set_fillCenter);
            Utils.RegisterFunc(L, -1, "fillCenterStr", _s_set_fillCenterStr);
            Utils.RegisterFunc(L, -1, "fillMethod", _s_set_fillMethod);
            Utils.RegisterFunc(L, -1, "fillMethodNum", _s_set_fillMethodNum);
            Utils.RegisterFunc(L, -1, "fillOrigin", _s_set_fillOrigin);
            Utils.RegisterFunc(L, -1, "fillAmount", _s_set_fillAmount);
            Utils.RegisterFunc(L, -1, "fillClockwise", _s_set_fillClockwise);
            Utils.RegisterFunc(L, -1, "fillClockwiseStr", _s_set_fillClockwiseStr);
            // Closes the object-side registration opened at BeginObjectRegister, so it must come
            // after every RegisterFunc call above.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Class-side registration hands over __CreateInstance as the constructor callback for
            // the type. EndClassRegister on the next line completes it with the same translator.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Lua-callable constructor. It accepts only a call with no arguments beyond the value Lua
        /// supplies for the class itself, and pushes the new MImage as its single result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack count of one means no user arguments. A call such as MImage(x) gives a
                // count of 2, skips this branch and falls through to the invalid-arguments error
                // below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.MUI.MImage image = new UI.MUI.MImage();
                    // The new object is handed to Lua through the translator, and the 1 returned
                    // next tells Lua one result is on the stack.
                    translator.Push(L, image);
                    return 1;
                }
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            // Reached for every stack count other than one. luaL_error raises a Lua error instead
            // of returning normally, so its int result is only handed back to satisfy the
            // signature.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MImage constructor!");
        }

        /// <summary>
        /// Every getter has this shape: the receiver is cast from slot 1, the member is read and
        /// pushed, and 1 is returned as the result count. A receiver of another type fails the
        /// cast, and a null receiver fails on member access. Both exceptions are caught and raised
        /// into Lua as errors.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_uImage(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Unity object references go through the translator's general Push. The primitive
                // members further down use direct Lua push calls instead.
                translator.Push(L, image.uImage);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_uTargetImage(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Same path as uImage, for the second Image reference this type exposes.
                translator.Push(L, image.uTargetImage);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_imgUrl(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The string goes onto the stack with lua_pushstring directly, bypassing the
                // translator.
                LuaDLL.Lua.lua_pushstring(L, image.imgUrl);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_sprite(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Sprite is a Unity object, so like the Image members it is pushed through the
                // translator.
                translator.Push(L, image.sprite);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_imageType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The enum goes through the translator, while imageTypeNum below is pushed as a
                // plain Lua integer. These are two separate members, and this wrapper does nothing
                // to keep them consistent.
                translator.Push(L, image.imageType);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_imageTypeNum(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Pushed with xlua_pushinteger, so Lua sees an integer rather than a wrapped
                // object.
                LuaDLL.Lua.xlua_pushinteger(L, image.imageTypeNum);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_preserveAspect(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The C# bool becomes a Lua boolean, true or false, with no translator involved.
                LuaDLL.Lua.lua_pushboolean(L, image.preserveAspect);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_preserveAspectStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Read-only passthrough of the string member, pushed directly like imgUrl.
                LuaDLL.Lua.lua_pushstring(L, image.preserveAspectStr);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillCenter(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Boolean pushed directly, the same way as preserveAspect.
                LuaDLL.Lua.lua_pushboolean(L, image.fillCenter);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillCenterStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The string counterpart of fillCenter is a separate member, pushed directly as a
                // Lua string.
                LuaDLL.Lua.lua_pushstring(L, image.fillCenterStr);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillMethod(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Enum pushed through the translator, matching the imageType getter.
                translator.Push(L, image.fillMethod);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillMethodNum(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Integer push, the separate numeric counterpart of fillMethod.
                LuaDLL.Lua.xlua_pushinteger(L, image.fillMethodNum);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillOrigin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // fillOrigin is exposed only as an integer; no enum form of it is registered here.
                LuaDLL.Lua.xlua_pushinteger(L, image.fillOrigin);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillAmount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The float widens exactly to the double that Lua numbers use, so reads lose
                // nothing; for example, 0.25f arrives in Lua as 0.25.
                LuaDLL.Lua.lua_pushnumber(L, image.fillAmount);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillClockwise(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Boolean pushed directly.
                LuaDLL.Lua.lua_pushboolean(L, image.fillClockwise);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_fillClockwiseStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Last getter. Like the other string members, its value is pushed without the
                // translator.
                LuaDLL.Lua.lua_pushstring(L, image.fillClockwiseStr);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 1;
        }

        /// <summary>
        /// Every setter has this shape: the receiver comes from slot 1 and the new value from slot
        /// 2, and 0 is returned because nothing is pushed back. A failure converting either slot
        /// surfaces in Lua as an error rather than a silent skip.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_uImage(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The explicit cast throws InvalidCastException if GetObject yields an object that
                // is not an Image. The catch below turns that into a Lua error.
                image.uImage = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_uTargetImage(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Same conversion as uImage, writing the second Image reference.
                image.uTargetImage = (UnityEngine.UI.Image)translator.GetObject(L, 2, typeof(UnityEngine.UI.Image));
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_imgUrl(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The Lua string is read straight from slot 2 with lua_tostring, mirroring the
                // direct push in the getter.
                image.imgUrl = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_sprite(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Converted toward Sprite by the translator. The cast throws if the result is some
                // other object type.
                image.sprite = (UnityEngine.Sprite)translator.GetObject(L, 2, typeof(UnityEngine.Sprite));
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_imageType(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The enum is converted into a local first and only then assigned, so a conversion
                // that throws leaves imageType unchanged.
                UnityEngine.UI.Image.Type value;
                translator.Get(L, 2, out value);
                image.imageType = value;
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_imageTypeNum(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Read with xlua_tointeger from slot 2 and stored as is; no range check ties it to
                // imageType.
                image.imageTypeNum = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_preserveAspect(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false. Assigning 0
                // or an empty string from Lua therefore sets preserveAspect to true.
                image.preserveAspect = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_preserveAspectStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // The string is read directly from slot 2, independent of the preserveAspect
                // boolean.
                image.preserveAspectStr = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillCenter(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Same truthiness rule as preserveAspect: any value other than nil or false stores
                // true.
                image.fillCenter = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillCenterStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Direct string read from slot 2, with no link to the fillCenter boolean.
                image.fillCenterStr = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillMethod(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                UnityEngine.UI.Image.FillMethod value;
                // As with imageType, the enum is converted into a local before assignment, so a
                // failed conversion leaves fillMethod as it was.
                translator.Get(L, 2, out value);
                image.fillMethod = value;
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillMethodNum(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Integer read from slot 2, stored without checking that it names a valid fill
                // method.
                image.fillMethodNum = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillOrigin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // fillOrigin is set only from an integer, and the value is stored without any
                // range check in this wrapper.
                image.fillOrigin = LuaDLL.Lua.xlua_tointeger(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillAmount(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields a double that the cast narrows to float. For example, 0.1 is
                // stored as the nearest float, about 0.100000001, and reads back through the
                // getter as that value rather than exactly 0.1.
                image.fillAmount = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillClockwise(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Truthiness rule again: nil or false store false, and every other Lua value
                // stores true.
                image.fillClockwise = LuaDLL.Lua.lua_toboolean(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }

        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_fillClockwiseStr(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MImage image = (UI.MUI.MImage)translator.FastGetCSObj(L, 1);
                // Last setter. The string is read directly from slot 2 and assigned, and 0 results
                // are returned to Lua.
                image.fillClockwiseStr = LuaDLL.Lua.lua_tostring(L, 2);
            }
            catch (System.Exception e) { return LuaDLL.Lua.luaL_error(L, "c# exception:" + e); }
            return 0;
        }
    }
}
