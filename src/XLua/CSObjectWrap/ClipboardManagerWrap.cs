/*
 * Exposes ClipboardManager to Lua through xLua, with a no-argument constructor on the class and
 * SetText and GetText on instances. Each callback takes the instance from index 1, calls the C#
 * method, and passes strings across with lua_tostring and lua_pushstring.
 */
using System;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class ClipboardManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(ClipboardManager);
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "SetText", _m_SetText);
            Utils.RegisterFunc(L, -3, "GetText", _m_GetText);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class gets one field, the constructor, and no static getters or setters, because
            // ClipboardManager has no static members.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A bare call leaves only the class table on the stack; any argument is rejected
                // below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    ClipboardManager instance = new ClipboardManager();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ClipboardManager constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetText(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ClipboardManager target = (ClipboardManager)translator.FastGetCSObj(L, 1);
                // lua_tostring converts a number to its text and yields null for other non-string
                // values.
                string text = LuaAPI.lua_tostring(L, 2);
                target.SetText(text);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_GetText(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ClipboardManager target = (ClipboardManager)translator.FastGetCSObj(L, 1);
                // Outside iOS and Android player builds, SetText does nothing and GetText returns
                // an empty string, so that is what Lua receives there.
                string text = target.GetText();
                LuaAPI.lua_pushstring(L, text);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
