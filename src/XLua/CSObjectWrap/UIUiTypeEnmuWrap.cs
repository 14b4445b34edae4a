/*
 * Makes the UI.UiTypeEnmu enum usable from Lua through xLua. __Register runs once per Lua state:
 * it opens and closes an instance-side registration with nothing in it, then fills the class table
 * with every named member and a __CastFrom function before closing it. Lua scripts read members
 * such as button or maxnum directly from that table. They can also pass a number or a member name
 * to __CastFrom, which pushes the matching enum value through the ObjectTranslator bound to the
 * same state.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static registration code; nothing here keeps state between calls, because the
    /// translator is looked up from the Lua state on every entry.
    /// </summary>
    public class UIUiTypeEnmuWrap 
    {
		/// <summary>
		/// Both this method and __CastFrom fetch the translator from ObjectTranslatorPool by L, so
		/// each acts on whichever state it is given.
		/// </summary>
		public static void __Register(IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The instance-side counts are zero and the matching end call passes null for every
			// table, so no members are added for enum instances; the begin and end calls still
			// bracket that empty registration.
			Utils.BeginObjectRegister(typeof(global::UI.UiTypeEnmu), L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(typeof(global::UI.UiTypeEnmu), L, translator, null, null, null, null, null);

            // The count 40 matches the entries added before EndClassRegister: 39 named values plus
            // __CastFrom.
            Utils.BeginClassRegister(typeof(global::UI.UiTypeEnmu), L, null, 40, 0, 0);
			
			
            
			// Values go into the class table under their exact C# names, so the lower-case
			// spelling is part of the name Lua must use.
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "none", global::UI.UiTypeEnmu.none);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "text", global::UI.UiTypeEnmu.text);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "rawimage", global::UI.UiTypeEnmu.rawimage);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "image", global::UI.UiTypeEnmu.image);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "button", global::UI.UiTypeEnmu.button);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "toggle", global::UI.UiTypeEnmu.toggle);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "togglegroup", global::UI.UiTypeEnmu.togglegroup);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "scrollbar", global::UI.UiTypeEnmu.scrollbar);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "slider", global::UI.UiTypeEnmu.slider);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "inputfield", global::UI.UiTypeEnmu.inputfield);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "richtext", global::UI.UiTypeEnmu.richtext);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "fani", global::UI.UiTypeEnmu.fani);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "camera", global::UI.UiTypeEnmu.camera);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "canvas", global::UI.UiTypeEnmu.canvas);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "panel", global::UI.UiTypeEnmu.panel);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "mlayer", global::UI.UiTypeEnmu.mlayer);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "con", global::UI.UiTypeEnmu.con);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "graphiccon", global::UI.UiTypeEnmu.graphiccon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "fscon", global::UI.UiTypeEnmu.fscon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "fs9gcon", global::UI.UiTypeEnmu.fs9gcon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "maskcon", global::UI.UiTypeEnmu.maskcon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "rect", global::UI.UiTypeEnmu.rect);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "menu", global::UI.UiTypeEnmu.menu);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "scrollview", global::UI.UiTypeEnmu.scrollview);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "list", global::UI.UiTypeEnmu.list);
			// listItem is the one camel-case name here; Lua must use that exact spelling, since
			// __CastFrom compares names exactly.
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "listItem", global::UI.UiTypeEnmu.listItem);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "drawer", global::UI.UiTypeEnmu.drawer);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "spritesdrawer", global::UI.UiTypeEnmu.spritesdrawer);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "numberdrawer", global::UI.UiTypeEnmu.numberdrawer);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "renderdrawer", global::UI.UiTypeEnmu.renderdrawer);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "drawergroup", global::UI.UiTypeEnmu.drawergroup);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "mmodelcon", global::UI.UiTypeEnmu.mmodelcon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "particlecon", global::UI.UiTypeEnmu.particlecon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "canvascon", global::UI.UiTypeEnmu.canvascon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "mrendercon", global::UI.UiTypeEnmu.mrendercon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "paneltab", global::UI.UiTypeEnmu.paneltab);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "floatcon", global::UI.UiTypeEnmu.floatcon);
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "videoplayer", global::UI.UiTypeEnmu.videoplayer);
			// maxnum is registered like any other member, so Lua can read it and __CastFrom
			// accepts its name.
			Utils.RegisterObject(L, translator, Utils.CLS_GLOBAL_IDX, "maxnum", global::UI.UiTypeEnmu.maxnum);
			
			
			// __CastFrom sits on the same class table as the values, so scripts reach it next to
			// the members.
			Utils.RegisterFunc(L, Utils.CLS_GLOBAL_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(typeof(global::UI.UiTypeEnmu), L, translator);
        }

        /// <summary>
        /// The attribute lets this static method serve as a native Lua callback under ahead-of-time
        /// compilation such as IL2CPP, where it is passed to native code as a function pointer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Only stack slot 1 is examined; extra arguments are left unread, and a missing
			// argument falls through to the type error below.
			LuaTypes lua_type = LuaDLL.Lua.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Numbers are read with xlua_tointeger and cast directly, with no check against
                // the named members, so for example 1000 yields an enum holding 1000.
                translator.PushUIUiTypeEnmu(L, (global::UI.UiTypeEnmu)LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings are matched one comparison at a time in declaration order; "button", for
                // instance, fails against none, text, rawimage and image, then matches on the
                // fifth test.
                if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "none"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.none);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "text"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.text);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "rawimage"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.rawimage);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "image"))
                {
                    // The comparison is whole-string, so "rawimage", tested earlier, never
                    // captures "image", and the order of these tests does not change which member
                    // is chosen.
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.image);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "button"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.button);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "toggle"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.toggle);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "togglegroup"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.togglegroup);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "scrollbar"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.scrollbar);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "slider"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.slider);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "inputfield"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.inputfield);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "richtext"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.richtext);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "fani"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.fani);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "camera"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.camera);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "canvas"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.canvas);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "panel"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.panel);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "mlayer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.mlayer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "con"))
                {
                    // Likewise "con" matches only that exact string, not graphiccon, fscon or the
                    // other names ending in con.
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.con);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "graphiccon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.graphiccon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "fscon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.fscon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "fs9gcon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.fs9gcon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "maskcon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.maskcon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "rect"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.rect);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "menu"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.menu);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "scrollview"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.scrollview);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "list"))
                {
                    // list and listItem are distinct: the test here fails for "listItem", which
                    // falls through to the next branch.
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.list);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "listItem"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.listItem);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "drawer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.drawer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "spritesdrawer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.spritesdrawer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "numberdrawer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.numberdrawer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "renderdrawer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.renderdrawer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "drawergroup"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.drawergroup);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "mmodelcon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.mmodelcon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "particlecon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.particlecon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "canvascon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.canvascon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "mrendercon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.mrendercon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "paneltab"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.paneltab);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "floatcon"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.floatcon);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "videoplayer"))
                {
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.videoplayer);
                }
				else if(LuaDLL.Lua.xlua_is_eq_str(L, 1, "maxnum"))
                {
                    // maxnum is the last name tried; any other string reaches the error branch.
                    translator.PushUIUiTypeEnmu(L, global::UI.UiTypeEnmu.maxnum);
                }
				else
                {
                    // An unrecognised name reports a Lua error to the caller instead of a value,
                    // and nothing is pushed.
                    return LuaDLL.Lua.luaL_error(L, "invalid string for UI.UiTypeEnmu!");
                }
            }
            else
            {
                // Any type other than number or string, including nil, a table or a missing
                // argument, ends here with the received type in the message.
                return LuaDLL.Lua.luaL_error(L, "invalid lua type for UI.UiTypeEnmu! Expect number or string, got + " + lua_type);
            }
            
            // One value was pushed by the matching branch, so the function returns one result to
            // Lua.
            return 1;
        }
	}
}
