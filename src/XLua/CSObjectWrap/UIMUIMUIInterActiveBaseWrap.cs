/*
 * Exposes UI.MUI.MUIInterActiveBase to Lua scripts through xLua. __Register builds the type's
 * method and property tables and a class table whose constructor is __CreateInstance. Each bound
 * function is a static callback that finds the ObjectTranslator for the Lua state, reads the
 * target object from stack slot 1 and converts the remaining stack values to C# arguments. It then
 * calls the real member and reports how many values it pushed back. Any C# exception is caught and
 * re-raised in the calling script as a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class UIMUIMUIInterActiveBaseWrap
    {
    public UIMUIMUIInterActiveBaseWrap() : base() {
    }
    public static void __Register(System.IntPtr L) { //static register
        ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
      System.Type type = typeof(UI.MUI.MUIInterActiveBase);
      // The 4, 3 and 1 passed here equal the methods, getters and setters registered below, so
      // adding or removing a bound member means changing these counts to match.
      Utils.BeginObjectRegister(type, L, translator, 0, 4, 3, 1, -1);
        
      Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEventListener", _m_AddEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEventListener", _m_RemoveEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DispatchEvent", _m_DispatchEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
            // Getters and setters share a name ("soundID" appears in both tables), so Lua reads
            // route to _g_get_soundID and assignments to _s_set_soundID; dragComp and
            // longPressComp have no setter and stay read-only from Lua.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "soundID", _g_get_soundID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "dragComp", _g_get_dragComp);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "longPressComp", _g_get_longPressComp);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "soundID", _s_set_soundID);
            Utils.EndObjectRegister(type, L, translator, null, null,
                    null, null, null);

            // Registers __CreateInstance as the creator, so calling the class table from Lua
            // builds a new instance.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets these static methods be handed to native Lua as C function pointers
        /// under ahead-of-time compilation, where plain delegates to managed code cannot be
        /// marshalled.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call with exactly one value on the stack, meaning no constructor
                // arguments, is accepted; any other count falls through to the invalid-arguments
                // error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    UI.MUI.MUIInterActiveBase gen_ret = new UI.MUI.MUIInterActiveBase();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the argument count did not match, so wrong arity reports this message
            // instead of a C# exception.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.MUI.MUIInterActiveBase constructor!");
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddEventListener(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the object the method was called on (Lua colon syntax); if it is
                // not a MUIInterActiveBase the cast throws and the catch turns it into a Lua
                // error.
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
            
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The four-value form (self, event id, callback, user data) is tested before the
                // three-value form; a Lua function in slot 3 is wrapped as a UiEvtCallBack
                // delegate by GetDelegate.
                if(gen_param_count == 4&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)&& translator.Assignable<UI.UiEvent.UiEvtCallBack>(L, 3)&& translator.Assignable<System.Object>(L, 4)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    UI.UiEvent.UiEvtCallBack _callBack = translator.GetDelegate<UI.UiEvent.UiEvtCallBack>(L, 3);
                    System.Object _userData = (System.Object)translator.GetObject(L, 4, typeof(System.Object));
                    
                    gen_to_be_invoked.AddEventListener( _evtId, _callBack, _userData );

                    
                    return 0;
                }
                // Without user data, the two-argument C# overload is called; any other count or
                // type mix ends at the invalid-arguments error.
                if(gen_param_count == 3&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)&& translator.Assignable<UI.UiEvent.UiEvtCallBack>(L, 3)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    UI.UiEvent.UiEvtCallBack _callBack = translator.GetDelegate<UI.UiEvent.UiEvtCallBack>(L, 3);
                    
                    gen_to_be_invoked.AddEventListener( _evtId, _callBack );

                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UI.MUI.MUIInterActiveBase.AddEventListener!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveEventListener(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
            
            
                {
                    // Unlike AddEventListener, nothing checks the count or types here: slots 2 and
                    // 3 are converted directly, and a conversion that throws reaches the catch.
                    // This method has no invalid-arguments fallback.
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    UI.UiEvent.UiEvtCallBack _callBack = translator.GetDelegate<UI.UiEvent.UiEvtCallBack>(L, 3);
                    
                    gen_to_be_invoked.RemoveEventListener( _evtId, _callBack );

                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_DispatchEvent(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Overloads are tried in a fixed order, and the first one that matches wins. A
                // single UiEvtDataBase argument is checked before a bare event id. For example, a
                // call with self, an event id and a BaseEventData (three values) skips this branch
                // and matches the next one.
                if(gen_param_count == 2&& translator.Assignable<UI.UiEvent.UiEvtDataBase>(L, 2)) 
                {
                    UI.UiEvent.UiEvtDataBase _evtData = (UI.UiEvent.UiEvtDataBase)translator.GetObject(L, 2, typeof(UI.UiEvent.UiEvtDataBase));
                    
                    gen_to_be_invoked.DispatchEvent( _evtData );

                    
                    return 0;
                }
                // This must come before the (event id, object) branch at three values, because
                // every value is assignable to System.Object and would otherwise send
                // BaseEventData callers to the wrong overload.
                if(gen_param_count == 3&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)&& translator.Assignable<UnityEngine.EventSystems.BaseEventData>(L, 3)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    UnityEngine.EventSystems.BaseEventData _uiEvt = (UnityEngine.EventSystems.BaseEventData)translator.GetObject(L, 3, typeof(UnityEngine.EventSystems.BaseEventData));
                    
                    gen_to_be_invoked.DispatchEvent( _evtId, _uiEvt );

                    
                    return 0;
                }
                // Only a real Lua boolean in slot 4 selects this overload; a nil or number there
                // matches nothing and raises the invalid-arguments error.
                if(gen_param_count == 4&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)&& translator.Assignable<System.Object>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    System.Object _userData = (System.Object)translator.GetObject(L, 3, typeof(System.Object));
                    bool _isUp = LuaAPI.lua_toboolean(L, 4);
                    
                    gen_to_be_invoked.DispatchEvent( _evtId, _userData, _isUp );

                    
                    return 0;
                }
                // Catch-all for three values: any slot-3 value that was not a BaseEventData is
                // passed as plain user data.
                if(gen_param_count == 3&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)&& translator.Assignable<System.Object>(L, 3)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    System.Object _userData = (System.Object)translator.GetObject(L, 3, typeof(System.Object));
                    
                    gen_to_be_invoked.DispatchEvent( _evtId, _userData );

                    
                    return 0;
                }
                // A lone event id; an id that fails the enum assignability check ends at the error
                // below.
                if(gen_param_count == 2&& translator.Assignable<UI.UiEvent.UiEvtEnum>(L, 2)) 
                {
                    UI.UiEvent.UiEvtEnum _evtId;translator.Get(L, 2, out _evtId);
                    
                    gen_to_be_invoked.DispatchEvent( _evtId );

                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to UI.MUI.MUIInterActiveBase.DispatchEvent!");
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Release(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
            
                
                    
                    // Called with no arguments beyond the target; extra Lua values are ignored
                    // because the stack size is not checked.
                    gen_to_be_invoked.Release(  );

                    
                    
                    return 0;
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_soundID(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
                // soundID is pushed as a Lua string, and the getter reports one return value.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.soundID);
                
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_dragComp(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
                // Pushes whatever object dragComp holds; the translator decides how it appears in
                // Lua.
                translator.Push(L, gen_to_be_invoked.dragComp);
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_longPressComp(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
                // Same pattern as dragComp, one pushed value for longPressComp.
                translator.Push(L, gen_to_be_invoked.longPressComp);
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_soundID(RealStatePtr L)
        {
            
            try {
                // Setters receive the object in slot 1 and the assigned value in slot 2.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MUIInterActiveBase gen_to_be_invoked = (UI.MUI.MUIInterActiveBase)translator.FastGetCSObj(L, 1);
                // lua_tostring converts the slot-2 value to a C# string before it is stored.
                gen_to_be_invoked.soundID = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Zero results, since an assignment pushes nothing back to Lua.
            return 0;
        }
        
        
    }
}
