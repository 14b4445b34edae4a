/*
 * Binds EaseUtils to Lua with a constructor, an instance method GetValue and a static Instance
 * getter on the class table. Each function reads its arguments from fixed Lua stack slots, calls
 * into C# and pushes at most one result. Any C# exception comes back to Lua as an error carrying
 * the exception text.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class EaseUtilsWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(EaseUtils);
            // The counts are table size hints that match what is registered: one method here, and
            // one class getter after BeginClassRegister.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetValue", _m_GetValue);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);

            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the class table the call came through, so a stack height of 1 means
                // no arguments; anything else falls to the argument error. The object made here is
                // separate from Instance.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    EaseUtils instance = new EaseUtils();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to EaseUtils constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_GetValue(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                EaseUtils target = (EaseUtils)translator.FastGetCSObj(L, 1);

                // lua_tonumber yields 0 for values it cannot convert. The C# default of linear
                // does not apply here, so Lua has to pass the ease type in slot 5.
                float start = (float)LuaAPI.lua_tonumber(L, 2);
                float end = (float)LuaAPI.lua_tonumber(L, 3);
                float currPercent = (float)LuaAPI.lua_tonumber(L, 4);
                EEaseType easeType;
                translator.Get(L, 5, out easeType);

                float result = target.GetValue(start, end, currPercent, easeType);
                // Returning 1 tells Lua that one value was pushed.
                LuaAPI.lua_pushnumber(L, result);
                return 1;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Hands Lua the shared object, so every Lua caller using Instance works on the
                // same one.
                translator.Push(L, EaseUtils.Instance);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
