/*
 * Exposes MaterialController to Lua through xLua. __Register fills an instance method table with
 * five setters, and a class table with a constructor and a static Instance getter. Each callback
 * looks up the ObjectTranslator for the Lua state, reads the controller from stack slot 1 and its
 * arguments from the slots after it, and calls the C# method. It then returns how many values it
 * left for Lua. Any C# exception becomes a Lua error that carries the exception's text.
 */
using UnityEngine;
using UnityEngine.UI;

using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
	public class MaterialControllerWrap
	{
		public static void __Register(IntPtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(MaterialController);
			// The method count of 5 must match the five RegisterFunc calls below, so adding or
			// removing a method means changing this count too.
			Utils.BeginObjectRegister(type, L, translator, 0, 5, 0, 0, -1);
			// Index -3 is the instance method table that BeginObjectRegister leaves on the stack.
			Utils.RegisterFunc(L, -3, "SetObjectLuminanceNormal", _m_SetObjectLuminanceNormal);
			Utils.RegisterFunc(L, -3, "SetObjectLuminance", _m_SetObjectLuminance);
			Utils.RegisterFunc(L, -3, "SetMaterialLuminance", _m_SetMaterialLuminance);
			Utils.RegisterFunc(L, -3, "SetObjectAlpha", _m_SetObjectAlpha);
			Utils.RegisterFunc(L, -3, "SetMaterialAlpha", _m_SetMaterialAlpha);
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
			// The static getter count of 1 matches the single Instance getter registered next.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			// Index -2 is the class getter table, so Lua reads Instance as a static property with
			// no setter.
			Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
			
			Utils.EndClassRegister(type, L, translator);
		}
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int __CreateInstance(IntPtr L)
		{
		    try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				
				// Only a call with nothing beyond the one stack value builds an instance. Any
				// extra argument falls through to the invalid-arguments error below.
				if (LuaAPI.lua_gettop(L) == 1)
				{
					MaterialController instance = new MaterialController();
					translator.Push(L, instance);
					return 1;
				}
				
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			} 
			return LuaAPI.luaL_error(L, "invalid arguments to MaterialController constructor!");
		}
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetObjectLuminanceNormal(IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// Slot 1 is the receiver from a colon call. If slot 1 holds some other type, the
				// cast throws and the catch reports it as a Lua error.
				MaterialController target = (MaterialController)translator.FastGetCSObj(L, 1);
				SceneObject sceneObject = (SceneObject)translator.GetObject(L, 2, typeof(SceneObject));
                target.SetObjectLuminanceNormal( sceneObject );
				
				// The method returns nothing to Lua, so no values are pushed.
				return 0;
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetObjectLuminance(IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				MaterialController target = (MaterialController)translator.FastGetCSObj(L, 1);
				SceneObject sceneObject = (SceneObject)translator.GetObject(L, 2, typeof(SceneObject));
                // A missing or non-numeric third argument reads as 0. The double is narrowed to
                // float, so 0.1 becomes the nearest float value.
                float value = (float)LuaAPI.lua_tonumber(L, 3);
                target.SetObjectLuminance( sceneObject, value );
				
				return 0;
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetMaterialLuminance(IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				MaterialController target = (MaterialController)translator.FastGetCSObj(L, 1);
				UnityEngine.Material material = (UnityEngine.Material)translator.GetObject(L, 2, typeof(UnityEngine.Material));
                float value = (float)LuaAPI.lua_tonumber(L, 3);
                target.SetMaterialLuminance( material, value );
				
				return 0;
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetObjectAlpha(IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				MaterialController target = (MaterialController)translator.FastGetCSObj(L, 1);
				SceneObject sceneObject = (SceneObject)translator.GetObject(L, 2, typeof(SceneObject));
                float value = (float)LuaAPI.lua_tonumber(L, 3);
                target.SetObjectAlpha( sceneObject, value );
				
				return 0;
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
		static int _m_SetMaterialAlpha(IntPtr L)
		{
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				MaterialController target = (MaterialController)translator.FastGetCSObj(L, 1);
				UnityEngine.Material material = (UnityEngine.Material)translator.GetObject(L, 2, typeof(UnityEngine.Material));
                float value = (float)LuaAPI.lua_tonumber(L, 3);
                target.SetMaterialAlpha( material, value );
				
				return 0;
			} catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
			}
		}
		
        
		
		
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // This pushes the shared MaterialController.Instance, not a new object.
                translator.Push(L, MaterialController.Instance);
            } catch(Exception e) {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // The pushed instance is the single return value.
            return 1;
        }
	}
}
