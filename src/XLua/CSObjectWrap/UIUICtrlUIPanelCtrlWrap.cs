/*
 * Exposes UI.UICtrl.UIPanelCtrl to Lua through xLua. __Register fills per-instance method, getter
 * and setter tables, and builds a class table whose constructor is __CreateInstance. Each callback
 * finds the ObjectTranslator for the Lua state, reads the receiver from stack slot 1 and any
 * arguments from later slots, calls the C# member, and pushes back any result. Every C# exception
 * is caught and raised as a Lua error, so none escapes through the native callback. __Register has
 * to run before Lua code can use these members on a pushed UIPanelCtrl.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class UIUICtrlUIPanelCtrlWrap 
    {
        
        public UIUICtrlUIPanelCtrlWrap()
        {
            
        }
				
		
		/// <summary>
		/// Each RegisterFunc call writes into a table at a fixed relative stack index. The calls
		/// therefore have to stay between the matching Begin and End calls, with no extra pushes in
		/// between.
		/// </summary>
		public static void __Register(System.IntPtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UI.UICtrl.UIPanelCtrl);
			// The counts 8, 2 and 2 match the eight method, two getter and two setter
			// registrations below. The leading 0 means no metamethods are added.
			Utils.BeginObjectRegister(type, L, translator, 0, 8, 2, 2, -1);
			
			// Index -3 is the method table, so Lua reaches these members with colon syntax, as
			// ctrl:Init(). The receiver then arrives in slot 1.
			Utils.RegisterFunc(L, -3, "Init", _m_Init);
			Utils.RegisterFunc(L, -3, "InitLayerPanels", _m_InitLayerPanels);
			
			Utils.RegisterFunc(L, -3, "AddPanel", _m_AddPanel);
			Utils.RegisterFunc(L, -3, "RemovePanel", _m_RemovePanel);
			Utils.RegisterFunc(L, -3, "SetPanelTop", _m_SetPanelTop);
			Utils.RegisterFunc(L, -3, "SetPanelBottom", _m_SetPanelBottom);
			Utils.RegisterFunc(L, -3, "SetPanelNextAboveOther", _m_SetPanelNextAboveOther);
			Utils.RegisterFunc(L, -3, "SetPanelNextBelowOther", _m_SetPanelNextBelowOther);
			
			
			// Index -2 holds getters, so reading ctrl.layerMaxNum in Lua runs _g_get_layerMaxNum.
			Utils.RegisterFunc(L, -2, "layerMaxNum", _g_get_layerMaxNum);
            Utils.RegisterFunc(L, -2, "panelSpan", _g_get_panelSpan);
            
			// Index -1 holds setters under the same names. Assigning ctrl.layerMaxNum = 5 runs
			// _s_set_layerMaxNum with 5 in slot 2.
			Utils.RegisterFunc(L, -1, "layerMaxNum", _s_set_layerMaxNum);
            Utils.RegisterFunc(L, -1, "panelSpan", _s_set_panelSpan);
            
			
			// All five trailing arguments are null, so nothing is passed here beyond the tables
			// filled above.
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // The class table takes __CreateInstance as its constructor. No static members are
		    // registered between Begin and End, so construction is all this class table adds.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			Utils.EndClassRegister(type, L, translator);
        }
		
		
		
		
		
		/// <summary>
		/// Handles calls to UIPanelCtrl from Lua. Exactly one stack value is accepted, so only the
		/// argumentless form builds an object. A call with an extra argument, such as
		/// UIPanelCtrl(3), leaves gettop at 2 and falls through to the invalid-arguments error.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.UICtrl.UIPanelCtrl gen_ret = new UI.UICtrl.UIPanelCtrl();
					// Push hands the new object to Lua, and returning 1 tells Lua that one result
					// is on the stack.
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error carrying the exception text. The returned value
                // only satisfies the C# signature.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UICtrl.UIPanelCtrl constructor!");
            
        }
		
		
		
		/// <summary>
		/// Forwards ctrl:Init(). If slot 1 does not hold a UIPanelCtrl, the cast throws and the
		/// catch reports it as a Lua error. Returns 0 because Init gives Lua no values.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                
                
                    gen_to_be_invoked.Init(  );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same pattern as _m_Init. No slot beyond the receiver is read, so extra Lua arguments are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitLayerPanels(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                
                
                    gen_to_be_invoked.InitLayerPanels(  );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Forwards ctrl:AddPanel(panel). GetObject converts slot 2 to MPanel. If the value is of
        /// another type the cast throws, and the catch turns that into a Lua error.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddPanel(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.AddPanel( _panel );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Same shape as _m_AddPanel, but calls RemovePanel with the MPanel from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemovePanel(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.RemovePanel( _panel );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Forwards SetPanelTop with slot 2 as the panel and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelTop(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.SetPanelTop( _panel );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Forwards SetPanelBottom with slot 2 as the panel and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelBottom(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.SetPanelBottom( _panel );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Reads two panels. For ctrl:SetPanelNextAboveOther(a, b) the stack is 1=ctrl, 2=a, 3=b,
        /// so a is passed as panel and b as other. Swapping them in Lua swaps the roles.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelNextAboveOther(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                UI.MUI.MPanel _other = (UI.MUI.MPanel)translator.GetObject(L, 3, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.SetPanelNextAboveOther( _panel, _other );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Uses the same slot layout as _m_SetPanelNextAboveOther, with slot 2 as panel and slot 3
        /// as other, forwarding to SetPanelNextBelowOther.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetPanelNextBelowOther(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                UI.MUI.MPanel _panel = (UI.MUI.MPanel)translator.GetObject(L, 2, typeof(UI.MUI.MPanel));
                UI.MUI.MPanel _other = (UI.MUI.MPanel)translator.GetObject(L, 3, typeof(UI.MUI.MPanel));
                
                    gen_to_be_invoked.SetPanelNextBelowOther( _panel, _other );
                    
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
        /// <summary>
        /// Pushes layerMaxNum as a Lua integer and returns 1, so the field read in Lua evaluates to
        /// that value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_layerMaxNum(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.layerMaxNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Works like the layerMaxNum getter but pushes panelSpan.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_panelSpan(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.panelSpan);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Writes slot 2, read with xlua_tointeger, into layerMaxNum on the receiver from slot 1.
        /// Returns 0 because an assignment yields no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_layerMaxNum(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.layerMaxNum = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Works like the layerMaxNum setter but writes panelSpan from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_panelSpan(System.IntPtr L)
        {
            try {
    			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UICtrl.UIPanelCtrl gen_to_be_invoked = (UI.UICtrl.UIPanelCtrl)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.panelSpan = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
