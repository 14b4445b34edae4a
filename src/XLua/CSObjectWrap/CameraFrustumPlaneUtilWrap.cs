/*
 * Exposes CameraFrustumPlaneUtil to Lua through xLua. __Register fills the object table with the
 * three instance methods, and fills the class table with the two static methods, the Instance
 * getter and a constructor. Each callback reads its arguments from the Lua stack, calls the C#
 * member, pushes any result and returns the number of values it pushed. A C# exception becomes a
 * Lua error carrying the exception text.
 */
using System;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class CameraFrustumPlaneUtilWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(CameraFrustumPlaneUtil);
            // Instance calls use these tables, and slot -3 is the method table. The counts here
            // and in BeginClassRegister presize the tables to match the registrations that follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "Init", _m_Init);
            Utils.RegisterFunc(L, -3, "IsPosVisable", _m_IsPosVisable);
            Utils.RegisterFunc(L, -3, "isSphereVisable", _m_isSphereVisable);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // In the class tables, slot -4 holds static functions and slot -2 static getters, so
            // Lua reads Instance as a property rather than calling it.
            Utils.BeginClassRegister(type, L, __CreateInstance, 3, 1, 0);
            Utils.RegisterFunc(L, -4, "CalculateFrustumPlanes", _m_CalculateFrustumPlanes_xlua_st_);
            Utils.RegisterFunc(L, -4, "isBoundingSphereInFrustum", _m_isBoundingSphereInFrustum_xlua_st_);
            Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A bare call of the class leaves only the class table on the stack; any argument
                // leads to the error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    CameraFrustumPlaneUtil instance = new CameraFrustumPlaneUtil();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to CameraFrustumPlaneUtil constructor!");
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_Init(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Index 1 holds the instance from a colon call, and method arguments start at
                // index 2.
                CameraFrustumPlaneUtil target = (CameraFrustumPlaneUtil)translator.FastGetCSObj(L, 1);
                target.Init();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_IsPosVisable(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                CameraFrustumPlaneUtil target = (CameraFrustumPlaneUtil)translator.FastGetCSObj(L, 1);
                Vector3 pos;
                translator.Get(L, 2, out pos);
                // This gives false before Init, because the planes array is still null.
                bool visible = target.IsPosVisable(pos);
                LuaAPI.lua_pushboolean(L, visible);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_isSphereVisable(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                CameraFrustumPlaneUtil target = (CameraFrustumPlaneUtil)translator.FastGetCSObj(L, 1);
                Vector3 pos;
                translator.Get(L, 2, out pos);
                // lua_tonumber gives 0 for a value that is not a number, so a missing radius tests
                // the bare centre.
                float radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool visible = target.isSphereVisable(pos, radius);
                LuaAPI.lua_pushboolean(L, visible);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_CalculateFrustumPlanes_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The method is static, so there is no self and the camera is argument 1.
                Camera camera = (Camera)translator.GetObject(L, 1, typeof(Camera));
                Plane[] frustumPlanes = (Plane[])translator.GetObject(L, 2, typeof(Plane[]));
                CameraFrustumPlaneUtil.CalculateFrustumPlanes(camera, ref frustumPlanes);
                // C# may replace the array through the ref when it is nil or shorter than six, and
                // Lua cannot see that reassignment. The resulting array is therefore pushed back
                // as the return value.
                translator.Push(L, frustumPlanes);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        private static int _m_isBoundingSphereInFrustum_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The arguments are the plane array, then the sphere centre and radius as four
                // plain numbers at indexes 2 to 5.
                Plane[] frustumPlanes = (Plane[])translator.GetObject(L, 1, typeof(Plane[]));
                float cx = (float)LuaAPI.lua_tonumber(L, 2);
                float cy = (float)LuaAPI.lua_tonumber(L, 3);
                float cz = (float)LuaAPI.lua_tonumber(L, 4);
                float r = (float)LuaAPI.lua_tonumber(L, 5);
                bool inside = CameraFrustumPlaneUtil.isBoundingSphereInFrustum(frustumPlanes, cx, cy, cz, r);
                LuaAPI.lua_pushboolean(L, inside);
                return 1;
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
                // Reading the property creates the singleton on first access.
                translator.Push(L, CameraFrustumPlaneUtil.Instance);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
