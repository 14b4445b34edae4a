/*
 * Exposes Skill.SkillUtil to Lua through xLua with two callbacks: a constructor and the static
 * JudgeAttackDistance. Each callback looks up the ObjectTranslator for the Lua state, reads its
 * arguments from the Lua stack, calls the C# code, pushes the results and returns how many values
 * it pushed. Any C# exception is turned into a Lua error. __Register puts both callbacks into the
 * class table.
 */
using System;
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    using LuaAPI = XLua.LuaDLL.Lua;
    public class SkillSkillUtilWrap 
    {
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A new SkillUtil is built only when the stack holds exactly one value; any other
                // count falls through to the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Skill.SkillUtil gen_ret = new Skill.SkillUtil();
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Skill.SkillUtil constructor!");
            
        }
        
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_JudgeAttackDistance_xlua_st_(System.IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                CreatureObject _creatureObject = (CreatureObject)translator.GetObject(L, 1, typeof(CreatureObject));
                Skill.SkillScriptData _skillData = (Skill.SkillScriptData)translator.GetObject(L, 2, typeof(Skill.SkillScriptData));
                CreatureObject _targetObj = (CreatureObject)translator.GetObject(L, 3, typeof(CreatureObject));
                // The fourth argument is read as a Vector3 and passed by ref, so
                // JudgeAttackDistance can change it.
                UnityEngine.Vector3 _outCastPos;translator.Get(L, 4, out _outCastPos);
                 
                bool gen_ret = Skill.SkillUtil.JudgeAttackDistance( _creatureObject, _skillData, _targetObj, ref _outCastPos );
                LuaAPI.lua_pushboolean(L, gen_ret);
            
                // The changed position becomes the second return value and is also written back
                // into stack slot 4, so Lua gets the boolean first and the position second.
                translator.PushUnityEngineVector3(L, _outCastPos);
                    translator.UpdateUnityEngineVector3(L, 4, _outCastPos);
            
            
            
                
                
                return 2;
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		
		
		
		
		
		
		
		
        
        [UnityEngine.Scripting.Preserve]
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Skill.SkillUtil);
            // All member counts are zero and every table passed at the end is null, so no instance
            // members are registered.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
            
			
			
			
			
            Utils.EndObjectRegister(type, L, translator, null, null,
					null, null, null);

            // Opens the class table with __CreateInstance as its constructor, ready for the static
            // function added next.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "JudgeAttackDistance", _m_JudgeAttackDistance_xlua_st_); 
            
            
            
			
			
            Utils.EndClassRegister(type, L, translator);
        }
    }
}
