/*
 * Gives Lua access to PathLoopType through a class table with PingPong, Loop and Once and a
 * __CastFrom function. __Register creates that table for a Lua state, using the translator that
 * belongs to that state. __CastFrom accepts either the numeric value or one of the three names. It
 * pushes the matching enum value, or it reports a Lua error.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Logic.Others.Path;


namespace XLua.CSObjectWrap
{
    public class LogicOthersPathPathLoopTypeWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Logic.Others.Path.PathLoopType);
			// Instances expose no members, since every per-object count is zero.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // 4 equals the registered entries: the converter and three values.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PingPong", Logic.Others.Path.PathLoopType.PingPong);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Loop", Logic.Others.Path.PathLoopType.Loop);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Once", Logic.Others.Path.PathLoopType.Once);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // An out-of-range integer still becomes an enum value, because the cast is
			    // unchecked against the names.
			    translator.PushLogicOthersPathPathLoopType(L, (Logic.Others.Path.PathLoopType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // Only argument 1 matters, and any extra arguments are ignored.
			    if(LuaAPI.xlua_is_eq_str(L, 1, "PingPong"))
                {
                    translator.PushLogicOthersPathPathLoopType(L, Logic.Others.Path.PathLoopType.PingPong);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Loop"))
                {
                    translator.PushLogicOthersPathPathLoopType(L, Logic.Others.Path.PathLoopType.Loop);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Once"))
                {
                    translator.PushLogicOthersPathPathLoopType(L, Logic.Others.Path.PathLoopType.Once);
                }
                else
                {
			        // This error is reached when the string is not one of PingPong, Loop or Once.
			        return LuaAPI.luaL_error(L, "invalid string for Logic.Others.Path.PathLoopType!");
                }
			}
			else
			{
			    // Argument types other than number and string end here with an error.
			    return LuaAPI.luaL_error(L, "invalid lua type for Logic.Others.Path.PathLoopType! Expect number or string, got + " + lua_type);
            }
			
            // The single pushed enum value is returned as the one result.
            return 1;
        }
    }
}
