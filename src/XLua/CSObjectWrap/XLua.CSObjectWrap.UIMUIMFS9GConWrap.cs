/*
 * Exposes UI.MUI.MFS9GCon to Lua through xLua. __Register builds the instance method table and a
 * class table that holds the constructor and the static FS9GDirMaxNum accessors. Each callback
 * reads its arguments from the Lua stack, calls the C# member and pushes any result back. Every
 * callback gets the ObjectTranslator for the calling state, reads the receiver from stack slot 1,
 * and turns any C# exception into a Lua error with the exception text, so failures show up in Lua
 * instead of crossing the native boundary. Overloads are chosen by stack size and argument type,
 * tested in a fixed order.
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
    public class UIMUIMFS9GConWrap 
    {
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MFS9GCon);
			
			// The counts passed here size the tables for three methods and no instance properties,
			// so they must change together with the RegisterFunc calls below.
			Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetGridUi", _m_SetGridUi);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGridUi", _m_GetGridUi);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshFsSize", _m_RefreshFsSize);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // The last two counts match the single static getter and setter registered for
		    // FS9GDirMaxNum.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			
			
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "FS9GDirMaxNum", _g_get_FS9GDirMaxNum);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "FS9GDirMaxNum", _s_set_FS9GDirMaxNum);
            
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call with exactly one stack value, the class receiver, builds an object,
                // so MFS9GCon() works from Lua while MFS9GCon(x) falls through to the
                // invalid-arguments error.
                if(LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MFS9GCon gen_ret = new UI.MUI.MFS9GCon();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MFS9GCon constructor!");
            
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetGridUi(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 is the Lua receiver, as in con:SetGridUi(...); if it is not an MFS9GCon
                // the cast throws and the catch reports it as a Lua error.
                UI.MUI.MFS9GCon gen_to_be_invoked = (UI.MUI.MFS9GCon)translator.FastGetCSObj(L, 1);
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // A Lua number in slot 2 selects the int overload, and this test comes first. So
                // con:SetGridUi(2, ui), with stack size 3 (self, 2, ui), lands here, and a number
                // never reaches the enum branch below.
                if(gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaDLL.Lua.lua_type(L, 2)&& translator.Assignable<UI.MUI.MUIBase>(L, 3))
                {
                    int num = LuaDLL.Lua.xlua_tointeger(L, 2);
                    UI.MUI.MUIBase mU = (UI.MUI.MUIBase)translator.GetObject(L, 3, typeof(UI.MUI.MUIBase));
                    
                    gen_to_be_invoked.SetGridUi( num, mU );
                    
                    
                    
                    return 0;
                }
                // This branch is reached when slot 2 is not a number but is accepted as
                // FS9GDirEnmu. Any other shape or count, such as con:SetGridUi(2) with stack size
                // 2, falls through to the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<UI.MUI.FS9GDirEnmu>(L, 2)&& translator.Assignable<UI.MUI.MUIBase>(L, 3))
                {
                    UI.MUI.FS9GDirEnmu fs9GDirEnmu;translator.Get(L, 2, out fs9GDirEnmu);
                    UI.MUI.MUIBase mU = (UI.MUI.MUIBase)translator.GetObject(L, 3, typeof(UI.MUI.MUIBase));
                    
                    gen_to_be_invoked.SetGridUi( fs9GDirEnmu, mU );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MFS9GCon.SetGridUi!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetGridUi(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MFS9GCon gen_to_be_invoked = (UI.MUI.MFS9GCon)translator.FastGetCSObj(L, 1);
            
            
            
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);
            
                // Same dispatch as SetGridUi with one argument fewer: stack size 2 (self plus
                // key), with the number tested first and then the enum.
                if(gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaDLL.Lua.lua_type(L, 2))
                {
                    int num = LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                        UI.MUI.MUIBase gen_ret = gen_to_be_invoked.GetGridUi( num );
                        // Pushes the returned MUIBase and reports one result to Lua.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& translator.Assignable<UI.MUI.FS9GDirEnmu>(L, 2))
                {
                    UI.MUI.FS9GDirEnmu fs9GDirEnmu;translator.Get(L, 2, out fs9GDirEnmu);
                    
                        UI.MUI.MUIBase gen_ret = gen_to_be_invoked.GetGridUi( fs9GDirEnmu );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MFS9GCon.GetGridUi!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshFsSize(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MFS9GCon gen_to_be_invoked = (UI.MUI.MFS9GCon)translator.FastGetCSObj(L, 1);
            
                
                
                    
                    
                    // No argument count is checked, so extra Lua arguments are ignored.
                    gen_to_be_invoked.RefreshFsSize(  );
                    
                    
                    
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FS9GDirMaxNum(RealStatePtr L)
        {
            try {
                
			    // The static field is read directly on the class, so no receiver is needed, and it
			    // is pushed as a Lua integer.
			    LuaDLL.Lua.xlua_pushinteger(L, UI.MUI.MFS9GCon.FS9GDirMaxNum);
			    
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_FS9GDirMaxNum(RealStatePtr L)
        {
		    try {
                
			    // The new value comes from stack slot 1 and is converted with xlua_tointeger
			    // before assignment.
			    UI.MUI.MFS9GCon.FS9GDirMaxNum = LuaDLL.Lua.xlua_tointeger(L, 1);
			    
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
    }
}
