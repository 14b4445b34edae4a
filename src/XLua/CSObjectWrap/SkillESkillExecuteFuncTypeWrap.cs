/*
 * Publishes the ESkillExecuteFuncType enum to Lua as a class table with 25 named constants and a
 * __CastFrom converter. __Register fills the table once for a Lua state, pushing each value
 * through the translator found for that state. __CastFrom converts the first Lua argument, either
 * an integer or one of the 25 names, into an ESkillExecuteFuncType and pushes it as the single
 * result. Any other input raises a Lua error. No per-instance members are registered, so Lua uses
 * this type only through these constants and the converter.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using UnityEngine;
using XLua;
using Skill;


namespace XLua.CSObjectWrap
{
    public class SkillESkillExecuteFuncTypeWrap
    {
		/// <summary>
		/// Both the table and each constant are tied to the translator of the given state, so every
		/// Lua state needs its own call.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Skill.ESkillExecuteFuncType);
			// All per-object counts are zero and EndObjectRegister receives only nulls, so enum
			// instances expose no methods, getters or setters to Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // 26 is the number of class entries registered next: __CastFrom and 25 constants. Keep
		    // it equal to that count whenever a value is added or removed.
		    Utils.BeginClassRegister(type, L, null, 26, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            // The order of registration does not set any numbers. Each constant carries the
            // numeric value that the enum declaration gives it, so reordering these lines changes
            // nothing that Lua sees.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DisableCancel", Skill.ESkillExecuteFuncType.DisableCancel);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "EnableCancel", Skill.ESkillExecuteFuncType.EnableCancel);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "FaceToTarget", Skill.ESkillExecuteFuncType.FaceToTarget);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlaySound", Skill.ESkillExecuteFuncType.PlaySound);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlayAnimation", Skill.ESkillExecuteFuncType.PlayAnimation);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "AnimationSpeedChange", Skill.ESkillExecuteFuncType.AnimationSpeedChange);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlayEffect", Skill.ESkillExecuteFuncType.PlayEffect);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlayS2CEffect", Skill.ESkillExecuteFuncType.PlayS2CEffect);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlayFilter", Skill.ESkillExecuteFuncType.PlayFilter);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CameraShake", Skill.ESkillExecuteFuncType.CameraShake);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PlayAmmo", Skill.ESkillExecuteFuncType.PlayAmmo);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Rush", Skill.ESkillExecuteFuncType.Rush);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CanApproach", Skill.ESkillExecuteFuncType.CanApproach);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DontApproach", Skill.ESkillExecuteFuncType.DontApproach);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CanMove", Skill.ESkillExecuteFuncType.CanMove);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DontMove", Skill.ESkillExecuteFuncType.DontMove);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HappenDamage", Skill.ESkillExecuteFuncType.HappenDamage);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DamageBeatBack", Skill.ESkillExecuteFuncType.DamageBeatBack);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DamageFly", Skill.ESkillExecuteFuncType.DamageFly);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DamageConverge", Skill.ESkillExecuteFuncType.DamageConverge);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Complete", Skill.ESkillExecuteFuncType.Complete);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PreAnimation", Skill.ESkillExecuteFuncType.PreAnimation);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "EnableJoin", Skill.ESkillExecuteFuncType.EnableJoin);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DisableJoin", Skill.ESkillExecuteFuncType.DisableJoin);
            // Count is registered like every other member, so Lua can read it and can also cast
            // the name "Count".
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Count", Skill.ESkillExecuteFuncType.Count);
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// This attribute lets native Lua call the static method as a C function under AOT
		/// compilation.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Only stack index 1 is examined; any further arguments are ignored.
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Integers are cast directly, so a number that matches none of the 25 names still
			    // produces an enum value rather than an error.
			    translator.PushSkillESkillExecuteFuncType(L, (Skill.ESkillExecuteFuncType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    // The names are tested one after another, and the first equal name wins. Because
			    // the names are distinct, the order affects only how many comparisons run, not the
			    // result.
			    if(LuaAPI.xlua_is_eq_str(L, 1, "DisableCancel"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DisableCancel);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "EnableCancel"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.EnableCancel);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "FaceToTarget"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.FaceToTarget);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlaySound"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlaySound);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlayAnimation"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlayAnimation);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "AnimationSpeedChange"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.AnimationSpeedChange);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlayEffect"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlayEffect);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlayS2CEffect"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlayS2CEffect);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlayFilter"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlayFilter);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CameraShake"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.CameraShake);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PlayAmmo"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PlayAmmo);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Rush"))
                {
                    // For example, "Rush" matches on the twelfth comparison, after the eleven
                    // names above it fail.
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.Rush);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CanApproach"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.CanApproach);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DontApproach"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DontApproach);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "CanMove"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.CanMove);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DontMove"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DontMove);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "HappenDamage"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.HappenDamage);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DamageBeatBack"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DamageBeatBack);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DamageFly"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DamageFly);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DamageConverge"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DamageConverge);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Complete"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.Complete);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "PreAnimation"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.PreAnimation);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "EnableJoin"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.EnableJoin);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "DisableJoin"))
                {
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.DisableJoin);
                }
                else if(LuaAPI.xlua_is_eq_str(L, 1, "Count"))
                {
                    // "Count" is tested last, so it is reached only after 24 failed comparisons.
                    translator.PushSkillESkillExecuteFuncType(L, Skill.ESkillExecuteFuncType.Count);
                }
                else
                {
			        // A string that equals none of the 25 names ends here, and nothing is pushed.
			        return LuaAPI.luaL_error(L, "invalid string for Skill.ESkillExecuteFuncType!");
                }
			}
			else
			{
			    // Nil, boolean, table, userdata and other non-number, non-string types are
			    // rejected, and the message includes the type that was received.
			    return LuaAPI.luaL_error(L, "invalid lua type for Skill.ESkillExecuteFuncType! Expect number or string, got + " + lua_type);
            }
			
            // Each successful path pushed exactly one ESkillExecuteFuncType, which is returned as
            // the single Lua result.
            return 1;
        }
    }
}
