/*
 * Publishes DynamicBoneCollider.Direction to Lua. __Register builds a class table carrying X, Y, Z
 * and a __CastFrom function, and __CastFrom converts a Lua number or name back into a Direction.
 * Both methods look up the ObjectTranslator bound to the given Lua state, which does the boxing
 * and pushing.
 */
using System;
using UnityEngine;

namespace XLua.CSObjectWrap
{
    public class DynamicBoneColliderDirectionWrap
    {
        static XLua.LuaDLL.lua_CSFunction str;
        public DynamicBoneColliderDirectionWrap()
        {
        }

		public static void __Register(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Enum values carry no instance methods or properties, so the object part registers
			// zero of each.
			Utils.BeginObjectRegister(typeof(DynamicBoneCollider.Direction), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(DynamicBoneCollider.Direction), L, translator, null, null, null, null, null);

			// Index -4 in the calls below addresses the class table that BeginClassRegister leaves
			// on the stack; the 4 counts X, Y, Z and __CastFrom.
			Utils.BeginClassRegister(typeof(DynamicBoneCollider.Direction), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, -4, "X", DynamicBoneCollider.Direction.X);
			Utils.RegisterObject(L, translator, -4, "Y", DynamicBoneCollider.Direction.Y);
			Utils.RegisterObject(L, translator, -4, "Z", DynamicBoneCollider.Direction.Z);
			Utils.RegisterFunc(L, -4, "__CastFrom", __CastFrom);

			Utils.EndClassRegister(typeof(DynamicBoneCollider.Direction), L, translator);
		}

		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
		private static int __CastFrom(System.IntPtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);

            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				translator.PushDynamicBoneColliderDirection(L, (DynamicBoneCollider.Direction)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));   
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
				// Names are matched one after another against argument 1: "Y" pushes Direction.Y,
				// and anything unlisted falls to the error branch.
				if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "X"))
				{
					translator.PushDynamicBoneColliderDirection(L, DynamicBoneCollider.Direction.X);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Y"))
				{
					translator.PushDynamicBoneColliderDirection(L, DynamicBoneCollider.Direction.Y);
				}
				else if(XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "Z"))
				{
					translator.PushDynamicBoneColliderDirection(L, DynamicBoneCollider.Direction.Z);
				}
				else
				{
					return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for DynamicBoneCollider.Direction!");
				}
            }
            else
            {
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for DynamicBoneCollider.Direction! Expect number or string, got + " + lua_type);
            }
			
			return 1;
		}
	}
}
