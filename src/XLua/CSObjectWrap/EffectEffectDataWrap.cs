/*
 * Exposes the EffectData struct to Lua with a no-argument constructor and a Reset method; no
 * fields are registered here. Because the struct travels by value, Reset works on a copy, which is
 * then written back into the Lua-side value.
 */
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class EffectEffectDataWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Effect.EffectData);
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // A default value in which every field is zero or null, factor and scale
                    // included, until Reset is called.
                    Effect.EffectData data = new Effect.EffectData();
                    translator.Push(L, data);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Effect.EffectData constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Unboxing into target makes a copy, so after Reset the copy has to be written
                // back into slot 1 with Update, or the Lua-side value would keep its old fields.
                Effect.EffectData target = (Effect.EffectData)translator.FastGetCSObj(L, 1);
                target.Reset();
                translator.Update(L, 1, target);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
