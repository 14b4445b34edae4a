/*
 * Exposes the EPatrolLineType enum to Lua as a class table that holds its three named values and a
 * __CastFrom converter. __Register builds that table for one Lua state, working through the
 * translator looked up for that state. Later, __CastFrom turns a Lua number or name string into an
 * enum value pushed back to Lua. The type gets no instance members, so Lua only reads the
 * constants and calls the converter.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Logic.Other.Patrol;


namespace XLua.CSObjectWrap
{
    public class LogicOtherPatrolEPatrolLineTypeWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Logic.Other.Patrol.EPatrolLineType);
			// The zero counts here and the null arguments to EndObjectRegister leave the
			// per-instance side with no methods, getters or setters.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The 4 equals the entries registered below, which are __CastFrom plus three values.
		    // Keep it equal to that count when values are added or removed.
		    Utils.BeginClassRegister(type, L, null, 4, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Line", Logic.Other.Patrol.EPatrolLineType.Line);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Surface", Logic.Other.Patrol.EPatrolLineType.Surface);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Fixed", Logic.Other.Patrol.EPatrolLineType.Fixed);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// The attribute marks this static method as a Lua C function callback, which native Lua
		/// code can call directly under AOT compilation.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // A number is cast straight to the enum, so any integer is accepted, even one that
			    // matches no named value.
			    translator.PushLogicOtherPatrolEPatrolLineType(L, (Logic.Other.Patrol.EPatrolLineType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    if(LuaAPI.xlua_is_eq_str(L, 1, "Line"))
                {
                    translator.PushLogicOtherPatrolEPatrolLineType(L, Logic.Other.Patrol.EPatrolLineType.Line);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Surface"))
                {
                    translator.PushLogicOtherPatrolEPatrolLineType(L, Logic.Other.Patrol.EPatrolLineType.Surface);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Fixed"))
                {
                    translator.PushLogicOtherPatrolEPatrolLineType(L, Logic.Other.Patrol.EPatrolLineType.Fixed);
                }
                else
                {
			        // Reached when the string names none of the three values; nothing is pushed in
			        // that case.
			        return LuaAPI.luaL_error(L, "invalid string for Logic.Other.Patrol.EPatrolLineType!");
                }
			}
			else
			{
			    return LuaAPI.luaL_error(L, "invalid lua type for Logic.Other.Patrol.EPatrolLineType! Expect number or string, got + " + lua_type);
            }
			
            // Every branch that gets here has pushed exactly one enum value, which is the single
            // result returned to Lua.
            return 1;
        }
    }
}
