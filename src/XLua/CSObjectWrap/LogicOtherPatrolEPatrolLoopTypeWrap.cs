/*
 * Makes the EPatrolLoopType enum usable from Lua by registering a class table with three named
 * values and a __CastFrom function. Registration and conversion both go through the
 * ObjectTranslator that belongs to the given Lua state. __Register fills the table, and __CastFrom
 * later maps a number or a value name back to a pushed enum value. No instance methods or
 * properties are exposed.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Logic.Other.Patrol;


namespace XLua.CSObjectWrap
{
    public class LogicOtherPatrolEPatrolLoopTypeWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Logic.Other.Patrol.EPatrolLoopType);
			// With zero member counts and nulls passed to EndObjectRegister, instances of this
			// enum carry no callable members in Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // 4 is the number of class-level entries added below: __CastFrom and the three
		    // constants.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PingPong", Logic.Other.Patrol.EPatrolLoopType.PingPong);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Loop", Logic.Other.Patrol.EPatrolLoopType.Loop);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Once", Logic.Other.Patrol.EPatrolLoopType.Once);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // This is a plain enum cast, so an integer with no matching name still yields an
			    // enum value rather than an error.
			    translator.PushLogicOtherPatrolEPatrolLoopType(L, (Logic.Other.Patrol.EPatrolLoopType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // Only the first argument is inspected; for example, "Loop" fails the "PingPong"
			    // test and then pushes EPatrolLoopType.Loop on the second test.
			    if(LuaAPI.xlua_is_eq_str(L, 1, "PingPong"))
                {
                    translator.PushLogicOtherPatrolEPatrolLoopType(L, Logic.Other.Patrol.EPatrolLoopType.PingPong);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Loop"))
                {
                    translator.PushLogicOtherPatrolEPatrolLoopType(L, Logic.Other.Patrol.EPatrolLoopType.Loop);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Once"))
                {
                    translator.PushLogicOtherPatrolEPatrolLoopType(L, Logic.Other.Patrol.EPatrolLoopType.Once);
                }
                else
                {
			        // An unknown name ends here with a Lua error, and no value is pushed.
			        return LuaAPI.luaL_error(L, "invalid string for Logic.Other.Patrol.EPatrolLoopType!");
                }
			}
			else
			{
			    // Nil, boolean, table and other non-number, non-string arguments are rejected, and
			    // the message names the Lua type that was received.
			    return LuaAPI.luaL_error(L, "invalid lua type for Logic.Other.Patrol.EPatrolLoopType! Expect number or string, got + " + lua_type);
            }
			
            // One pushed value is the result on every successful path.
            return 1;
        }
    }
}
