/*
 * Registers UI.MUI.MGraphicCon with Lua so that scripts can only create instances. The object and
 * class tables are opened with zero methods and properties, and the only callback is the
 * no-argument constructor, which pushes the new object or raises a Lua error.
 */
#pragma warning disable 0219, 0105
using System;
using XLua.LuaDLL;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    using 
    Utils = XLua.Utils;
    public class UIMUIMGraphicConWrap 
    {
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MGraphicCon);
			
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Exactly one stack value, the class itself, is required; calling MGraphicCon(x)
                // gives the invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MGraphicCon gen_ret = new UI.MUI.MGraphicCon();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // An exception from the constructor comes back as a Lua error carrying its text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MGraphicCon constructor!");
            
        }
        
        
        
		
		
		
		
    }
}
