/*
 * Exposes ESkillTargetType to Lua as a class table with six named constants, None, Self, Enemy,
 * Friend, LockOrNone and Count, plus a __CastFrom converter. __Register builds the table for one
 * Lua state through that state's translator. __CastFrom maps an integer or one of the six names to
 * an enum value and pushes it, and it raises a Lua error for anything else. Instances have no
 * members on the Lua side.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Skill;


namespace XLua.CSObjectWrap
{
    public class SkillESkillTargetTypeWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Skill.ESkillTargetType);
			// The zero counts and the nulls passed to EndObjectRegister mean instances get no
			// methods or properties.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // 7 matches the entries registered below: __CastFrom plus six values.
		    Utils.BeginClassRegister(type, L, null, 7, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // None and Count are registered as ordinary constants, so Lua can read them like the
            // others.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "None", Skill.ESkillTargetType.None);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Self", Skill.ESkillTargetType.Self);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Enemy", Skill.ESkillTargetType.Enemy);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Friend", Skill.ESkillTargetType.Friend);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LockOrNone", Skill.ESkillTargetType.LockOrNone);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Count", Skill.ESkillTargetType.Count);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is cast without any range check, so it can yield a value outside the
			    // six names.
			    translator.PushSkillESkillTargetType(L, (Skill.ESkillTargetType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // Names are compared in order, and the first match is pushed. "None" is a valid
			    // name that converts to ESkillTargetType.None; it does not count as a failed
			    // match.
			    if(LuaAPI.xlua_is_eq_str(L, 1, "None"))
                {
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.None);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Self"))
                {
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.Self);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Enemy"))
                {
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.Enemy);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Friend"))
                {
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.Friend);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "LockOrNone"))
                {
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.LockOrNone);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Count"))
                {
                    // Count is convertible by name like any other value.
                    translator.PushSkillESkillTargetType(L, Skill.ESkillTargetType.Count);
                }
                else
                {
			        // A Lua error is raised when the string is not one of the six names.
			        return LuaAPI.luaL_error(L, "invalid string for Skill.ESkillTargetType!");
                }
			}
			else
			{
			    // Raised for every argument type other than number and string, with that type
			    // shown in the message.
			    return LuaAPI.luaL_error(L, "invalid lua type for Skill.ESkillTargetType! Expect number or string, got + " + lua_type);
            }
			
            // One value has been pushed on every path that returns here.
            return 1;
        }
    }
}
