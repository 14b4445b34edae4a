/*
 * Exposes SceneObject to Lua through xLua. __Register builds the instance metatable with eight
 * methods, nine property getters and six property setters, then a class table holding a
 * constructor and the static CalcRenderBounds. Each callback finds the ObjectTranslator for its
 * Lua state, reads the receiver from stack index 1 and arguments from later indexes, calls the
 * matching SceneObject member and pushes any result. A C# exception inside a callback becomes a
 * Lua error carrying the exception text. The int each callback returns is how many values it
 * leaves on the stack for Lua.
 */
using System;
using XLua;
using UnityEngine;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap {
public class SceneObjectWrap {
	public static void __Register(IntPtr L) {
		ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
		System.Type reg=typeof(SceneObject);
		// The counts 8, 9 and 6 equal the number of methods, getters and setters registered below,
		// so they are kept in step when a registration is added or removed.
		Utils.BeginObjectRegister(reg, L, translator, 0, 8, 9, 6, -1);
		// Slot -3 takes instance methods, -2 takes property getters and -1 takes setters. TableID,
		// UniquelyID and HeadToFootDistance get only a getter, so Lua cannot assign them through
		// this wrapper.
		Utils.RegisterFunc(L, -3, "PostCreate", PostCreate);
		Utils.RegisterFunc(L, -3, "SetScale", SetScale);
		Utils.RegisterFunc(L, -3, "GetHeadPosition", GetHeadPosition);
		Utils.RegisterFunc(L, -3, "SetHeadToFootDistance", SetHeadToFootDistance);
		Utils.RegisterFunc(L, -3, "SetAttachGameObject", SetAttachGameObject);
		Utils.RegisterFunc(L, -3, "AutoAddCollider", AutoAddCollider);
		Utils.RegisterFunc(L, -3, "SetID", SetID);
		Utils.RegisterFunc(L, -3, "Release", Release);
		Utils.RegisterFunc(L, -2, "TableID", get_TableID);
		Utils.RegisterFunc(L, -2, "UniquelyID", get_UniquelyID);
		Utils.RegisterFunc(L, -2, "ClientGUID", get_ClientGUID);
		Utils.RegisterFunc(L, -2, "IsFight", get_IsFight);
		Utils.RegisterFunc(L, -2, "HeadToFootDistance", get_HeadToFootDistance);
		Utils.RegisterFunc(L, -2, "fHighLightRate", get_fHighLightRate);
		Utils.RegisterFunc(L, -2, "fAlpha", get_fAlpha);
		Utils.RegisterFunc(L, -2, "SceneVisible", get_SceneVisible);
		Utils.RegisterFunc(L, -2, "StepSpeed", get_StepSpeed);
		Utils.RegisterFunc(L, -1, "ClientGUID", set_ClientGUID);
		Utils.RegisterFunc(L, -1, "IsFight", set_IsFight);
		Utils.RegisterFunc(L, -1, "fHighLightRate", set_fHighLightRate);
		Utils.RegisterFunc(L, -1, "fAlpha", set_fAlpha);
		Utils.RegisterFunc(L, -1, "SceneVisible", set_SceneVisible);
		Utils.RegisterFunc(L, -1, "StepSpeed", set_StepSpeed);
		Utils.EndObjectRegister(reg, L, translator, null, null, null, null, null);
		// The class table gets the constructor callback, and the static CalcRenderBounds is
		// registered at -4 so Lua can call it without an instance.
		Utils.BeginClassRegister(reg, L, __CreateInstance, 2, 0, 0);
		Utils.RegisterFunc(L, -4, "CalcRenderBounds", CalcRenderBounds_s);
		Utils.EndClassRegister(reg, L, translator);
	}


	/// <summary>
	/// Accepts only a call whose stack holds exactly two values with an AnimationComponent at index
	/// 2. Any other shape, such as a missing or wrong-typed argument, skips the branch and ends in
	/// the invalid-arguments error below. On success the new SceneObject is the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int __CreateInstance(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			if(LuaAPI.lua_gettop(L)==2 && translator.Assignable<AnimationComponent>(L,2)){
				AnimationComponent a1=(AnimationComponent)translator.GetObject(L,2,typeof(AnimationComponent));
				SceneObject obj=new SceneObject(a1);
				translator.Push(L,obj);
				return 1;
			}
		}
		catch(Exception e) {
			// luaL_error raises a Lua error instead of returning normally, so the exception
			// message reaches the Lua caller.
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return LuaAPI.luaL_error(L,"invalid arguments to SceneObject constructor!");
	}
	/// <summary>
	/// Index 1 is the receiver, so Lua calls this as obj:PostCreate(). Nothing is pushed, hence 0
	/// results.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int PostCreate(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			self.PostCreate();
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int SetScale(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			UnityEngine.Vector3 a1;
			// The Vector3 argument is read from index 2, after the receiver.
			translator.Get(L,2,out a1);
			self.SetScale(a1);
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int GetHeadPosition(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// lua_toboolean follows Lua truthiness: nil, false or an omitted argument give false,
			// and any other value, including 0, gives true.
			System.Boolean a1=LuaAPI.lua_toboolean(L,2);
			UnityEngine.Vector3 ret=self.GetHeadPosition(a1);
			// The Vector3 goes out through the Vector3-specific push as the one result.
			translator.PushUnityEngineVector3(L,ret);
			return 1;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int SetHeadToFootDistance(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// Dispatches on argument count. Two values with a real Lua number at index 2 call the
			// float overload, so obj:SetHeadToFootDistance(1.5) passes 1.5f. The receiver alone
			// calls the parameterless overload. A string such as "1.5" fails the LUA_TNUMBER check
			// and falls through to the error at the end.
			int argc = LuaAPI.lua_gettop(L);
			if(argc==2 && LuaAPI.lua_type(L,2)==LuaTypes.LUA_TNUMBER){
				// The Lua number is a double, and the cast narrows it to float.
				System.Single a1=(float)LuaAPI.lua_tonumber(L,2);
				self.SetHeadToFootDistance(a1);
				return 0;
			}
			if(argc==1){
				self.SetHeadToFootDistance();
				return 0;
			}
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return LuaAPI.luaL_error(L,"invalid arguments to SceneObject.SetHeadToFootDistance!");
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int CalcRenderBounds_s(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			// Static call with no receiver, so the GameObject is read from index 1 rather than 2.
			UnityEngine.GameObject a1=(UnityEngine.GameObject)translator.GetObject(L,1,typeof(UnityEngine.GameObject));
			UnityEngine.Bounds ret=SceneObject.CalcRenderBounds(a1);
			// The Bounds result goes out through the Bounds-specific push as the one result.
			translator.PushUnityEngineBounds(L,ret);
			return 1;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int SetAttachGameObject(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The receiver is at 1 and the GameObject argument at 2.
			UnityEngine.GameObject a1=(UnityEngine.GameObject)translator.GetObject(L,2,typeof(UnityEngine.GameObject));
			self.SetAttachGameObject(a1);
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int AutoAddCollider(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			self.AutoAddCollider();
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int SetID(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The first argument is read as a 32-bit integer and the second through lua_touint64
			// as an unsigned 64-bit value, matching SetID(int, ulong).
			System.Int32 a1=LuaAPI.xlua_tointeger(L,2);
			System.UInt64 a2=LuaAPI.lua_touint64(L,3);
			self.SetID(a1,a2);
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int Release(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			self.Release();
			return 0;
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
	}
	/// <summary>
	/// Getters push the property and report one result. The return of 1 sits after the try, so on
	/// an exception control leaves through luaL_error instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_TableID(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.xlua_pushinteger(L,self.TableID);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_UniquelyID(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// UniquelyID and ClientGUID are ulong values and are pushed with lua_pushuint64, not
			// as a plain Lua number.
			LuaAPI.lua_pushuint64(L,self.UniquelyID);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_ClientGUID(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.lua_pushuint64(L,self.ClientGUID);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_IsFight(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The bool is pushed as a Lua boolean.
			LuaAPI.lua_pushboolean(L,self.IsFight);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_HeadToFootDistance(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The float widens to the double Lua number that is pushed.
			LuaAPI.lua_pushnumber(L,self.HeadToFootDistance);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_fHighLightRate(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.lua_pushnumber(L,self.fHighLightRate);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_fAlpha(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.lua_pushnumber(L,self.fAlpha);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_SceneVisible(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.lua_pushboolean(L,self.SceneVisible);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int get_StepSpeed(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			LuaAPI.lua_pushnumber(L,self.StepSpeed);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 1;
	}
	/// <summary>
	/// Setters read the new value from index 2, with the receiver at index 1, and push nothing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_ClientGUID(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// lua_touint64 pairs with the lua_pushuint64 used by get_ClientGUID, so a value read
			// from Lua can be written back unchanged.
			self.ClientGUID=LuaAPI.lua_touint64(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_IsFight(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// By Lua truthiness, an omitted value sets IsFight to false.
			self.IsFight=LuaAPI.lua_toboolean(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_fHighLightRate(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// lua_tonumber gives 0 for a value that is neither a number nor a numeric string, so a
			// bad argument sets the rate to 0 rather than raising an error.
			self.fHighLightRate=(float)LuaAPI.lua_tonumber(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_fAlpha(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The same 0 fallback and float narrowing apply to fAlpha.
			self.fAlpha=(float)LuaAPI.lua_tonumber(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_SceneVisible(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// Any value other than nil or false makes SceneVisible true.
			self.SceneVisible=LuaAPI.lua_toboolean(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
	[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
	static int set_StepSpeed(IntPtr L) {
		try {
			ObjectTranslator translator=ObjectTranslatorPool.Instance.Find(L);
			SceneObject self=(SceneObject)translator.FastGetCSObj(L,1);
			// The double from Lua is narrowed to float, and a non-numeric value gives 0.
			self.StepSpeed=(float)LuaAPI.lua_tonumber(L,2);
		}
		catch(Exception e) {
			return LuaAPI.luaL_error(L,"c# exception:"+e);
		}
		return 0;
	}
}
}
