/*
 * Exposes GameEntry.Base.AsynParserTextMrg.EParserType to Lua under a class table holding
 * MountPoint, Skill, Hurt and a __CastFrom function. __Register must run for a Lua state before
 * Lua code can reach those entries. __CastFrom then accepts one argument: either an integer, taken
 * as the raw enum value, or one of the three names. It pushes the resulting EParserType through
 * the ObjectTranslator of that state and raises a Lua error for anything else.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class GameEntryBaseAsynParserTextMrgEParserTypeWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public GameEntryBaseAsynParserTextMrgEParserTypeWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object side gets no methods, getters or setters, since the enum values have none
			// to expose.
			Utils.BeginObjectRegister(typeof(GameEntry.Base.AsynParserTextMrg.EParserType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(GameEntry.Base.AsynParserTextMrg.EParserType), L, translator, null, null, null, null, null);

			// The 4 must match the entries registered below: three values and __CastFrom.
			Utils.BeginClassRegister(typeof(GameEntry.Base.AsynParserTextMrg.EParserType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "MountPoint", GameEntry.Base.AsynParserTextMrg.EParserType.MountPoint);
			Utils.RegisterObject(L, translator, -4, "Skill", GameEntry.Base.AsynParserTextMrg.EParserType.Skill);
			Utils.RegisterObject(L, translator, -4, "Hurt", GameEntry.Base.AsynParserTextMrg.EParserType.Hurt);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(GameEntry.Base.AsynParserTextMrg.EParserType), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// The integer is cast without validation, so 3 yields (EParserType)3 whether or
				// not a member has that value.
				translator.PushGameEntryBaseAsynParserTextMrgEParserType(L, (GameEntry.Base.AsynParserTextMrg.EParserType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				// A string such as "Skill" selects Skill; unmatched names fall through to the
				// error.
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "MountPoint"))
				{
					translator.PushGameEntryBaseAsynParserTextMrgEParserType(L, GameEntry.Base.AsynParserTextMrg.EParserType.MountPoint);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Skill"))
				{
					translator.PushGameEntryBaseAsynParserTextMrgEParserType(L, GameEntry.Base.AsynParserTextMrg.EParserType.Skill);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Hurt"))
				{
					translator.PushGameEntryBaseAsynParserTextMrgEParserType(L, GameEntry.Base.AsynParserTextMrg.EParserType.Hurt);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for GameEntry.Base.AsynParserTextMrg.EParserType!");
				}
            }
            else
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for GameEntry.Base.AsynParserTextMrg.EParserType! Expect number or string, got + " + lua_type);
            }
			
			return 1;
		}
	}
}
