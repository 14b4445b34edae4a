using System;
using XLua;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    using LuaDLL = global::XLua.LuaDLL.Lua;
    using lua_CSFunction = global::XLua.LuaDLL.lua_CSFunction;

    public class CreatureObjectWrap 
    {
        public CreatureObjectWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(CreatureObject);
            Utils.BeginObjectRegister(type, L, translator, 0, 10, 2, 1, -1);
            
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMoveSpeed", _m_GetMoveSpeed);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMoveSpeed", _m_SetMoveSpeed);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LockAction", _m_LockAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "UnlockAction", _m_UnlockAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddAction", _m_AddAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetNowAction", _m_GetNowAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Update", _m_Update);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopNowAction", _m_StopNowAction);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Destory", _m_Destory);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "IsLockAction", _g_get_IsLockAction);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fRotateSpeed", _g_get_Rotate_Speed);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fRotateSpeed", _s_set_Rotate_Speed);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                if(LuaDLL.lua_gettop(L) == 2 && translator.Assignable<AnimationComponent>(L, 2))
                {
                    AnimationComponent Component = (AnimationComponent)translator.GetObject(L, 2, typeof(AnimationComponent));
					CreatureObject gen_ret = new CreatureObject(Component);
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to CreatureObject constructor!");
            
        }

#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_GetMoveSpeed(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    {
                        
                            float gen_ret = gen_to_be_invoked.GetMoveSpeed(  );
                            LuaDLL.lua_pushnumber(L, gen_ret);
                    
                    
                    }
                    
                
                return 1;
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_SetMoveSpeed(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    float _speed = (float)LuaDLL.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetMoveSpeed( _speed );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_LockAction(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    Action.Base.IObjectAction _action = (Action.Base.IObjectAction)translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
                    
                    gen_to_be_invoked.LockAction( _action );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_UnlockAction(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.UnlockAction(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_AddAction(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    Action.Base.IObjectAction _action = (Action.Base.IObjectAction)translator.GetObject(L, 2, typeof(Action.Base.IObjectAction));
                    
                        bool gen_ret = gen_to_be_invoked.AddAction( _action );
                        LuaDLL.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_GetNowAction(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    {
                        
                            Action.Base.IObjectAction gen_ret = gen_to_be_invoked.GetNowAction(  );
                            translator.PushAny(L, gen_ret);
                    
                    
                    }
                    
                
                return 1;
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_Update(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_StopNowAction(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.StopNowAction(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_Release(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.Release(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_Destory(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.Destory(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_IsLockAction(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushboolean(L, gen_to_be_invoked.IsLockAction);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_Rotate_Speed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
                LuaDLL.lua_pushnumber(L, gen_to_be_invoked.fRotateSpeed);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _s_set_Rotate_Speed(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                CreatureObject gen_to_be_invoked = (CreatureObject)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.fRotateSpeed = (float)LuaDLL.lua_tonumber(L, 2);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
	}
}
