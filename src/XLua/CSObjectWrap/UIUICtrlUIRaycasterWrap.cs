/*
 * Exposes UI.UICtrl.UIRaycaster to Lua through xLua with a constructor only. __Register adds no
 * instance methods, getters or setters. __CreateInstance builds the object when the class is
 * called from Lua with no arguments.
 */
using System;
using UnityEngine;
using XLua;
namespace XLua.CSObjectWrap
{
    public class UIUICtrlUIRaycasterWrap 
    {
        
        public UIUICtrlUIRaycasterWrap()
        {
            
        }
				
		
		public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UI.UICtrl.UIRaycaster);
			// The zero counts match the empty sections below, so this wrapper gives instances no
			// Lua-callable members.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                // Only the single stack value of an argumentless call is accepted. Any extra
                // argument falls through to the invalid-arguments error.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.UICtrl.UIRaycaster gen_ret = new UI.UICtrl.UIRaycaster();
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UICtrl.UIRaycaster constructor!");
            
        }
		
		
		
		
		
		
		
		
		
		
		
		
		
    }
}
