/*
 * Makes the ECursorLevel enum usable from Lua. __Register fills the class table with the five
 * values None, UI, SceneObject, Scene and Empty, plus __CastFrom. __CastFrom converts a Lua number
 * by direct cast, or a member name by a chain of whole-string tests, and pushes the result.
 * Instances get no members because the object side registers nothing.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class ECursorLevelWrap
    {
        public ECursorLevelWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The object side registers no methods, getters, setters or metamethods, so
            // ECursorLevel values carry no per-instance members in Lua.
            Utils.BeginObjectRegister(typeof(ECursorLevel), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(ECursorLevel), L, translator, null, null, null, null, null);
            // The 6 is the five RegisterObject entries plus __CastFrom.
            Utils.BeginClassRegister(typeof(ECursorLevel), L, null, 6, 0, 0);
            // -4 reaches the class table beneath the three tables BeginClassRegister pushed after
            // it. Values are boxed so each is pushed as an ECursorLevel.
            Utils.RegisterObject(L, translator, -4, "None", (object)ECursorLevel.None);
            Utils.RegisterObject(L, translator, -4, "UI", (object)ECursorLevel.UI);
            Utils.RegisterObject(L, translator, -4, "SceneObject", (object)ECursorLevel.SceneObject);
            Utils.RegisterObject(L, translator, -4, "Scene", (object)ECursorLevel.Scene);
            Utils.RegisterObject(L, translator, -4, "Empty", (object)ECursorLevel.Empty);
            Utils.RegisterFunc(L, -4, "__CastFrom", (XLua.LuaDLL.lua_CSFunction)__CastFrom);
            // Runs after all entries, since they address the class table by that fixed offset.
            Utils.EndClassRegister(typeof(ECursorLevel), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 matters; its Lua type picks the branch.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // No range check is made, so any integer becomes an ECursorLevel, named member or
                // not.
                translator.PushECursorLevel(L, (ECursorLevel)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // The names are tested from top to bottom, and each test compares the whole
                // string.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushECursorLevel(L, ECursorLevel.None);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UI"))
                {
                    translator.PushECursorLevel(L, ECursorLevel.UI);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SceneObject"))
                {
                    translator.PushECursorLevel(L, ECursorLevel.SceneObject);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Scene"))
                {
                    // Putting "SceneObject" before "Scene" has no effect on the result, because
                    // "Scene" fails the whole-string test against "SceneObject" and matches here.
                    translator.PushECursorLevel(L, ECursorLevel.Scene);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Empty"))
                {
                    // "Empty" is reached only after four failed comparisons.
                    translator.PushECursorLevel(L, ECursorLevel.Empty);
                }
                else
                {
                    // Any other string fails here, including a different letter case such as "ui"
                    // or a numeric string such as "2".
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for ECursorLevel!");
                }
            }
            else
            {
                // nil, booleans, tables, userdata or a missing argument raise this error with the
                // Lua type in the message.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for ECursorLevel! Expect number or string, got + " + lua_type);
            }
            
            // One value, the ECursorLevel pushed by the matching branch, is returned to Lua.
            return 1;
        }
    }
}
