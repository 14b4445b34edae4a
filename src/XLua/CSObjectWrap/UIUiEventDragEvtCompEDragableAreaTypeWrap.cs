/*
 * Exposes the nested enum EDragableAreaType to Lua. __Register publishes the four named values as
 * fields of a Lua class table, together with a __CastFrom converter. __CastFrom maps a Lua number,
 * or one of those four names, to an enum value and returns it as a single result. Other Lua types
 * and unknown names raise a Lua error. No instance members are registered, so the object-side
 * calls pass zero counts and null handlers.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    public class UIUiEventDragEvtCompEDragableAreaTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// No instance methods, getters or setters are bound, so an EDragableAreaType value in
			// Lua only identifies the member.
			Utils.BeginObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), L, translator, null, null, 
			    null, null, null);

            // The count of 5 covers the four value fields plus __CastFrom.
            Utils.BeginClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), L, null, 5, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Screen", UI.UiEvent.DragEvtComp.EDragableAreaType.Screen);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Parent", UI.UiEvent.DragEvtComp.EDragableAreaType.Parent);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Custom", UI.UiEvent.DragEvtComp.EDragableAreaType.Custom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Infinite", UI.UiEvent.DragEvtComp.EDragableAreaType.Infinite);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			Utils.EndClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragableAreaType), L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Argument 1 decides the branch: number, string, or anything else, such as nil or a
            // table, which falls through to the error.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The number is truncated to an integer by xlua_tointeger and then cast without
				// validation.
				translator.PushUIUiEventDragEvtCompEDragableAreaType(L, (UI.UiEvent.DragEvtComp.EDragableAreaType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Each comparison checks the whole string, so "Infinite" reaches the fourth test
                // after three misses before pushing EDragableAreaType.Infinite.
                if (LuaAPI.xlua_is_eq_str(L, 1, "Screen")) {
                    translator.PushUIUiEventDragEvtCompEDragableAreaType(L, UI.UiEvent.DragEvtComp.EDragableAreaType.Screen);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Parent")) {
                    translator.PushUIUiEventDragEvtCompEDragableAreaType(L, UI.UiEvent.DragEvtComp.EDragableAreaType.Parent);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Custom")) {
                    translator.PushUIUiEventDragEvtCompEDragableAreaType(L, UI.UiEvent.DragEvtComp.EDragableAreaType.Custom);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Infinite")) {
                    translator.PushUIUiEventDragEvtCompEDragableAreaType(L, UI.UiEvent.DragEvtComp.EDragableAreaType.Infinite);
                }
                else {
                    // An unknown name such as "Window" ends here as a Lua error, with no value
                    // pushed.
                    return LuaAPI.luaL_error(L, "invalid string for UI.UiEvent.DragEvtComp.EDragableAreaType!");
                }
            }
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for UI.UiEvent.DragEvtComp.EDragableAreaType! Expect number or string, got + " + lua_type);
			}
            
            // Reached only after one of the push calls, so the single result is the converted enum
            // value.
            return 1;
        }
	}
}
