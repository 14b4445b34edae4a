/*
 * Exposes the nested enum EDragBorderType to Lua. __Register builds a class table holding one
 * field per named value and a __CastFrom function. __CastFrom turns a Lua number or a name string
 * into an enum value on the Lua stack. Enum values get no members of their own, so the object-side
 * registration is empty.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    public class UIUiEventDragEvtCompEDragBorderTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// All counts are zero and all handlers below are null, so EDragBorderType values carry
			// no instance methods, getters or setters in Lua.
			Utils.BeginObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragBorderType), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(UI.UiEvent.DragEvtComp.EDragBorderType), L, translator, null, null, 
			    null, null, null);

            // The count of 3 matches the class-table entries added below: the two values plus
            // __CastFrom.
            Utils.BeginClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragBorderType), L, null, 3, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Inner", UI.UiEvent.DragEvtComp.EDragBorderType.Inner);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Border", UI.UiEvent.DragEvtComp.EDragBorderType.Border);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			Utils.EndClassRegister(typeof(UI.UiEvent.DragEvtComp.EDragBorderType), L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only argument 1 is read, and on success exactly one value is left for Lua.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// A C# enum cast does no range check, so a number that matches no named member
				// still yields an EDragBorderType value.
				translator.PushUIUiEventDragEvtCompEDragBorderType(L, (UI.UiEvent.DragEvtComp.EDragBorderType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                if (LuaAPI.xlua_is_eq_str(L, 1, "Inner")) {
                    translator.PushUIUiEventDragEvtCompEDragBorderType(L, UI.UiEvent.DragEvtComp.EDragBorderType.Inner);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Border")) {
                    translator.PushUIUiEventDragEvtCompEDragBorderType(L, UI.UiEvent.DragEvtComp.EDragBorderType.Border);
                }
                else {
                    // Names are compared as written, so any string other than "Inner" or "Border"
                    // ends in a Lua error.
                    return LuaAPI.luaL_error(L, "invalid string for UI.UiEvent.DragEvtComp.EDragBorderType!");
                }
            }
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for UI.UiEvent.DragEvtComp.EDragBorderType! Expect number or string, got + " + lua_type);
			}
            
            return 1;
        }
	}
}
