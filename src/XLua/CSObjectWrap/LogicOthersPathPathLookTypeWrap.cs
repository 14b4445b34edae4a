/*
 * Registers PathLookType for Lua, with a class table that offers FollowPath, LookAt and Fixed plus
 * a __CastFrom converter. Both steps look up the ObjectTranslator tied to the Lua state they
 * receive. __Register runs once per state to build the table. __CastFrom converts an integer or
 * one of the three names into a pushed PathLookType, and it raises a Lua error for anything else.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Logic.Others.Path;


namespace XLua.CSObjectWrap
{
    public class LogicOthersPathPathLookTypeWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Logic.Others.Path.PathLookType);
			// Nothing is registered for instances: all counts are zero and EndObjectRegister gets
			// nulls.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The count of 4 covers __CastFrom plus the three constants that follow.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FollowPath", Logic.Others.Path.PathLookType.FollowPath);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LookAt", Logic.Others.Path.PathLookType.LookAt);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Fixed", Logic.Others.Path.PathLookType.Fixed);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			// The translator is fetched per call because it is tied to the calling Lua state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Numbers go through a direct enum cast with no check against the named values.
			    translator.PushLogicOthersPathPathLookType(L, (Logic.Others.Path.PathLookType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // The names are compared in order, and the first match is pushed.
			    if(LuaAPI.xlua_is_eq_str(L, 1, "FollowPath"))
                {
                    translator.PushLogicOthersPathPathLookType(L, Logic.Others.Path.PathLookType.FollowPath);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "LookAt"))
                {
                    translator.PushLogicOthersPathPathLookType(L, Logic.Others.Path.PathLookType.LookAt);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Fixed"))
                {
                    translator.PushLogicOthersPathPathLookType(L, Logic.Others.Path.PathLookType.Fixed);
                }
                else
                {
			        // Raised for a string other than FollowPath, LookAt or Fixed.
			        return LuaAPI.luaL_error(L, "invalid string for Logic.Others.Path.PathLookType!");
                }
			}
			else
			{
			    // The error is raised for any argument type besides number and string.
			    return LuaAPI.luaL_error(L, "invalid lua type for Logic.Others.Path.PathLookType! Expect number or string, got + " + lua_type);
            }
			
            // Exactly one value was pushed on the paths that reach this return.
            return 1;
        }
    }
}
