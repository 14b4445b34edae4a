/*
 * Exposes CameraShakeController to Lua through xLua: SetData, Update and Release on instances,
 * plus a constructor and the Instance singleton getter on the class. SetData and Update have
 * overloads, so their callbacks pick one by the number of stack values and their Lua types. Each
 * branch is tried in turn, and a Lua error is raised when none fits. C# exceptions also surface as
 * Lua errors.
 */
using System;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class CameraShakeControllerWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(CameraShakeController);
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "SetData", _m_SetData);
            Utils.RegisterFunc(L, -3, "Update", _m_Update);
            Utils.RegisterFunc(L, -3, "Release", _m_Release);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
            Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A bare call leaves only the class table on the stack; any extra argument leads
                // to the error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    CameraShakeController instance = new CameraShakeController();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to CameraShakeController constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_SetData(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                CameraShakeController target = (CameraShakeController)translator.FastGetCSObj(L, 1);
                // The count includes the instance at index 1, so five values means four arguments.
                int paramCount = LuaAPI.lua_gettop(L);

                // Four numbers select the overload that generates tables, with an explicit shake
                // time. The four-array branch with the same count is reached only when these type
                // checks fail.
                if (paramCount == 5 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    // The numbers are read in the order of the C# parameters: dampingSpeed,
                    // amount, shakeSpeed, shakeTime.
                    float dampingSpeed = (float)LuaAPI.lua_tonumber(L, 2);
                    float amount = (float)LuaAPI.lua_tonumber(L, 3);
                    float shakeSpeed = (float)LuaAPI.lua_tonumber(L, 4);
                    float shakeTime = (float)LuaAPI.lua_tonumber(L, 5);
                    target.SetData(dampingSpeed, amount, shakeSpeed, shakeTime);
                    return 0;
                }
                // Three numbers use the default shake time of 2.
                if (paramCount == 4 && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TNUMBER)
                {
                    float dampingSpeed = (float)LuaAPI.lua_tonumber(L, 2);
                    float amount = (float)LuaAPI.lua_tonumber(L, 3);
                    float shakeSpeed = (float)LuaAPI.lua_tonumber(L, 4);
                    target.SetData(dampingSpeed, amount, shakeSpeed);
                    return 0;
                }
                // Four arrays plus a number select the overload that adopts the caller's arrays,
                // with a shake time.
                if (paramCount == 6 && translator.Assignable<float[]>(L, 2) && translator.Assignable<float[]>(L, 3) && translator.Assignable<float[]>(L, 4) && translator.Assignable<float[]>(L, 5) && LuaAPI.lua_type(L, 6) == LuaTypes.LUA_TNUMBER)
                {
                    // SetData stores these array references as they are, so they are later indexed
                    // up to the length of the first one.
                    float[] shockVectorsX = (float[])translator.GetObject(L, 2, typeof(float[]));
                    float[] shockVectorsY = (float[])translator.GetObject(L, 3, typeof(float[]));
                    float[] shockVectorsRX = (float[])translator.GetObject(L, 4, typeof(float[]));
                    float[] shockVectorsRY = (float[])translator.GetObject(L, 5, typeof(float[]));
                    float shakeTime = (float)LuaAPI.lua_tonumber(L, 6);
                    target.SetData(shockVectorsX, shockVectorsY, shockVectorsRX, shockVectorsRY, shakeTime);
                    return 0;
                }
                // Four arrays alone use the default shake time of 2.
                if (paramCount == 5 && translator.Assignable<float[]>(L, 2) && translator.Assignable<float[]>(L, 3) && translator.Assignable<float[]>(L, 4) && translator.Assignable<float[]>(L, 5))
                {
                    float[] shockVectorsX = (float[])translator.GetObject(L, 2, typeof(float[]));
                    float[] shockVectorsY = (float[])translator.GetObject(L, 3, typeof(float[]));
                    float[] shockVectorsRX = (float[])translator.GetObject(L, 4, typeof(float[]));
                    float[] shockVectorsRY = (float[])translator.GetObject(L, 5, typeof(float[]));
                    target.SetData(shockVectorsX, shockVectorsY, shockVectorsRX, shockVectorsRY);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // This is reached when no branch matched, for example a call that passes only
            // dampingSpeed and amount.
            return LuaAPI.luaL_error(L, "invalid arguments to CameraShakeController.SetData!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Update(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                CameraShakeController target = (CameraShakeController)translator.FastGetCSObj(L, 1);
                int paramCount = LuaAPI.lua_gettop(L);

                // With a Transform, the shake is applied around it; index 2 holds the ref
                // position.
                if (paramCount == 3 && translator.Assignable<Vector3>(L, 2) && translator.Assignable<Transform>(L, 3))
                {
                    Vector3 lastPos;
                    translator.Get(L, 2, out lastPos);
                    Transform trans = (Transform)translator.GetObject(L, 3, typeof(Transform));
                    target.Update(ref lastPos, trans);
                    // Lua has no ref parameters, so lastPos is both returned and written back into
                    // the Vector3 at index 2 to mirror the C# ref.
                    translator.PushUnityEngineVector3(L, lastPos);
                    translator.UpdateUnityEngineVector3(L, 2, lastPos);
                    return 1;
                }
                if (paramCount == 2 && translator.Assignable<Vector3>(L, 2))
                {
                    Vector3 lastPos;
                    translator.Get(L, 2, out lastPos);
                    // null is passed as the transform, the same call the C# single-argument
                    // overload makes.
                    target.Update(ref lastPos, null);
                    translator.PushUnityEngineVector3(L, lastPos);
                    translator.UpdateUnityEngineVector3(L, 2, lastPos);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to CameraShakeController.Update!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Release(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                CameraShakeController target = (CameraShakeController)translator.FastGetCSObj(L, 1);
                // Release clears the tables and the remaining time, so later Update calls return
                // the position unchanged.
                target.Release();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _g_get_Instance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Reading the property pushes the shared instance and creates it on first access.
                translator.Push(L, CameraShakeController.Instance);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
