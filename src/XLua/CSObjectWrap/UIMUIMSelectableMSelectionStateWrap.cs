/*
 * Makes the UI.MUI.MSelectable.MSelectionState enum usable from Lua. __Register puts six values
 * and a __CastFrom function into the class table: Normal, Highlighted, Pressed, Disabled, Selected
 * and None. __CastFrom reads its first argument and pushes the matching MSelectionState. A number
 * is cast directly, a name is matched by whole-string tests, and anything else raises a Lua error.
 * The object side is registered empty, so these values expose no instance members to Lua.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class UIMUIMSelectableMSelectionStateWrap
    {
        public UIMUIMSelectableMSelectionStateWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // All object-side counts are zero and EndObjectRegister gets only nulls, so Lua sees
            // no methods, getters, setters or metamethods on an MSelectionState value.
            Utils.BeginObjectRegister(typeof(UI.MUI.MSelectable.MSelectionState), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(UI.MUI.MSelectable.MSelectionState), L, translator, null, null, null, null, null);
            // The 7 equals the six RegisterObject entries plus __CastFrom; the two trailing zeros
            // mean no static getters or setters.
            Utils.BeginClassRegister(typeof(UI.MUI.MSelectable.MSelectionState), L, null, 7, 0, 0);
            // -4 addresses the class table that BeginClassRegister left beneath three further
            // tables. Each value is boxed so the translator pushes it as an MSelectionState rather
            // than a plain number.
            Utils.RegisterObject(L, translator, -4, "Normal", (object)UI.MUI.MSelectable.MSelectionState.Normal);
            Utils.RegisterObject(L, translator, -4, "Highlighted", (object)UI.MUI.MSelectable.MSelectionState.Highlighted);
            Utils.RegisterObject(L, translator, -4, "Pressed", (object)UI.MUI.MSelectable.MSelectionState.Pressed);
            Utils.RegisterObject(L, translator, -4, "Disabled", (object)UI.MUI.MSelectable.MSelectionState.Disabled);
            Utils.RegisterObject(L, translator, -4, "Selected", (object)UI.MUI.MSelectable.MSelectionState.Selected);
            // None is registered last. The numeric value behind each name comes from the enum
            // declaration, not from this order.
            Utils.RegisterObject(L, translator, -4, "None", (object)UI.MUI.MSelectable.MSelectionState.None);
            Utils.RegisterFunc(L, -4, "__CastFrom", (XLua.LuaDLL.lua_CSFunction)__CastFrom);
            // Has to follow every entry call above, because those calls find the class table by
            // its stack offset -4.
            Utils.EndClassRegister(typeof(UI.MUI.MSelectable.MSelectionState), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The branch is chosen only from the Lua type of argument 1; later arguments are
            // ignored.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Any integer is cast with no check against the six members, so a number that
                // names none of them still yields an MSelectionState with that raw value.
                translator.PushUIMUIMSelectableMSelectionState(L, (UI.MUI.MSelectable.MSelectionState)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tried in this order with whole-string comparisons; for example,
                // "Pressed" fails two tests and matches the third.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Normal"))
                {
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.Normal);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Highlighted"))
                {
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.Highlighted);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Pressed"))
                {
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.Pressed);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Disabled"))
                {
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.Disabled);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Selected"))
                {
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.Selected);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "None"))
                {
                    // "None" needs six comparisons, the most in this chain, before it matches.
                    translator.PushUIMUIMSelectableMSelectionState(L, UI.MUI.MSelectable.MSelectionState.None);
                }
                else
                {
                    // Any other string fails here, including a different letter case such as
                    // "normal" or a numeric string such as "0". luaL_error raises, so the return
                    // value is never used as a result count.
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for UI.MUI.MSelectable.MSelectionState!");
                }
            }
            else
            {
                // nil, booleans, tables, userdata and a missing argument raise this error, with
                // the Lua type appended.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for UI.MUI.MSelectable.MSelectionState! Expect number or string, got + " + lua_type);
            }
            
            // The matching branch pushed exactly one MSelectionState, so one result is reported.
            return 1;
        }
    }
}
