using System;
using XLua;
using UnityEngine;


namespace XLua.CSObjectWrap
{
    using LuaDLL = global::XLua.LuaDLL.Lua;
    using lua_CSFunction = global::XLua.LuaDLL.lua_CSFunction;

    public class CustomTimerControllerWrap 
    {
        public CustomTimerControllerWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(CustomTimerController);
            Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
            
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "DoOnce", _m_DoOnce);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddListener", _m_AddListener);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveListener", _m_RemoveListener);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
			
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                if(LuaDLL.lua_gettop(L) == 1)
                {
                    CustomTimerController gen_ret = new CustomTimerController();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.luaL_error(L, "invalid arguments to CustomTimerController constructor!");
            
        }

#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_Init(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CustomTimerController gen_to_be_invoked = (CustomTimerController)translator.FastGetCSObj(L, 1);
            
            
                    
                    gen_to_be_invoked.Init(  );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_DoOnce(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CustomTimerController gen_to_be_invoked = (CustomTimerController)translator.FastGetCSObj(L, 1);
            
            
			CustomTimerController.OnTimerEvent _event = translator.GetDelegate<CustomTimerController.OnTimerEvent>(L, 2);
			object _param = translator.GetObject(L, 3, typeof(object));
                    float _time = (float)LuaDLL.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.DoOnce( _event, _param, _time );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_AddListener(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CustomTimerController gen_to_be_invoked = (CustomTimerController)translator.FastGetCSObj(L, 1);
            
            
			CustomTimerController.OnTimerEvent _event = translator.GetDelegate<CustomTimerController.OnTimerEvent>(L, 2);
			object _param = translator.GetObject(L, 3, typeof(object));
                    float _time = (float)LuaDLL.lua_tonumber(L, 4);
                    
                        CustomTimer gen_ret = gen_to_be_invoked.AddListener( _event, _param, _time );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
#if !UNITY_WEBGL        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
#endif
        static int _m_RemoveListener(IntPtr L)
        {
            
        

            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            			
                CustomTimerController gen_to_be_invoked = (CustomTimerController)translator.FastGetCSObj(L, 1);
            
            
                    CustomTimer _timer = (CustomTimer)translator.GetObject(L, 2, typeof(CustomTimer));
                    
                    gen_to_be_invoked.RemoveListener( _timer );
                    
                    
                    
                    return 0;
                
            }
            catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        static int _g_get_Instance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, CustomTimerController.Instance);
            } catch(Exception gen_e) {
                return LuaDLL.luaL_error(L, "c# exception:" + gen_e);
            }
            
            
            return 1;
        }
		
		
	}
}
