/*
 * Exposes ActionLuaController to Lua scripts through xLua. __Register installs four instance
 * methods and a constructor, and each of them becomes reachable from Lua only after that call.
 * Every callback looks up the ObjectTranslator bound to the Lua state L, reads its arguments from
 * the Lua stack, calls the controller and returns how many values it pushed. A C# exception does
 * not leave a callback: it is caught and turned into a Lua error carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using UnityEngine;

    public class ActionLuaActionLuaControllerWrap
    {
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
                // Exactly one stack value is the no-argument form. Any other count skips this
                // branch and ends in the invalid-arguments error below.
                if (LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    ActionLua.ActionLuaController o = new ActionLua.ActionLuaController();
                    // Pushing the new object makes it the single return value, which matches the 1
                    // returned.
                    objectTranslator.Push(L, o);
                    return 1;
                }
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to ActionLua.ActionLuaController constructor!");
        }

        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type klass = typeof(ActionLua.ActionLuaController);
            // The 4 sizes the method table for the four RegisterFunc calls that follow, so adding
            // or removing a method means changing this count too.
            Utils.BeginObjectRegister(klass, L, translator, 0, 4, 0, 0, -1);
            // Index -3 addresses the method table that BeginObjectRegister left on the stack. This
            // is why these calls must sit between the Begin and End calls.
            Utils.RegisterFunc(L, -3, "Pick", new LuaDLL.lua_CSFunction(ActionLuaActionLuaControllerWrap._m_Pick));
            Utils.RegisterFunc(L, -3, "Struggle", new LuaDLL.lua_CSFunction(ActionLuaActionLuaControllerWrap._m_Struggle));
            Utils.RegisterFunc(L, -3, "Talk", new LuaDLL.lua_CSFunction(ActionLuaActionLuaControllerWrap._m_Talk));
            Utils.RegisterFunc(L, -3, "Sit", new LuaDLL.lua_CSFunction(ActionLuaActionLuaControllerWrap._m_Sit));
            Utils.EndObjectRegister(klass, L, translator, null, null, null, null, null);
            // __CreateInstance becomes the constructor, so Lua creates controllers only through
            // the argument check above.
            Utils.BeginClassRegister(klass, L, new LuaDLL.lua_CSFunction(ActionLuaActionLuaControllerWrap.__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(klass, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Pick(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 is the controller the method was called on, as with a colon call from
                // Lua. Slot 2 holds the creature.
                ActionLua.ActionLuaController self = (ActionLua.ActionLuaController)translator.FastGetCSObj(L, 1);
                CreatureObject arg = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                self.Pick(arg);
                // Zero tells Lua that nothing was pushed, so the Lua call returns no values.
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Struggle(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ActionLua.ActionLuaController self = (ActionLua.ActionLuaController)translator.FastGetCSObj(L, 1);
                CreatureObject arg = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                // lua_tonumber yields 0 for a value it cannot convert, so a missing time such as
                // nil reaches Struggle as 0 instead of raising an error.
                float fromTime = (float)LuaDLL.Lua.lua_tonumber(L, 3);
                float toTime = (float)LuaDLL.Lua.lua_tonumber(L, 4);
                self.Struggle(arg, fromTime, toTime);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Talk(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ActionLua.ActionLuaController self = (ActionLua.ActionLuaController)translator.FastGetCSObj(L, 1);
                CreatureObject arg = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                self.Talk(arg);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }

        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_Sit(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ActionLua.ActionLuaController self = (ActionLua.ActionLuaController)translator.FastGetCSObj(L, 1);
                CreatureObject arg = (CreatureObject)translator.GetObject(L, 2, typeof(CreatureObject));
                self.Sit(arg);
                return 0;
            }
            catch (Exception exception)
            {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + exception);
            }
        }
    }
}
