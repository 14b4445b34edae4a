/*
 * Exposes the UiEvtEnum event kinds to Lua. __Register places the twenty named values in a Lua
 * class table, where scripts can read them as fields, and adds a __CastFrom converter. __CastFrom
 * turns argument 1 into a UiEvtEnum: a number is cast directly, and a string is matched against
 * the same twenty names in the order they are registered. The registration and conversion lists
 * are kept in step by hand, so a member added to one must also be added to the other. Instances
 * receive no members, so the object-side registration passes zero counts and null handlers.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    public class UIUiEventUiEvtEnumWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Zero counts with the null handlers below mean UiEvtEnum values carry no methods,
			// getters or setters on the Lua side.
			Utils.BeginObjectRegister(typeof(UI.UiEvent.UiEvtEnum), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(UI.UiEvent.UiEvtEnum), L, translator, null, null, 
			    null, null, null);

            // The count of 21 is the twenty value fields registered below plus __CastFrom.
            Utils.BeginClassRegister(typeof(UI.UiEvent.UiEvtEnum), L, null, 21, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", UI.UiEvent.UiEvtEnum.None);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Click", UI.UiEvent.UiEvtEnum.Click);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MouseIn", UI.UiEvent.UiEvtEnum.MouseIn);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MouseOut", UI.UiEvent.UiEvtEnum.MouseOut);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PointerDown", UI.UiEvent.UiEvtEnum.PointerDown);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PointerUp", UI.UiEvent.UiEvtEnum.PointerUp);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ItemNumChange", UI.UiEvent.UiEvtEnum.ItemNumChange);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ItemIndexChange", UI.UiEvent.UiEvtEnum.ItemIndexChange);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ItemClick", UI.UiEvent.UiEvtEnum.ItemClick);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ValueChange", UI.UiEvent.UiEvtEnum.ValueChange);
            // These two names are lowercase because they mirror the enum members as declared. Lua
            // code must use UiEvtEnum.link and UiEvtEnum.complete with that exact spelling.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "link", UI.UiEvent.UiEvtEnum.link);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "complete", UI.UiEvent.UiEvtEnum.complete);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BeginDrag", UI.UiEvent.UiEvtEnum.BeginDrag);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Drag", UI.UiEvent.UiEvtEnum.Drag);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "EndDrag", UI.UiEvent.UiEvtEnum.EndDrag);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ReceiveDragFrom", UI.UiEvent.UiEvtEnum.ReceiveDragFrom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "StateChange", UI.UiEvent.UiEvtEnum.StateChange);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LongPress", UI.UiEvent.UiEvtEnum.LongPress);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "GetFocused", UI.UiEvent.UiEvtEnum.GetFocused);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LossFocused", UI.UiEvent.UiEvtEnum.LossFocused);
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			Utils.EndClassRegister(typeof(UI.UiEvent.UiEvtEnum), L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            // The translator belongs to this Lua state and is fetched again on every call. Only
            // the push methods use it.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only the first argument is examined. Extra arguments are ignored, and a missing one
            // reads as nil and reaches the type error.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// Any integer is accepted and cast without a range check, so a number naming no
				// member still produces a UiEvtEnum value.
				translator.PushUIUiEventUiEvtEnum(L, (UI.UiEvent.UiEvtEnum)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The string is tested against each name in turn until one matches. For example,
                // "EndDrag" fails fourteen comparisons, including "BeginDrag" and "Drag", and
                // matches on the fifteenth.
                if (LuaAPI.xlua_is_eq_str(L, 1, "None")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.None);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Click")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.Click);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MouseIn")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.MouseIn);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MouseOut")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.MouseOut);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "PointerDown")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.PointerDown);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "PointerUp")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.PointerUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ItemNumChange")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.ItemNumChange);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ItemIndexChange")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.ItemIndexChange);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ItemClick")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.ItemClick);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ValueChange")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.ValueChange);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "link")) {
                    // The match uses the lowercase spelling, so a string such as "Link" with a
                    // capital first letter fails here and every later test, then reaches the error
                    // below.
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.link);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "complete")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.complete);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "BeginDrag")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.BeginDrag);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "Drag")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.Drag);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "EndDrag")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.EndDrag);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ReceiveDragFrom")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.ReceiveDragFrom);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "StateChange")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.StateChange);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LongPress")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.LongPress);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "GetFocused")) {
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.GetFocused);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "LossFocused")) {
                    // The last name is LossFocused, which matches on the twentieth comparison. A
                    // string that fails this test has matched none of the registered names.
                    translator.PushUIUiEventUiEvtEnum(L, UI.UiEvent.UiEvtEnum.LossFocused);
                }
                else {
                    // An unknown name raises a Lua error instead of defaulting to None.
                    return LuaAPI.luaL_error(L, "invalid string for UI.UiEvent.UiEvtEnum!");
                }
            }
			else
			{
				// Numbers and strings are the only accepted types. Anything else, such as a
				// boolean or a UiEvtEnum value already pushed, reports its Lua type in the error
				// message.
				return LuaAPI.luaL_error(L, "invalid lua type for UI.UiEvent.UiEvtEnum! Expect number or string, got + " + lua_type);
			}
            
            // One result is returned, the enum value pushed by whichever branch matched.
            return 1;
        }
	}
}
