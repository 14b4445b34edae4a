/*
 * Exposes UI.MUI.MButton to Lua. The two instance fields uButton and mText each get a getter and a
 * setter, and the two static string fields ButtonUiCfgTag and ButtonDefaultSoundID become
 * class-level properties. __Register fills the object tables for instance access and the class
 * table for the constructor and static access. Instance accessors read the button from stack slot
 * 1, while the static ones have no receiver and treat slot 1 as the value. Getters return one
 * value and setters none, and exceptions are turned into Lua errors.
 */
using System;

using XLua;


namespace XLua.CSObjectWrap
{
    public class UIMUIMButtonWrap
    {
        public UIMUIMButtonWrap()
        {
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MButton);
            // The counts are no metamethods, no methods, two getters and two setters, matching the
            // four instance registrations below.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 2, 2);

            Utils.RegisterFunc(L, Utils.GETTER_IDX, "uButton", _g_get_uButton);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mText", _g_get_mText);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "uButton", _s_set_uButton);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mText", _s_set_mText);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The two getter and two setter counts match the static registrations that follow.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 2, 2);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ButtonUiCfgTag", _g_get_ButtonUiCfgTag);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ButtonDefaultSoundID", _g_get_ButtonDefaultSoundID);

            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ButtonUiCfgTag", _s_set_ButtonUiCfgTag);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ButtonDefaultSoundID", _s_set_ButtonDefaultSoundID);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {

            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the value the constructor is called on, so only a call with no
                // arguments creates a button; anything else reaches the error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.MUI.MButton gen_ret = new UI.MUI.MButton();
                    translator.Push(L, gen_ret);
                    return 1;
                }

            }
            catch (Exception gen_e)
            {
                // The exception is reported to Lua as an error carrying its full text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MButton constructor!");
        }


        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_uButton(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MButton gen_to_be_invoked = (UI.MUI.MButton)translator.FastGetCSObj(L, 1);
                {
                    // The field is pushed through the translator, and the return of 1 after the
                    // try tells Lua one value was produced.
                    translator.Push(L, gen_to_be_invoked.uButton);
                } 
            }
            catch(Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_mText(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MButton gen_to_be_invoked = (UI.MUI.MButton)translator.FastGetCSObj(L, 1);
                {
                    translator.Push(L, gen_to_be_invoked.mText);
                } 
            }
            catch(Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ButtonUiCfgTag(IntPtr L)
        {
            try
            {
                // Static getter: no receiver is read, and the static string field is pushed
                // directly as a Lua string.
                LuaDLL.Lua.lua_pushstring(L, UI.MUI.MButton.ButtonUiCfgTag);
            }
            catch(Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_ButtonDefaultSoundID(IntPtr L)
        {
            try
            {
                // Same shape as ButtonUiCfgTag: a static string pushed with lua_pushstring, one
                // return value.
                LuaDLL.Lua.lua_pushstring(L, UI.MUI.MButton.ButtonDefaultSoundID);
            }
            catch(Exception gen_e) 
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_uButton(IntPtr L)
        {  
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MButton gen_to_be_invoked = (UI.MUI.MButton)translator.FastGetCSObj(L, 1);
                // Slot 1 is the button and slot 2 the new value, fetched as UnityEngine.UI.Button
                // before the cast; returning 0 tells Lua the setter yields nothing.
                gen_to_be_invoked.uButton = (UnityEngine.UI.Button)translator.GetObject(L, 2, typeof(UnityEngine.UI.Button));
            } catch(Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_mText(IntPtr L)
        {  
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.MUI.MButton gen_to_be_invoked = (UI.MUI.MButton)translator.FastGetCSObj(L, 1);
                // Same pattern as uButton, with the value in slot 2 fetched and cast as
                // UI.MUI.MText.
                gen_to_be_invoked.mText = (UI.MUI.MText)translator.GetObject(L, 2, typeof(UI.MUI.MText));
            } catch(Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ButtonUiCfgTag(IntPtr L)
        {  
            try {
                // Static setters have no receiver, so the new value is in slot 1; because the
                // field is static, the change applies to every MButton.
                UI.MUI.MButton.ButtonUiCfgTag = LuaDLL.Lua.lua_tostring(L, 1);
            } catch(Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_ButtonDefaultSoundID(IntPtr L)
        {  
            try {
                UI.MUI.MButton.ButtonDefaultSoundID = LuaDLL.Lua.lua_tostring(L, 1);
            } catch(Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
