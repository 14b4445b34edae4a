/*
 * Makes the AFT_Bloom.Resolution enum usable from Lua. __Register puts the Low and High values and
 * a __CastFrom function into the class table. __CastFrom converts a Lua number or member name on
 * the Lua stack into a Resolution, or raises a Lua error for anything else. No instance members
 * are exposed, so the object registration is an empty begin/end pair.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class AFT_BloomResolutionWrap
    {
        public AFT_BloomResolutionWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The zero counts and null delegates below give Resolution values no per-instance
            // methods, getters or setters in Lua.
            Utils.BeginObjectRegister(typeof(AFT_Bloom.Resolution), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(AFT_Bloom.Resolution), L, translator, null, null, null, null, null);
            // The count 3 is Low, High and __CastFrom; the two zeros mean no static getters or
            // setters.
            Utils.BeginClassRegister(typeof(AFT_Bloom.Resolution), L, null, 3, 0, 0);
            // Slot -4 is the class table under the three tables BeginClassRegister pushed after
            // it; the boxed value is pushed as a Resolution, not as a bare number.
            Utils.RegisterObject(L, translator, -4, "Low", (object)AFT_Bloom.Resolution.Low);
            Utils.RegisterObject(L, translator, -4, "High", (object)AFT_Bloom.Resolution.High);
            Utils.RegisterFunc(L, -4, "__CastFrom", (XLua.LuaDLL.lua_CSFunction)__CastFrom);
            // Comes last because the calls above find the class table by its stack offset.
            Utils.EndClassRegister(typeof(AFT_Bloom.Resolution), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Any integer is accepted and cast directly, so a value outside the named members
                // is not rejected here.
                translator.PushAFT_BloomResolution(L, (AFT_Bloom.Resolution)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tested in order by whole-string comparison; "High" fails the "Low"
                // test and matches the next one.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Low"))
                {
                    translator.PushAFT_BloomResolution(L, AFT_Bloom.Resolution.Low);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "High"))
                {
                    translator.PushAFT_BloomResolution(L, AFT_Bloom.Resolution.High);
                }
                else
                {
                    // Covers any other string, such as "low" in lower case or a numeric string
                    // like "1".
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for AFT_Bloom.Resolution!");
                }
            }
            else
            {
                // Reached for nil, booleans, tables, userdata or a missing argument.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for AFT_Bloom.Resolution! Expect number or string, got + " + lua_type);
            }
            
            // Reports one pushed result to Lua.
            return 1;
        }
    }
}
