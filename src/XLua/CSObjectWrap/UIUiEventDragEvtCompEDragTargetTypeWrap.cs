/*
 * Exposes the nested enum EDragTargetType to Lua. __Register puts its three named values and a
 * __CastFrom function into a Lua class table. __CastFrom accepts a number or a member name as
 * argument 1 and pushes the matching enum value back. Instances have nothing registered, so the
 * object-side Begin/End pair is called with zero counts and null handlers.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    public class UIUiEventDragEvtCompEDragTargetTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// With zero counts and no handlers, an EDragTargetType value in Lua exposes no methods
			// or properties of its own.
			Utils.BeginObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragTargetType), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragTargetType), L, translator, null, null, 
			    null, null, null);

            // The count of 4 equals the three registered values plus the __CastFrom entry.
            Utils.BeginClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragTargetType), L, null, 4, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Self", UI.UiEvent.DragEvtComp.EDragTargetType.Self);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Clone", UI.UiEvent.DragEvtComp.EDragTargetType.Clone);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", UI.UiEvent.DragEvtComp.EDragTargetType.None);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			Utils.EndClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragTargetType), L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            // The translator is looked up for this particular Lua state on each call and is used
            // only to push the result.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// The integer is cast directly, so any number is accepted, including ones that
				// name no member.
				translator.PushUIUiEventDragEvtCompEDragTargetType(L, (UI.UiEvent.DragEvtComp.EDragTargetType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are tried in order. For example, "Clone" fails the first test and matches
                // the second, which pushes EDragTargetType.Clone.
                if (LuaAPI.xlua_is_eq_str(L, 1, "Self")) {
                    translator.PushUIUiEventDragEvtCompEDragTargetType(L, UI.UiEvent.DragEvtComp.EDragTargetType.Self);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Clone")) {
                    translator.PushUIUiEventDragEvtCompEDragTargetType(L, UI.UiEvent.DragEvtComp.EDragTargetType.Clone);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "None")) {
                    translator.PushUIUiEventDragEvtCompEDragTargetType(L, UI.UiEvent.DragEvtComp.EDragTargetType.None);
                }
                else {
                    // A string outside Self, Clone and None is rejected here instead of falling
                    // back to a default.
                    return LuaAPI.luaL_error(L, "invalid string for UI.UiEvent.DragEvtComp.EDragTargetType!");
                }
            }
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for UI.UiEvent.DragEvtComp.EDragTargetType! Expect number or string, got + " + lua_type);
			}
            
            return 1;
        }
	}
}
