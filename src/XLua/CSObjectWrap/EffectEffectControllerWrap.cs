/*
 * Exposes EffectController to Lua with five methods, three fields as getter and setter pairs, a
 * static Instance getter and a constructor. Every instance function takes the controller from
 * stack slot 1, converts the remaining slots, calls the C# member and pushes zero or one result.
 * The two play methods pick an overload by stack height and argument types, so Lua may leave out
 * trailing optional arguments. A call that fits no shape raises an argument error. Any C#
 * exception, including one thrown inside the controller, reaches Lua as an error with the
 * exception text.
 */
using XLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class EffectEffectControllerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Effect.EffectController);
            // 0, 5, 3, 3 are size hints matching the five methods, three getters and three setters
            // registered next.
            Utils.BeginObjectRegister(type, L, translator, 0, 5, 3, 3, -1);

            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearPool", _m_ClearPool);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffect2", _m_PlayEffect2);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlayEffect", _m_PlayEffect);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReleaseEffect", _m_ReleaseEffect);

            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CanPool", _g_get_CanPool);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bShowOrHideAllEffect", _g_get_bShowOrHideAllEffect);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "getEffectName", _g_get_getEffectName);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CanPool", _s_set_CanPool);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bShowOrHideAllEffect", _s_set_bShowOrHideAllEffect);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "getEffectName", _s_set_getEffectName);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // Class side: one getter, Instance, registered below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);

            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);

            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a bare call with no arguments constructs. The object is made with new and
                // has not run Init, so its pool table stays null until Lua calls Init on it.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Effect.EffectController instance = new Effect.EffectController();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Effect.EffectController constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Must come before the play or clear calls on the same controller; it pushes
                // nothing, hence the 0.
                target.Init();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ClearPool(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Releases every pool and empties the table; nothing is returned to Lua.
                target.ClearPool();
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PlayEffect2(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // The height counts self: ctrl:PlayEffect2(name, pos, euler, 1) has height 5 and
                // reaches the last branch, and each extra trailing argument adds one.
                int paramCount = LuaAPI.lua_gettop(L);

                // Eight slots means every parameter is given. Slot 8 must be a real boolean, so an
                // explicit nil there matches no branch and ends in the argument error.
                if (paramCount == 8 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6) && translator.Assignable<object>(L, 7) && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN)
                {
                    // Slot 2 may be nil, which gives a null name; unless effects are switched off,
                    // the controller's lookup then throws, and the catch below turns that into a
                    // Lua error.
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    // Slot 5 was checked to be a Lua number, so a numeric string such as "1" fails
                    // the test instead of being converted.
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);
                    object callbackParam = translator.GetObject(L, 7, typeof(object));
                    bool setForceRenderingOff = LuaAPI.lua_toboolean(L, 8);

                    Effect.EffectObject result = target.PlayEffect2(effectName, pos, euler, factor, callback, callbackParam, setForceRenderingOff);
                    translator.Push(L, result);
                    return 1;
                }
                // Seven slots means no rendering flag, so the C# default of false applies.
                if (paramCount == 7 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6) && translator.Assignable<object>(L, 7))
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);
                    object callbackParam = translator.GetObject(L, 7, typeof(object));

                    Effect.EffectObject result = target.PlayEffect2(effectName, pos, euler, factor, callback, callbackParam);
                    translator.Push(L, result);
                    return 1;
                }
                // Six slots means a callback but no callback parameter, which defaults to null.
                if (paramCount == 6 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6))
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);

                    Effect.EffectObject result = target.PlayEffect2(effectName, pos, euler, factor, callback);
                    translator.Push(L, result);
                    return 1;
                }
                // Five slots means only the name, position, rotation and factor.
                if (paramCount == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);

                    Effect.EffectObject result = target.PlayEffect2(effectName, pos, euler, factor);
                    // A null result, as when effects are switched off, reaches Lua as nil.
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when no branch matched, for example a stack height outside 5..8 or a wrong
            // type in a checked slot.
            return LuaAPI.luaL_error(L, "invalid arguments to Effect.EffectController.PlayEffect2!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_PlayEffect(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Same dispatch as PlayEffect2, branch for branch; only the controller method that
                // is called differs.
                int paramCount = LuaAPI.lua_gettop(L);

                if (paramCount == 8 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6) && translator.Assignable<object>(L, 7) && LuaAPI.lua_type(L, 8) == LuaTypes.LUA_TBOOLEAN)
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);
                    object callbackParam = translator.GetObject(L, 7, typeof(object));
                    bool setForceRenderingOff = LuaAPI.lua_toboolean(L, 8);

                    Effect.EffectObject result = target.PlayEffect(effectName, pos, euler, factor, callback, callbackParam, setForceRenderingOff);
                    translator.Push(L, result);
                    return 1;
                }
                if (paramCount == 7 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6) && translator.Assignable<object>(L, 7))
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);
                    object callbackParam = translator.GetObject(L, 7, typeof(object));

                    Effect.EffectObject result = target.PlayEffect(effectName, pos, euler, factor, callback, callbackParam);
                    translator.Push(L, result);
                    return 1;
                }
                if (paramCount == 6 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER && translator.Assignable<Effect.EffectEndCallback>(L, 6))
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);
                    Effect.EffectEndCallback callback = translator.GetDelegate<Effect.EffectEndCallback>(L, 6);

                    Effect.EffectObject result = target.PlayEffect(effectName, pos, euler, factor, callback);
                    translator.Push(L, result);
                    return 1;
                }
                if (paramCount == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && translator.Assignable<Vector3>(L, 3) && translator.Assignable<Vector3>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    string effectName = LuaAPI.lua_tostring(L, 2);
                    Vector3 pos;
                    translator.Get(L, 3, out pos);
                    Vector3 euler;
                    translator.Get(L, 4, out euler);
                    float factor = (float)LuaAPI.lua_tonumber(L, 5);

                    Effect.EffectObject result = target.PlayEffect(effectName, pos, euler, factor);
                    translator.Push(L, result);
                    return 1;
                }
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Same fallback as PlayEffect2 for calls of the wrong shape.
            return LuaAPI.luaL_error(L, "invalid arguments to Effect.EffectController.PlayEffect!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ReleaseEffect(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // A nil in slot 2 becomes null, which makes ReleaseEffect throw and ends as a Lua
                // error.
                Effect.EffectObject effect = (Effect.EffectObject)translator.GetObject(L, 2, typeof(Effect.EffectObject));
                target.ReleaseEffect(effect);
                return 0;
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_CanPool(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Getters push one value and return 1; the setters below push nothing and return
                // 0.
                LuaAPI.lua_pushboolean(L, target.CanPool);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Pushes the class-level Instance from the controller's base type; no stack slot
                // is read.
                translator.Push(L, Effect.EffectController.Instance);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_bShowOrHideAllEffect(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, target.bShowOrHideAllEffect);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_getEffectName(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Pushes the delegate currently held in the field, which may be null.
                translator.Push(L, target.getEffectName);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_CanPool(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truth, where only nil and false are false, so setting
                // CanPool to 0 from Lua stores true.
                target.CanPool = LuaAPI.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_bShowOrHideAllEffect(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // Turning this off makes both play methods return nil to Lua without touching the
                // pools.
                target.bShowOrHideAllEffect = LuaAPI.lua_toboolean(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_getEffectName(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Effect.EffectController target = (Effect.EffectController)translator.FastGetCSObj(L, 1);
                // The Lua value in slot 2 is converted to a GetEffectName delegate and stored
                // unchanged.
                target.getEffectName = translator.GetDelegate<Effect.GetEffectName>(L, 2);
            }
            catch (System.Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
