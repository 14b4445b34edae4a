/*
 * Exposes the C# type LogicObjectInterface to Lua through xLua. __Register fills an instance
 * method table with eleven callbacks and a class table holding a static Instance getter. Each
 * callback looks up the translator for the Lua state, takes the target object from stack slot 1
 * and converts the remaining slots into arguments. It then calls the matching C# method and pushes
 * any result, returning the number of values pushed. Any C# exception is turned into a Lua error.
 * Lua cannot construct the type and reaches an instance only through Instance; IsScreen picks
 * between two overloads by argument count and type.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    public class LogicObjectInterfaceWrap 
    {
        public static void __Register(System.IntPtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(LogicObjectInterface);
			
			// The counts passed here declare zero metamethods, eleven methods and no getters or
			// setters, so the 11 must stay equal to the number of METHOD_IDX registrations that
			// follow; adding or removing a method means changing both.
			Utils.BeginObjectRegister(type, L, translator, 0, 11, 0, 0, -1);
			
			
			// Each string is the key Lua code uses, as in obj:IsRole(w), and it is bound to the
			// callback beside it; renaming a string changes the Lua-facing name without touching
			// the C# method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRole", _m_IsRole);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RoleDieOrRevive", _m_RoleDieOrRevive);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CollectObject", _m_CollectObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterTransport", _m_EnterTransport);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "TalkNPC", _m_TalkNPC);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "NearlyObject", _m_NearlyObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MouseInObject", _m_MouseInObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMouseInObject", _m_GetMouseInObject);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsMouseOnObj", _m_IsMouseOnObj);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsCanSelect", _m_IsCanSelect);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsScreen", _m_IsScreen);
			
			
			
			// Closes the instance registration opened above, so it must come after every method
			// registration; the null arguments pass no extra handlers.
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // Opens the static class table with __CreateInstance as the creator; the getter count
		    // of 1 matches the single Instance getter below, and with zero setters Lua gets no
		    // registered way to assign Instance.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "Instance", _g_get_Instance);
			
			
			
			// Must follow the getter registration so the class table is complete when it is
			// finished.
			Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			
            // Calling the class table as a constructor from Lua always ends here with an error,
            // which leaves the Instance getter as the only registered route to an object.
            return LuaAPI.luaL_error(L, "LogicObjectInterface does not have a constructor!");
        }
        
		
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsRole(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver, which a Lua colon call such as obj:IsRole(w) supplies
                // automatically; arguments therefore start at slot 2.
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // Conversion targets object, so any Lua value in slot 2 is accepted and handed to
                // IsRole unchecked.
                object world = translator.GetObject(L, 2, typeof(object));
                
                bool gen_ret = gen_to_be_invoked.IsRole( world );
                LuaAPI.lua_pushboolean(L, gen_ret);
            
            
            
            // Tells Lua that one value, the boolean pushed above, is returned.
            return 1;
			} catch(System.Exception gen_e) {
				// Wraps every C# exception into a Lua error whose message includes the exception
				// text, so the failure surfaces on the Lua side instead of crossing the native
				// boundary.
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RoleDieOrRevive(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // The result of GetObject is cast to RoleObject, so a slot 2 value that converts
                // to something else fails the cast and is reported through the catch below.
                RoleObject role = (RoleObject)translator.GetObject(L, 2, typeof(RoleObject));
                // Follows Lua truthiness: nil and false give false, while every other value,
                // including 0, gives true, so passing 0 means "die" rather than "revive".
                bool bDie = LuaAPI.lua_toboolean(L, 3);
                
                gen_to_be_invoked.RoleDieOrRevive( role, bDie );
                
                
                
                // RoleDieOrRevive returns nothing, so zero values are reported to Lua.
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CollectObject(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // Same pattern as the other single-argument methods: slot 2 is converted and cast
                // to the parameter type before the call.
                GroundItemObject itemObj = (GroundItemObject)translator.GetObject(L, 2, typeof(GroundItemObject));
                
                gen_to_be_invoked.CollectObject( itemObj );
                
                
                
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnterTransport(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // Slot 2 is converted and cast to PortalObject before EnterTransport is called.
                PortalObject gatePortal = (PortalObject)translator.GetObject(L, 2, typeof(PortalObject));
                
                gen_to_be_invoked.EnterTransport( gatePortal );
                
                
                
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TalkNPC(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // Slot 2 is converted and cast to NpcObject before TalkNPC is called.
                NpcObject npcPortal = (NpcObject)translator.GetObject(L, 2, typeof(NpcObject));
                
                gen_to_be_invoked.TalkNPC( npcPortal );
                
                
                
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NearlyObject(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // NearlyObject and MouseInObject take a LogicObjectBase, so any object assignable
                // to that base type may be passed from Lua.
                LogicObjectBase obj = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                
                gen_to_be_invoked.NearlyObject( obj );
                
                
                
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_MouseInObject(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                LogicObjectBase obj = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                
                gen_to_be_invoked.MouseInObject( obj );
                
                
                
                return 0;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMouseInObject(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                
                // Takes no arguments beyond the receiver in slot 1.
                LogicObjectBase gen_ret = gen_to_be_invoked.GetMouseInObject(  );
                // The returned object is pushed through the translator, so Lua receives it as a
                // wrapped C# object.
                translator.Push(L, gen_ret);
            
            
            
            return 1;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsMouseOnObj(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                LogicObjectBase obj = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                
                bool gen_ret = gen_to_be_invoked.IsMouseOnObj( obj );
                // The boolean answer is pushed and reported as a single result.
                LuaAPI.lua_pushboolean(L, gen_ret);
            
            
            
            return 1;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsCanSelect(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
                // As with IsRole, slot 2 is taken as a plain object, so no type check happens
                // before IsCanSelect runs.
                object world = translator.GetObject(L, 2, typeof(object));
                
                bool gen_ret = gen_to_be_invoked.IsCanSelect( world );
                LuaAPI.lua_pushboolean(L, gen_ret);
            
            
            
            return 1;
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsScreen(System.IntPtr L)
        {
		    try {
            
            
            
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                LogicObjectInterface gen_to_be_invoked = (LogicObjectInterface)translator.FastGetCSObj(L, 1);
            
            
            
            // The stack top counts the receiver too. For example, obj:IsScreen(1.5, 2) gives 3,
            // obj:IsScreen(role) gives 2, and these counts decide which overload is called.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            // Both coordinates must be Lua numbers. A call such as obj:IsScreen("1", 2) misses
            // this branch even though the string could be read as a number.
            if(gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
            {
                // lua_tonumber yields a double, which is narrowed to float to match the overload's
                // parameters.
                float x = (float)LuaAPI.lua_tonumber(L, 2);
                float y = (float)LuaAPI.lua_tonumber(L, 3);
                
                    bool gen_ret = gen_to_be_invoked.IsScreen( x, y );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                
                return 1;
            }
            // Assignable checks that slot 2 converts to LogicObjectBase before the cast, so this
            // overload is tried only for compatible objects.
            if(gen_param_count == 2&& translator.Assignable<LogicObjectBase>(L, 2))
            {
                LogicObjectBase role = (LogicObjectBase)translator.GetObject(L, 2, typeof(LogicObjectBase));
                
                    bool gen_ret = gen_to_be_invoked.IsScreen( role );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                
                return 1;
            }
            
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached when neither branch matched, for example obj:IsScreen("a") or a call with
            // three arguments that are not both numbers. It sits outside the try, so it reports
            // bad arguments rather than a C# exception.
            return LuaAPI.luaL_error(L, "invalid arguments to LogicObjectInterface.IsScreen!");
        }
        
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Reads the static Instance each time the getter runs, so Lua always sees its
                // current value at the moment of access.
                translator.Push(L, LogicObjectInterface.Instance);
		        
            } catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reports the single pushed value; placed after the try so the error path returns
            // through the catch instead.
            return 1;
        }
    }
    
}
