/*
 * Exposes UIMgr to Lua: __Register puts seven instance methods into the object table and a
 * no-argument constructor into the class table. Each callback finds the ObjectTranslator for the
 * Lua state, takes the UIMgr receiver from stack slot 1, reads any arguments from slot 2 on, calls
 * the C# method and pushes its result. Init and ParseUiCfg return nothing to Lua, while CLoneUI
 * and GetCurFocuseMUI push a MUIBase, IsFocuseInput a boolean, and the two layer lookups an
 * integer. Only CLoneUI checks the argument count, choosing between its two overloads; the others
 * ignore extra values. Exceptions come back as Lua errors.
 */
using System;

using XLua;


namespace XLua.CSObjectWrap
{
    public class UIMgrWrap
    {
        public UIMgrWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UIMgr);
            // The counts are seven methods and nothing else, matching the seven METHOD_IDX
            // registrations; a new method needs both a RegisterFunc call and a higher count.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 0, 0);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseUiCfg", _m_ParseUiCfg);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CLoneUI", _m_CLoneUI);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurFocuseMUI", _m_GetCurFocuseMUI);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsFocuseInput", _m_IsFocuseInput);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "NameToLayer", _m_NameToLayer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "NameToLayerMask", _m_NameToLayerMask);


            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A count of one means only the class value is on the stack, so the constructor
                // takes no arguments.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UIMgr gen_ret = new UIMgr();
                    translator.Push(L, gen_ret);
                    return 1;
                }

            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIMgr constructor!");
        }


        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Init(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The receiver comes from a colon call; the argument count is never checked, so
                // uimgr:Init(x) still runs with x ignored.
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.Init(  );
                    
                    
                    // Returning 0 gives Lua no result; every path returns inside the try or the
                    // catch, so nothing follows them.
                    return 0;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ParseUiCfg(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                {
                    
                    // Like Init, ParseUiCfg takes no arguments and returns nothing to Lua.
                    gen_to_be_invoked.ParseUiCfg(  );
                    
                    
                    return 0;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CLoneUI(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                // The count includes the receiver, so 4 means asset, parent and config name, and 3
                // means only asset and parent.
                int gen_param_count = LuaDLL.Lua.lua_gettop(L);

                // Slot 4 may be nil or a string, so uimgr:CLoneUI(asset, parent, nil) still takes
                // this three-argument overload; a number there matches neither branch and ends in
                // the error below.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3)&& (LuaDLL.Lua.lua_isnil(L, 4) || LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING))
                {
                    UnityEngine.GameObject _ui_asset = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.Transform _parent_trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    string _ui_cfg_name = LuaDLL.Lua.lua_tostring(L, 4);
                    
                        UI.MUI.MUIBase gen_ret = gen_to_be_invoked.CLoneUI( _ui_asset, _parent_trans, _ui_cfg_name );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3))
                {
                    UnityEngine.GameObject _ui_asset = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.Transform _parent_trans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    
                        // Without a config name, the two-argument CLoneUI overload is called.
                        UI.MUI.MUIBase gen_ret = gen_to_be_invoked.CLoneUI( _ui_asset, _parent_trans );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                

            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch fits, such as a missing parent (count 2) or a value in slot 2
            // that is not assignable to GameObject.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UIMgr.CLoneUI!");
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCurFocuseMUI(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                
                    // No arguments beyond the receiver are read, and whatever MUIBase the call
                    // returns is pushed through the translator.
                    UI.MUI.MUIBase gen_ret = gen_to_be_invoked.GetCurFocuseMUI(  );
                    translator.Push(L, gen_ret);
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsFocuseInput(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                
                    bool gen_ret = gen_to_be_invoked.IsFocuseInput(  );
                    // The result goes back as a native Lua boolean, not as a wrapped C# object.
                    LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    
                    
                    return 1;
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_NameToLayer(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                {
                    // Slot 2 is read as a string directly, with no Assignable or type test before
                    // it.
                    string _strLayerName = LuaDLL.Lua.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.NameToLayer( _strLayerName );
                        // The int result goes back through xlua_pushinteger as a Lua integer.
                        LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_NameToLayerMask(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIMgr gen_to_be_invoked = (UIMgr)translator.FastGetCSObj(L, 1);
                {
                    string _strLayerName = LuaDLL.Lua.lua_tostring(L, 2);
                    
                        // Same path as NameToLayer but calling NameToLayerMask: the layer name
                        // comes from slot 2 and one integer goes back.
                        int gen_ret = gen_to_be_invoked.NameToLayerMask( _strLayerName );
                        LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch (Exception gen_e)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        


        
    }
}
