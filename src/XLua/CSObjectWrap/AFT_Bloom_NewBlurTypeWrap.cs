/*
 * Makes the AFT_Bloom_New.BlurType enum reachable from Lua. It fills a class table with the
 * Standard and Sgx values and a __CastFrom function. __CastFrom reads its first argument and
 * pushes the matching BlurType, converting numbers by cast and strings by exact name. This enum
 * has its own wrapper, separate from the AFT_Bloom.BlurType one, and its own Push method on the
 * translator.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class AFT_Bloom_NewBlurTypeWrap
    {
        public AFT_Bloom_NewBlurTypeWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Enum values get no instance members from Lua, so the object side is opened and
            // closed with zero counts and null functions.
            Utils.BeginObjectRegister(typeof(AFT_Bloom_New.BlurType), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(AFT_Bloom_New.BlurType), L, translator, null, null, null, null, null);
            // The 3 is the number of class entries added below: two values and one function.
            Utils.BeginClassRegister(typeof(AFT_Bloom_New.BlurType), L, null, 3, 0, 0);
            // Each value is stored under its member name in the class table at stack offset -4,
            // boxed so the translator pushes it as AFT_Bloom_New.BlurType.
            Utils.RegisterObject(L, translator, -4, "Standard", (object)AFT_Bloom_New.BlurType.Standard);
            Utils.RegisterObject(L, translator, -4, "Sgx", (object)AFT_Bloom_New.BlurType.Sgx);
            Utils.RegisterFunc(L, -4, "__CastFrom", (XLua.LuaDLL.lua_CSFunction)__CastFrom);
            // Must follow the last Register call, since those calls rely on the class table still
            // sitting at -4.
            Utils.EndClassRegister(typeof(AFT_Bloom_New.BlurType), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Dispatch depends only on the Lua type of argument 1.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The number is cast with no check that it names a member, so any integer produces
                // an AFT_Bloom_New.BlurType.
                translator.PushAFT_Bloom_NewBlurType(L, (AFT_Bloom_New.BlurType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // For example, the string "Standard" reaches this branch and pushes
                // BlurType.Standard.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Standard"))
                {
                    translator.PushAFT_Bloom_NewBlurType(L, AFT_Bloom_New.BlurType.Standard);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Sgx"))
                {
                    translator.PushAFT_Bloom_NewBlurType(L, AFT_Bloom_New.BlurType.Sgx);
                }
                else
                {
                    // luaL_error raises a Lua error carrying this message; the returned int is
                    // never a normal result count.
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for AFT_Bloom_New.BlurType!");
                }
            }
            else
            {
                // Non-number, non-string arguments, including a missing one, fail here with the
                // Lua type in the message.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for AFT_Bloom_New.BlurType! Expect number or string, got + " + lua_type);
            }
            
            // One value was pushed by whichever branch matched.
            return 1;
        }
    }
}
