/*
 * Exposes the C# ResourceLoad.AsyncLoadInterface object to Lua scripts through xLua. __Register
 * fills the per-instance method, getter and setter tables and the class table for one Lua state.
 * Each wrapper then does the same thing when Lua calls in: it looks up the ObjectTranslator for
 * that state, reads the receiver from stack slot 1 and the arguments from slot 2 onward, calls the
 * C# member, and pushes any result back. A C# exception thrown during the call is turned into a
 * Lua error carrying the exception text. Lua cannot construct the type, so Lua code reaches an
 * instance through the static Instance getter.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Static bridge class. Every wrapper below has the lua_CSFunction shape: it takes the raw Lua
    /// state and returns how many values it left on the Lua stack for the caller.
    /// </summary>
    public class ResourceLoadAsyncLoadInterfaceWrap 
    {
        private static XLua.LuaDLL.lua_CSFunction cachedFunction0 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction1 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction2 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction3 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction4 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction5 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction6 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction7 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction8 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction9 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction10 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction11 = null; 
        private static XLua.LuaDLL.lua_CSFunction cachedFunction12 = null; 
        /// <summary>
        /// Must run once per Lua state before Lua code touches the type. The translator found here
        /// is the one the wrappers look up again on each call.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(ResourceLoad.AsyncLoadInterface);
            // The counts must match the registrations that follow: 0 metamethods, 9 methods, 1
            // getter and 1 setter. The final -1 leaves the type id unassigned.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 1, 1, -1);
            
			// Between Begin and End, the method table sits at -3, the getter table at -2 and the
			// setter table at -1 relative to the stack top. The index therefore decides which
			// table each name lands in.
			Utils.RegisterFunc(L, -3, "SetMaxAsyncCreateCount", _m_SetMaxAsyncCreateCount);
			Utils.RegisterFunc(L, -3, "SetMaxAsyncloadCount", _m_SetMaxAsyncloadCount);
			Utils.RegisterFunc(L, -3, "SyncLoadResource", _m_SyncLoadResource);
			Utils.RegisterFunc(L, -3, "SyncUnloadResource", _m_SyncUnloadResource);
			Utils.RegisterFunc(L, -3, "LoadResource", _m_LoadResource);
			Utils.RegisterFunc(L, -3, "LoadResourceFromBytes", _m_LoadResourceFromBytes);
			Utils.RegisterFunc(L, -3, "GetAsyncloadDependentItem", _m_GetAsyncloadDependentItem);
			Utils.RegisterFunc(L, -3, "UnLoadResource", _m_UnLoadResource);
			Utils.RegisterFunc(L, -3, "StopLoadResource", _m_StopLoadResource);
			
			
			// IsLog is registered twice under the same name, once as a getter and once as a
			// setter, so Lua can both read and assign obj.IsLog.
			Utils.RegisterFunc(L, -2, "IsLog", _g_get_IsLog);
            
			Utils.RegisterFunc(L, -1, "IsLog", _s_set_IsLog);
            
			// All the optional hooks are null, so the only members Lua can reach are the names
			// registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // This describes the static side: a creator function, one class field, one static
		    // getter and no static setters. Instance is the one static member registered.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			Utils.RegisterFunc(L, -2, "Instance", _g_get_Instance);
            Utils.EndClassRegister(type, L, translator);
            
        }
        
		
		/// <summary>
		/// Calling the type table from Lua always ends here and raises a Lua error. Lua cannot
		/// build a new instance and has to use the Instance getter.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
			return XLua.LuaDLL.Lua.luaL_error(L, "ResourceLoad.AsyncLoadInterface does not have a constructor!");
        }
        
        
        /// <summary>
        /// Lua call shape is obj:SetMaxAsyncCreateCount(n). The method returns 0 because the C#
        /// method returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetMaxAsyncCreateCount(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Slot 1 holds the receiver, since the colon call syntax passes self first.
			    // FastGetCSObj maps that userdata back to the C# object.
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    int _maxCount = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetMaxAsyncCreateCount( _maxCount );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises the error inside Lua, with the full exception text after the
                // "c# exception:" prefix.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as SetMaxAsyncCreateCount: one integer read from slot 2 and nothing pushed
        /// back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetMaxAsyncloadCount(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    int _count = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetMaxAsyncloadCount( _count );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua call shape is obj:SyncLoadResource(id, bundle, asset, type). The loaded value is
        /// pushed as the single Lua return.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SyncLoadResource(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    // Slot 5 has to hold a System.Type, for example typeof(...) passed from Lua.
                    // GetObject converts it toward that type.
                    System.Type _type = (System.Type)translator.GetObject(L, 5, typeof(System.Type));
                    
                        var gen_ret = gen_to_be_invoked.SyncLoadResource( _uniqueId, _assetBundleName, _assetName, _type );
                        // The result is typed object, so PushAny chooses how to push it based on
                        // its runtime value rather than on a static type.
                        translator.PushAny(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes one string and pushes nothing. It is the Lua entry point for SyncUnloadResource.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SyncUnloadResource(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    string _identification = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SyncUnloadResource( _identification );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua call shape is obj:LoadResource(id, bundle, asset, type, priority, onSuccess, ud1,
        /// onError, ud2), which fills slots 1 to 10. Unlike StopLoadResource, the argument count
        /// and types are not checked before the values are read.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadResource(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    System.Type _type = (System.Type)translator.GetObject(L, 5, typeof(System.Type));
                    int _priority = XLua.LuaDLL.Lua.xlua_tointeger(L, 6);
                    // GetDelegate turns the Lua value in slot 7 into a ResourceLoad.OnSuccess
                    // delegate that C# can invoke later.
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 7);
                    object _userData1 = translator.GetObject(L, 8, typeof(object));
                    // The error callback in slot 9 is converted the same way as the success
                    // callback. Its companion value in slot 10 is passed through as a plain
                    // object.
                    ResourceLoad.OnError _onError = translator.GetDelegate<ResourceLoad.OnError>(L, 9);
                    object _userData2 = translator.GetObject(L, 10, typeof(object));
                    
                    // Nothing is pushed back, so from Lua's side the call returns no values. Any
                    // outcome reaches Lua only through the callbacks passed in.
                    gen_to_be_invoked.LoadResource( _uniqueId, _assetBundleName, _assetName, _type, _priority, _onSuccess, _userData1, _onError, _userData2 );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Works like LoadResource, but slot 3 carries a Memory.MemoryBuffer in place of the bundle
        /// name, asset name and type. Every later slot therefore sits two positions earlier:
        /// priority in 4, onSuccess in 5, through userData2 in 8.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadResourceFromBytes(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    Memory.MemoryBuffer _luaCode = (Memory.MemoryBuffer)translator.GetObject(L, 3, typeof(Memory.MemoryBuffer));
                    int _priority = XLua.LuaDLL.Lua.xlua_tointeger(L, 4);
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 5);
                    object _userData1 = translator.GetObject(L, 6, typeof(object));
                    ResourceLoad.OnError _onError = translator.GetDelegate<ResourceLoad.OnError>(L, 7);
                    object _userData2 = translator.GetObject(L, 8, typeof(object));
                    
                    gen_to_be_invoked.LoadResourceFromBytes( _uniqueId, _luaCode, _priority, _onSuccess, _userData1, _onError, _userData2 );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Lua call shape is obj:GetAsyncloadDependentItem(id, assetName). It returns one value to
        /// Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAsyncloadDependentItem(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetName = LuaAPI.lua_tostring(L, 3);
                    
                        ResourceLoad.AsyncloadDependentItem gen_ret = gen_to_be_invoked.GetAsyncloadDependentItem( _uniqueId, _assetName );
                        // The static return type is known, so the typed Push is used here rather
                        // than PushAny.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two strings and pushes nothing back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UnLoadResource(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetName = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.UnLoadResource( _uniqueId, _assetName );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Picks among the StopLoadResource overloads by the total stack size, which counts self.
        /// For example, obj:StopLoadResource("a", "b", "c", cb) gives 5, so the third branch runs.
        /// The branches are checked from 8 down to 3, and the first full match wins.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopLoadResource(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
            
            
                // lua_gettop is read once, before any conversion, so it reflects exactly what the
                // Lua caller passed.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // String positions accept either a string or nil, so a Lua caller can pass nil for
                // an id or a name. Every later slot must be assignable to its parameter type, or
                // this branch is skipped.
                if(gen_param_count == 8&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<ResourceLoad.OnSuccess>(L, 5)&& translator.Assignable<object>(L, 6)&& translator.Assignable<ResourceLoad.OnError>(L, 7)&& translator.Assignable<object>(L, 8)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 5);
                    object _userData1 = translator.GetObject(L, 6, typeof(object));
                    ResourceLoad.OnError _onError = translator.GetDelegate<ResourceLoad.OnError>(L, 7);
                    object _userData2 = translator.GetObject(L, 8, typeof(object));
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, _assetName, _onSuccess, _userData1, _onError, _userData2 );
                    
                    
                    
                    return 0;
                }
                // Seven values means the error callback is given but its user data is not. The
                // shorter C# overload is called.
                if(gen_param_count == 7&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<ResourceLoad.OnSuccess>(L, 5)&& translator.Assignable<object>(L, 6)&& translator.Assignable<ResourceLoad.OnError>(L, 7)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 5);
                    object _userData1 = translator.GetObject(L, 6, typeof(object));
                    ResourceLoad.OnError _onError = translator.GetDelegate<ResourceLoad.OnError>(L, 7);
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, _assetName, _onSuccess, _userData1, _onError );
                    
                    
                    
                    return 0;
                }
                // Six values means only the success callback and its user data are given.
                if(gen_param_count == 6&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<ResourceLoad.OnSuccess>(L, 5)&& translator.Assignable<object>(L, 6)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 5);
                    object _userData1 = translator.GetObject(L, 6, typeof(object));
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, _assetName, _onSuccess, _userData1 );
                    
                    
                    
                    return 0;
                }
                // Five values means the success callback is given without any user data.
                if(gen_param_count == 5&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)&& translator.Assignable<ResourceLoad.OnSuccess>(L, 5)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    ResourceLoad.OnSuccess _onSuccess = translator.GetDelegate<ResourceLoad.OnSuccess>(L, 5);
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, _assetName, _onSuccess );
                    
                    
                    
                    return 0;
                }
                // Four values means the three strings only, with no callbacks.
                if(gen_param_count == 4&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 4) || LuaAPI.lua_type(L, 4) == LuaTypes.LUA_TSTRING)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    string _assetName = LuaAPI.lua_tostring(L, 4);
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, _assetName );
                    
                    
                    
                    return 0;
                }
                // Three values means only an id and a bundle name. The asset name is filled with
                // String.Empty, so obj:StopLoadResource("a", "b") calls StopLoadResource("a", "b",
                // "").
                if(gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING)) 
                {
                    string _uniqueId = LuaAPI.lua_tostring(L, 2);
                    string _assetBundleName = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.StopLoadResource( _uniqueId, _assetBundleName, System.String.Empty );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached only when no branch matched, for example when Lua passes only an id
            // (a stack of 2), passes more than 8 values, or puts a number in a string slot. It
            // sits outside the try, so it reports a bad call rather than a C# exception.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to ResourceLoad.AsyncLoadInterface.StopLoadResource!");
        }
        
        /// <summary>
        /// Static getter: it reads no receiver, because Lua calls it on the type table. It pushes
        /// whatever the C# Instance property returns.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Instance(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, ResourceLoad.AsyncLoadInterface.Instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One value is returned, namely the pushed instance. On an exception the catch raises
            // a Lua error before this line is reached.
            return 1;
        }
        
        /// <summary>
        /// Instance getter for obj.IsLog. The receiver is in slot 1, and the bool is pushed as a
        /// Lua boolean.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_IsLog(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.IsLog);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Instance setter for obj.IsLog = v. The receiver is in slot 1 and the assigned value in
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_IsLog(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    ResourceLoad.AsyncLoadInterface gen_to_be_invoked = (ResourceLoad.AsyncLoadInterface)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: nil and false become false, and any other
                // value, including 0, becomes true.
                gen_to_be_invoked.IsLog = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A setter leaves nothing on the stack for Lua, so it returns 0.
            return 0;
        }
    }
}
