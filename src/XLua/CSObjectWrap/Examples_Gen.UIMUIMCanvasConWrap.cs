/*
 * Exposes MCanvasCon to Lua through xLua: __Register fills the instance metatable with one method,
 * two property getters and two setters, then registers the class table with __CreateInstance as
 * its constructor. Each callback finds the ObjectTranslator for the Lua state L, reads the target
 * object from stack slot 1, calls into C#, and returns how many values it pushed onto the Lua
 * stack. A C# exception thrown inside a callback is caught and turned into a Lua error carrying
 * the exception text.
 */
namespace XLua.CSObjectWrap
{
    using UI.MUI;
    using LuaAPI = XLua.LuaDLL.Lua;

    public class UIMUIMCanvasConWrap
    {
        public static void __Register(System.IntPtr L)
        {
            XLua.ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MCanvasCon);
            // The trailing counts (0 metamethods, 1 method, 2 getters, 2 setters) match the
            // RegisterFunc calls below, so adding or removing a registration means updating these
            // numbers to match.
            XLua.Utils.BeginObjectRegister(type, L, translator, 0, 1, 2, 2);
            
			XLua.Utils.RegisterFunc(L, XLua.Utils.METHOD_IDX, "GetAddCanvas", _m_GetAddCanvas);
            
			XLua.Utils.RegisterFunc(L, XLua.Utils.GETTER_IDX, "uCanvas", _g_get_uCanvas);
            XLua.Utils.RegisterFunc(L, XLua.Utils.GETTER_IDX, "visible", _g_get_visible);            
			
			XLua.Utils.RegisterFunc(L, XLua.Utils.SETTER_IDX, "uCanvas", _s_set_uCanvas);
            XLua.Utils.RegisterFunc(L, XLua.Utils.SETTER_IDX, "visible", _s_set_visible);
            
			// Closes the instance registration opened by BeginObjectRegister, so it comes after
			// every RegisterFunc call for this type.
			XLua.Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // No static fields or static properties are registered between this call and
		    // EndClassRegister, so the class table offers only the constructor.
		    XLua.Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
            
			
			XLua.Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class table from Lua passes the table itself as the first value, so
                // a count of exactly 1 means no constructor arguments; a call such as
                // MCanvasCon(x) leaves two values and falls through to the invalid-arguments
                // error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MCanvasCon gen_ret = new UI.MUI.MCanvasCon();
                    // Returning 1 tells Lua that one value, the wrapped new object, is on the
                    // stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UI.MUI.MCanvasCon constructor!");
            
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAddCanvas(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 holds the receiver, as a colon call like obj:GetAddCanvas() passes it. If
                // slot 1 wraps another type, the cast throws InvalidCastException, and the catch
                // reports it as a Lua error.
                UI.MUI.MCanvasCon gen_to_be_invoked = (UI.MUI.MCanvasCon)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    UnityEngine.Canvas gen_ret = gen_to_be_invoked.GetAddCanvas(  );
                    // The Canvas goes through the translator, so Lua receives it as a wrapped
                    // object rather than a primitive.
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
                UI.MUI.MCanvasCon gen_to_be_invoked = (UI.MUI.MCanvasCon)translator.FastGetCSObj(L, 1);
				
                // Property reads from Lua arrive with the object in slot 1; the result is one
                // pushed value.
                translator.Push(L, gen_to_be_invoked.uCanvas);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_visible(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCanvasCon gen_to_be_invoked = (UI.MUI.MCanvasCon)translator.FastGetCSObj(L, 1);
				
                // visible is pushed as a native Lua boolean, not through the translator.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.visible);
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
                UI.MUI.MCanvasCon gen_to_be_invoked = (UI.MUI.MCanvasCon)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the value assigned in Lua; GetObject converts it to a Canvas before
                // the assignment.
                gen_to_be_invoked.uCanvas = (UnityEngine.Canvas)translator.GetObject(L, 2, typeof(UnityEngine.Canvas));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_visible(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MCanvasCon gen_to_be_invoked = (UI.MUI.MCanvasCon)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: only nil and false give false, so
                // obj.visible = 0 sets visible to true.
                gen_to_be_invoked.visible = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves no results on the stack, hence 0.
            return 0;
        }
        
		
		
	}
}
