/*
 * Exposes SceneSearchTransportPath to Lua through xLua. __Register adds three instance methods and
 * a class table whose constructor takes an AStarPathFinder. Each callback reads the receiver from
 * stack index 1, converts the remaining arguments, calls the matching method and pushes any
 * result. A C# exception becomes a Lua error with the exception text.
 */
using System;
using XLua;
using System.Collections.Generic;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap {
public class SceneSearchTransportPathWrap {
	public static void __Register(IntPtr L) {
		ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
		System.Type reg=typeof(SceneSearchTransportPath);
		// The count 3 equals the three instance methods registered below, and no getters or
		// setters are registered.
		Utils.BeginObjectRegister(reg, L, translator, 0, 3, 0, 0, -1);
		Utils.RegisterFunc(L, -3, "GetCanTransportPointPath",GetCanTransportPointPath);
		Utils.RegisterFunc(L, -3, "GetFinalPath", GetFinalPath);
		Utils.RegisterFunc(L, -3, "ClearPath", ClearPath);
		Utils.EndObjectRegister(reg, L, translator, null, null, null, null, null);
		Utils.BeginClassRegister(reg, L, __CreateInstance, 1, 0, 0);
		Utils.EndClassRegister(reg, L, translator);
	}


	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int __CreateInstance(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			// Exactly two stack values with an AStarPathFinder at index 2 are accepted. Anything
			// else falls through to the invalid-arguments error.
			if(LuaAPI.lua_gettop(L)==2 && translator.Assignable<AStarPathFinder>(L,2)){
				AStarPathFinder a1=(AStarPathFinder)translator.GetObject(L,2,typeof(AStarPathFinder));
				SceneSearchTransportPath obj=new SceneSearchTransportPath(a1);
				translator.Push(L,obj);
				return 1;
			}
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return LuaAPI.luaL_error(L,"invalid arguments to SceneSearchTransportPath constructor!");
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int GetCanTransportPointPath(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneSearchTransportPath self=(SceneSearchTransportPath)translator.FastGetCSObj(L,1);
			UnityEngine.Vector2 a1;
			// Both points are Vector2 values read from indexes 2 and 3.
			translator.Get(L,2,out a1);
			UnityEngine.Vector2 a2;
			translator.Get(L,3,out a2);
			// The returned List<Vector2> is pushed as the single result.
			System.Collections.Generic.List<UnityEngine.Vector2> ret=self.GetCanTransportPointPath(a1,a2);
			translator.Push(L,ret);
			return 1;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int GetFinalPath(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneSearchTransportPath self=(SceneSearchTransportPath)translator.FastGetCSObj(L,1);
			System.Collections.Generic.List<UnityEngine.Vector3> a1=(System.Collections.Generic.List<UnityEngine.Vector3>)translator.GetObject(L,2,typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
			// The list is passed by ref, so GetFinalPath may fill it or replace it. a1 is pushed
			// after the call, so Lua receives whichever list it refers to then, which need not be
			// the one passed in.
			self.GetFinalPath(ref a1);
			translator.Push(L,a1);
			return 1;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int ClearPath(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneSearchTransportPath self=(SceneSearchTransportPath)translator.FastGetCSObj(L,1);
			// Nothing is pushed, so Lua gets no result.
			self.ClearPath();
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
}
}
