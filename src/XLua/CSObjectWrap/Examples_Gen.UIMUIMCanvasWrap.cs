/*
 * Exposes MCanvas to Lua through xLua in the same pattern as the MCanvasCon wrapper: __Register
 * fills the instance metatable with GetAddCanvas and a uCanvas getter and setter, then registers a
 * class table whose constructor is __CreateInstance. Every callback finds the translator for state
 * L, takes the target object from stack slot 1, and converts C# exceptions into Lua errors.
 */
namespace XLua.CSObjectWrap
{
    using UI.MUI;
    using LuaAPI = XLua.LuaDLL.Lua;

    public class UIMUIMCanvasWrap
    {
        public static void __Register(System.IntPtr L)
        {
            XLua.ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MCanvas);
            // The counts 0 metamethods, 1 method, 1 getter and 1 setter match the three
            // RegisterFunc calls below and must stay in step with them.
            XLua.Utils.BeginObjectRegister(type, L, translator, 0, 1, 1, 1);
            
			XLua.Utils.RegisterFunc(L, XLua.Utils.METHOD_IDX, "GetAddCanvas", _m_GetAddCanvas);
            
			XLua.Utils.RegisterFunc(L, XLua.Utils.GETTER_IDX, "uCanvas", _g_get_uCanvas);
            
			XLua.Utils.RegisterFunc(L, XLua.Utils.SETTER_IDX, "uCanvas", _s_set_uCanvas);
            
			XLua.Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			
			XLua.Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack of exactly one value, the called class table, means the constructor was
                // called without arguments; any other count reaches the error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MCanvas gen_ret = new UI.MUI.MCanvas();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Raised when the argument count is wrong, naming the constructor in the Lua error
            // message.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.MUI.MCanvas constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAddCanvas(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // The receiver comes from slot 1 in a colon call; a wrong wrapped type makes the
                // cast throw, and the catch reports it.
                UI.MUI.MCanvas gen_to_be_invoked = (UI.MUI.MCanvas)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    UnityEngine.Canvas gen_ret = gen_to_be_invoked.GetAddCanvas(  );
                    // The returned Canvas is wrapped by the translator, and 1 tells Lua one result
                    // was pushed.
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_uCanvas(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCanvas gen_to_be_invoked = (UI.MUI.MCanvas)translator.FastGetCSObj(L, 1);
				
                translator.Push(L, gen_to_be_invoked.uCanvas);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_uCanvas(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCanvas gen_to_be_invoked = (UI.MUI.MCanvas)translator.FastGetCSObj(L, 1);
                // Slot 2 is the assigned value, converted to a Canvas; nothing is pushed, so the
                // setter returns 0.
                gen_to_be_invoked.uCanvas = (UnityEngine.Canvas)translator.GetObject(L, 2, typeof(UnityEngine.Canvas));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
	}
}
