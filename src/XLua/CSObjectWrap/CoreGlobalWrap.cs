/*
 * Exposes CoreGlobal's static members to Lua through xLua: three static helpers, four integer
 * constants, and getter and setter pairs for the two update delegates, the shared StringBuilder
 * and the holder object's name. The object tables are empty because CoreGlobal has no instance
 * members, though a bare instance can still be constructed. Getters read the static field at the
 * moment of access and setters overwrite it. Any C# exception inside a callback is raised as a Lua
 * error.
 */
using System;
using System.Text;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class CoreGlobalWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(CoreGlobal);
            // The zero counts mean instances get no methods, getters or setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // This presizes the class table for the functions and constants, and the getter and
            // setter tables for four statics each.
            Utils.BeginClassRegister(type, L, __CreateInstance, 8, 4, 4);
            Utils.RegisterFunc(L, -4, "RemoveDontDestroyOnLoadScript", _m_RemoveDontDestroyOnLoadScript_xlua_st_);
            Utils.RegisterFunc(L, -4, "AddDontDestroyOnLoadScript", _m_AddDontDestroyOnLoadScript_xlua_st_);
            Utils.RegisterFunc(L, -4, "SetLayerRecursively", _m_SetLayerRecursively_xlua_st_);

            // The constants are placed into the class table once, as plain values, at
            // registration.
            Utils.RegisterObject(L, translator, -4, "S_OK", CoreGlobal.S_OK);
            Utils.RegisterObject(L, translator, -4, "S_FALSE", CoreGlobal.S_FALSE);
            Utils.RegisterObject(L, translator, -4, "S_ERROR", CoreGlobal.S_ERROR);
            Utils.RegisterObject(L, translator, -4, "INDEX_NONE", CoreGlobal.INDEX_NONE);

            // Slot -2 takes static getters and slot -1 static setters, so these names read and
            // assign like fields from Lua.
            Utils.RegisterFunc(L, -2, "RegisterUpdate", _g_get_RegisterUpdate);
            Utils.RegisterFunc(L, -2, "RegisterLateUpdate", _g_get_RegisterLateUpdate);
            Utils.RegisterFunc(L, -2, "s_strBuilder", _g_get_s_strBuilder);
            Utils.RegisterFunc(L, -2, "s_DontDestroyOnLoadScript", _g_get_s_DontDestroyOnLoadScript);

            Utils.RegisterFunc(L, -1, "RegisterUpdate", _s_set_RegisterUpdate);
            Utils.RegisterFunc(L, -1, "RegisterLateUpdate", _s_set_RegisterLateUpdate);
            Utils.RegisterFunc(L, -1, "s_strBuilder", _s_set_s_strBuilder);
            Utils.RegisterFunc(L, -1, "s_DontDestroyOnLoadScript", _s_set_s_DontDestroyOnLoadScript);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    CoreGlobal instance = new CoreGlobal();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to CoreGlobal constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_RemoveDontDestroyOnLoadScript_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The component type arrives from Lua as a System.Type.
                // RemoveDontDestroyOnLoadScript does nothing when no object with the current
                // holder name exists.
                Type scriptType = (Type)translator.GetObject(L, 1, typeof(Type));
                CoreGlobal.RemoveDontDestroyOnLoadScript(scriptType);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_AddDontDestroyOnLoadScript_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Type scriptType = (Type)translator.GetObject(L, 1, typeof(Type));
                // lua_toboolean treats nil and false as false and any other value as true, so
                // omitting the flag passes false.
                bool isDontDestornOnLoad = LuaAPI.lua_toboolean(L, 2);
                Component component = CoreGlobal.AddDontDestroyOnLoadScript(scriptType, isDontDestornOnLoad);
                // This pushes the existing component when the holder already has one of that type,
                // otherwise the newly added one.
                translator.Push(L, component);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetLayerRecursively_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                GameObject obj = (GameObject)translator.GetObject(L, 1, typeof(GameObject));
                // The layer is read as an integer. SetLayerRecursively also covers inactive
                // children and returns at once for a nil object.
                int layer = LuaAPI.xlua_tointeger(L, 2);
                CoreGlobal.SetLayerRecursively(obj, layer);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_RegisterUpdate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This pushes the current multicast delegate. Delegates are immutable, so handlers
                // combined later in C# do not appear in a value Lua already holds.
                translator.Push(L, CoreGlobal.RegisterUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_RegisterLateUpdate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, CoreGlobal.RegisterLateUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_s_strBuilder(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, CoreGlobal.s_strBuilder);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_s_DontDestroyOnLoadScript(RealStatePtr L)
        {
            try
            {
                // The name is a plain string, so it is pushed directly without the translator.
                LuaAPI.lua_pushstring(L, CoreGlobal.s_DontDestroyOnLoadScript);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_RegisterUpdate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Assignment replaces the whole delegate, dropping any TryUpdate handlers that
                // AddDontDestroyOnLoadScript has combined into it.
                CoreGlobal.RegisterUpdate = translator.GetDelegate<CoreGlobal.RegisterUpdateDelegate>(L, 1);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_RegisterLateUpdate(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The same replacement rule applies here, to the TryLateUpdate handlers.
                CoreGlobal.RegisterLateUpdate = translator.GetDelegate<CoreGlobal.RegisterUpdateDelegate>(L, 1);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_s_strBuilder(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This replaces the builder seen by all C# code that reads
                // CoreGlobal.s_strBuilder.
                CoreGlobal.s_strBuilder = (StringBuilder)translator.GetObject(L, 1, typeof(StringBuilder));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _s_set_s_DontDestroyOnLoadScript(RealStatePtr L)
        {
            try
            {
                // Both helpers find the holder object by this name. After a change,
                // AddDontDestroyOnLoadScript creates a new holder under the new name, and
                // RemoveDontDestroyOnLoadScript no longer reaches components on the old one.
                CoreGlobal.s_DontDestroyOnLoadScript = LuaAPI.lua_tostring(L, 1);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
