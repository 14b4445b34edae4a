/*
 * Exposes the EEaseType enum to Lua scripts through xLua. __Register builds a Lua class table that
 * holds each enum member under its own name, plus a __CastFrom function, and leaves the
 * per-instance side empty. __CastFrom turns a Lua number or member-name string into an EEaseType
 * and pushes it back through the state's ObjectTranslator, raising a Lua error for any other
 * input. __Register has to run on a Lua state before scripts there can read these constants or
 * call __CastFrom.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static registration and conversion code; it is never instantiated and keeps no
    /// state between calls.
    /// </summary>
    public class EEaseTypeWrap
    {
        /// <summary>
        /// Registration happens in two phases on the same Lua state: an object phase for instances,
        /// then a class phase for static members. Each Begin call needs its matching End call.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up per Lua state, so each state passed in gets its own
			// registration.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The zero counts declare no instance methods, getters or setters, so EEaseType values
			// in Lua carry no members of their own.
			Utils.BeginObjectRegister(typeof(EEaseType), L, translator, 0, 0, 0, 0, -1);
			
            // All the nulls match the zero counts above: there are no instance function arrays to
            // install.
            Utils.EndObjectRegister(typeof(EEaseType), L, translator, null, null, 
				null, null, null);
				
			// The 33 here equals the 32 enum constants below plus __CastFrom. Adding a member to
			// the table means changing this count as well.
			Utils.BeginClassRegister(typeof(EEaseType), L, null, 33, 0, 0);
			
            // Every registration writes into stack index -4, so nothing may be pushed or popped
            // between BeginClassRegister and EndClassRegister. The Lua key is the literal string,
            // not taken from the enum, so a renamed member keeps its old Lua name until this
            // string changes too.
            Utils.RegisterObject(L, translator, -4, "easeInQuad", EEaseType.easeInQuad);
            Utils.RegisterObject(L, translator, -4, "easeOutQuad", EEaseType.easeOutQuad);
            Utils.RegisterObject(L, translator, -4, "easeInOutQuad", EEaseType.easeInOutQuad);
            Utils.RegisterObject(L, translator, -4, "easeInCubic", EEaseType.easeInCubic);
            Utils.RegisterObject(L, translator, -4, "easeOutCubic", EEaseType.easeOutCubic);
            Utils.RegisterObject(L, translator, -4, "easeInOutCubic", EEaseType.easeInOutCubic);
            Utils.RegisterObject(L, translator, -4, "easeInQuart", EEaseType.easeInQuart);
            Utils.RegisterObject(L, translator, -4, "easeOutQuart", EEaseType.easeOutQuart);
            Utils.RegisterObject(L, translator, -4, "easeInOutQuart", EEaseType.easeInOutQuart);
            Utils.RegisterObject(L, translator, -4, "easeInQuint", EEaseType.easeInQuint);
            Utils.RegisterObject(L, translator, -4, "easeOutQuint", EEaseType.easeOutQuint);
            Utils.RegisterObject(L, translator, -4, "easeInOutQuint", EEaseType.easeInOutQuint);
            Utils.RegisterObject(L, translator, -4, "easeInSine", EEaseType.easeInSine);
            Utils.RegisterObject(L, translator, -4, "easeOutSine", EEaseType.easeOutSine);
            Utils.RegisterObject(L, translator, -4, "easeInOutSine", EEaseType.easeInOutSine);
            Utils.RegisterObject(L, translator, -4, "easeInExpo", EEaseType.easeInExpo);
            Utils.RegisterObject(L, translator, -4, "easeOutExpo", EEaseType.easeOutExpo);
            Utils.RegisterObject(L, translator, -4, "easeInOutExpo", EEaseType.easeInOutExpo);
            Utils.RegisterObject(L, translator, -4, "easeInCirc", EEaseType.easeInCirc);
            Utils.RegisterObject(L, translator, -4, "easeOutCirc", EEaseType.easeOutCirc);
            Utils.RegisterObject(L, translator, -4, "easeInOutCirc", EEaseType.easeInOutCirc);
            Utils.RegisterObject(L, translator, -4, "linear", EEaseType.linear);
            Utils.RegisterObject(L, translator, -4, "spring", EEaseType.spring);
            Utils.RegisterObject(L, translator, -4, "easeInBounce", EEaseType.easeInBounce);
            Utils.RegisterObject(L, translator, -4, "easeOutBounce", EEaseType.easeOutBounce);
            Utils.RegisterObject(L, translator, -4, "easeInOutBounce", EEaseType.easeInOutBounce);
            Utils.RegisterObject(L, translator, -4, "easeInBack", EEaseType.easeInBack);
            Utils.RegisterObject(L, translator, -4, "easeOutBack", EEaseType.easeOutBack);
            Utils.RegisterObject(L, translator, -4, "easeInOutBack", EEaseType.easeInOutBack);
            Utils.RegisterObject(L, translator, -4, "easeInElastic", EEaseType.easeInElastic);
            Utils.RegisterObject(L, translator, -4, "easeOutElastic", EEaseType.easeOutElastic);
            Utils.RegisterObject(L, translator, -4, "easeInOutElastic", EEaseType.easeInOutElastic);
			
			
			// Gives Lua a way to build an EEaseType from a number or a name, for example calling
			// __CastFrom("linear") on this class table.
			Utils.RegisterFunc(L, -4, "__CastFrom", _m_CastFrom);
            
			// Closes the class phase opened by BeginClassRegister and completes the table that the
			// -4 writes above filled in.
			Utils.EndClassRegister(typeof(EEaseType), L, translator);
        }

		
		/// <summary>
		/// The attribute lets native code call this static method as a Lua C function when the
		/// build is compiled ahead of time.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		static int _m_CastFrom(RealStatePtr L)
		{
            // Fetches the translator tied to this state so that the pushed enum is boxed the same
            // way as the enum values registered above.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
			// Only argument 1 is inspected. Any extra arguments are ignored.
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				// A number is truncated to an integer and cast straight to the enum, so it matches
				// by underlying value and no name lookup takes place.
				translator.PushEEaseType(L, (EEaseType)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				// The string is compared against each name in turn, and the first match wins.
				// These names must stay in step with the keys registered in __Register.
				if (LuaAPI.xlua_is_eq_str(L, 1, "easeInQuad"))
				{
					translator.PushEEaseType(L, EEaseType.easeInQuad);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutQuad"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutQuad);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutQuad"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutQuad);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInCubic"))
				{
					translator.PushEEaseType(L, EEaseType.easeInCubic);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutCubic"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutCubic);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutCubic"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutCubic);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInQuart"))
				{
					translator.PushEEaseType(L, EEaseType.easeInQuart);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutQuart"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutQuart);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutQuart"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutQuart);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInQuint"))
				{
					translator.PushEEaseType(L, EEaseType.easeInQuint);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutQuint"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutQuint);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutQuint"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutQuint);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInSine"))
				{
					translator.PushEEaseType(L, EEaseType.easeInSine);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutSine"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutSine);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutSine"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutSine);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInExpo"))
				{
					translator.PushEEaseType(L, EEaseType.easeInExpo);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutExpo"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutExpo);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutExpo"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutExpo);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInCirc"))
				{
					translator.PushEEaseType(L, EEaseType.easeInCirc);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutCirc"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutCirc);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutCirc"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutCirc);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "linear"))
				{
					translator.PushEEaseType(L, EEaseType.linear);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "spring"))
				{
					translator.PushEEaseType(L, EEaseType.spring);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInBounce"))
				{
					translator.PushEEaseType(L, EEaseType.easeInBounce);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutBounce"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutBounce);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutBounce"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutBounce);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInBack"))
				{
					translator.PushEEaseType(L, EEaseType.easeInBack);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutBack"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutBack);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutBack"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutBack);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInElastic"))
				{
					translator.PushEEaseType(L, EEaseType.easeInElastic);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeOutElastic"))
				{
					translator.PushEEaseType(L, EEaseType.easeOutElastic);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "easeInOutElastic"))
				{
					translator.PushEEaseType(L, EEaseType.easeInOutElastic);
				}
				else
				{
					// An unmatched name raises a Lua error here, so nothing is pushed.
					return LuaAPI.luaL_error(L, "invalid string for EEaseType!");
				}
				
            }
			else
			{
				// Any type other than number or string, nil included, ends in a Lua error that
				// reports the type it received.
				return LuaAPI.luaL_error(L, "invalid lua type for EEaseType! Expect number or string, got + " + lua_type);
			}
			
			// Exactly one value, the pushed EEaseType, is returned to Lua.
			return 1;
		}
		
    }
}
