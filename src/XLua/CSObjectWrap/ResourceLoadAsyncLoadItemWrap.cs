/*
 * Exposes ResourceLoad.AsyncLoadItem to Lua scripts through xLua. __Register fills the per-object
 * tables with six methods, ten getters and eight setters, and fills the class table with the
 * constructor and the static AsyncLoadOperateComplete field; every other member is a callback that
 * Lua calls with the raw state pointer. Each callback finds the ObjectTranslator for that state,
 * reads the item from stack slot 1 when the member belongs to an instance, converts any argument,
 * calls into the item and pushes results. The int each callback returns is the number of values it
 * leaves for Lua. Each C# exception is caught and raised as a Lua error carrying the exception
 * text, so it does not cross into native Lua code.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state of its own; every value read or written lives
    /// on an AsyncLoadItem instance or in that type's static field.
    /// </summary>
    public class ResourceLoadAsyncLoadItemWrap 
    {
		/// <summary>
		/// Must run for a Lua state before scripts use AsyncLoadItem there. Lua resolves member
		/// names only against what is registered here, so a member the C# type has but this method
		/// does not list cannot be reached from Lua. ResObj and MainItem get getters but no
		/// setters, so scripts can read them and cannot assign them.
		/// </summary>
		public static void __Register(RealStatePtr L)
		{
            // The translator is tied to this Lua state; every callback below looks it up the same
            // way rather than keeping it in a field.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ResourceLoad.AsyncLoadItem);
			// The last three numbers equal the registrations that follow: six methods, ten getters
			// and eight setters, with zero metamethods. Adding or removing a registration means
			// changing the matching number.
			Utils.BeginObjectRegister(type, L, translator, 0, 6, 10, 8);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "LoadAllDepends", _m_LoadAllDepends);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Stop", _m_Stop);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Release", _m_Release);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeState", _m_ChangeState);
			
			// Ten getters: the eight fields that also get setters below, plus the read-only ResObj
			// and MainItem.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "ResObj", _g_get_ResObj);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "priority", _g_get_priority);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MainItem", _g_get_MainItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_ABMRootPath", _g_get_m_ABMRootPath);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_BundleName", _g_get_m_BundleName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_SubName", _g_get_m_SubName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_ResType", _g_get_m_ResType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_Bytes", _g_get_m_Bytes);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_SuccessFunc", _g_get_m_SuccessFunc);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_ErrorFunc", _g_get_m_ErrorFunc);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "priority", _s_set_priority);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_ABMRootPath", _s_set_m_ABMRootPath);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_BundleName", _s_set_m_BundleName);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_SubName", _s_set_m_SubName);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_ResType", _s_set_m_ResType);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_Bytes", _s_set_m_Bytes);
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_SuccessFunc", _s_set_m_SuccessFunc);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_ErrorFunc", _s_set_m_ErrorFunc);
            // The null arguments supply no extra handlers, so instance member lookup rests only on
            // the tables filled above.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// The static AsyncLoadOperateComplete field is registered on the class table, not the
			// object table, so Lua reads and writes it on the class itself and not through an
			// instance.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AsyncLoadOperateComplete", _g_get_AsyncLoadOperateComplete);
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AsyncLoadOperateComplete", _s_set_AsyncLoadOperateComplete);
            Utils.EndClassRegister(type, L, translator);
		}
        
		/// <summary>
		/// Builds a new item with the parameterless constructor. The only accepted call leaves
		/// exactly one value on the stack, which is the value the call to the class supplies. Any
		/// extra argument makes the count test fail and falls through to the invalid-arguments
		/// error below.
		/// </summary>
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Example: a Lua call with no arguments gives a count of 1 and returns the new
                // item, while a call with one argument gives 2 and reaches the error at the end.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
					ResourceLoad.AsyncLoadItem gen_ret = new ResourceLoad.AsyncLoadItem();
					// Push wraps the new object for Lua, and returning 1 tells Lua that one result
					// is on the stack.
					translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // The exception's full text becomes the Lua error message, so the script sees the
                // C# exception type and message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to ResourceLoad.AsyncLoadItem constructor!");
            
        }
        
        /// <summary>
        /// Lua calls this with the item in slot 1. Init, Release and ChangeState are called through
        /// an IAsyncloadItem cast, which reaches the method even when the class implements it
        /// explicitly for that interface.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 holds something that is not an AsyncLoadItem, the cast throws; if it
                // yields null, the call that follows throws. In both cases the catch turns the
                // exception into a Lua error.
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    
				{
					
					((ResourceLoad.IAsyncloadItem)gen_to_be_invoked).Init(  );
					
					

                    // Returning 0 means Init gives no values back to Lua.
                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Unlike Init, Start is called directly on the class without the interface cast. Any
        /// arguments after slot 1 are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Start(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    
				{
					
					gen_to_be_invoked.Start(  );
					
					

                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Follows the same pattern as Start: it reads the item from slot 1, calls the method
        /// directly and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_LoadAllDepends(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    
				{
					
					gen_to_be_invoked.LoadAllDepends(  );
					
					

                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Stop takes no arguments from Lua and returns nothing; any extra stack values are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Stop(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    
				{
					
					gen_to_be_invoked.Stop(  );
					
					

                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Release goes through the IAsyncloadItem cast, like Init, rather than a direct call.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Release(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    
				{
					
					((ResourceLoad.IAsyncloadItem)gen_to_be_invoked).Release(  );
					
					

                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Expects the item in slot 1 and the next state in slot 2, and returns no values.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeState(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                    // The translator converts the Lua value in slot 2 into an EAsyncloadState
                    // before ChangeState is called; a failure during that step is caught like any
                    // other exception.
                    ResourceLoad.EAsyncloadState _nextState;translator.Get(L, 2, out _nextState);
                    
				{
					
					((ResourceLoad.IAsyncloadItem)gen_to_be_invoked).ChangeState( _nextState );
					
					

                    return 0;
				}
				
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        
		
		
		//getter auto generated
		[MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_ResObj(RealStatePtr L)
        {
            // Getters read the item from slot 1 and push one value. Because the return of 1 sits
            // after the try, it is reached only when no exception was raised.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // PushAny chooses the conversion from the runtime type of ResObj rather than its
                // declared type.
                translator.PushAny(L, gen_to_be_invoked.ResObj);
                
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_priority(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // priority reaches Lua as an integer, not a float.
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.priority);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MainItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // MainItem can be read here but has no setter, so Lua cannot replace it.
                translator.Push(L, gen_to_be_invoked.MainItem);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Reads no instance from the stack, since the field is static; every item shares the same
        /// delegate value.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AsyncLoadOperateComplete(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                translator.Push(L, ResourceLoad.AsyncLoadItem.AsyncLoadOperateComplete);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_ABMRootPath(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // The string field is pushed as a Lua string.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.m_ABMRootPath);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_BundleName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.m_BundleName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_SubName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.m_SubName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_ResType(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // m_ResType is pushed as a wrapped System.Type object, not as a type name string.
                translator.Push(L, gen_to_be_invoked.m_ResType);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_Bytes(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // m_Bytes is pushed through the translator as a MemoryBuffer object.
                translator.Push(L, gen_to_be_invoked.m_Bytes);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_SuccessFunc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // The stored success delegate is pushed back to Lua through the translator.
                translator.Push(L, gen_to_be_invoked.m_SuccessFunc);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_m_ErrorFunc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // Mirrors the success getter, this time for the error delegate.
                translator.Push(L, gen_to_be_invoked.m_ErrorFunc);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
		
		//setter auto generated
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_priority(RealStatePtr L)
        {
            // Instance setters take the item from slot 1 and the new value from slot 2, push
            // nothing, and so return 0.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is read as a Lua integer and stored directly in priority.
                gen_to_be_invoked.priority = LuaAPI.xlua_tointeger(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Because there is no instance, the new value is read from slot 1, not slot 2. Example:
        /// assigning a Lua function to AsyncLoadOperateComplete on the class stores one delegate
        /// that every item then shares.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AsyncLoadOperateComplete(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // GetDelegate converts the Lua value into an OnAsyncLoadOperateComplete delegate
                // before it is stored in the static field.
                ResourceLoad.AsyncLoadItem.AsyncLoadOperateComplete = translator.GetDelegate<ResourceLoad.OnAsyncLoadOperateComplete>(L, 1);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_ABMRootPath(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // The value in slot 2 is read as a string and assigned as is.
                gen_to_be_invoked.m_ABMRootPath = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_BundleName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // Uses the same string conversion as m_ABMRootPath.
                gen_to_be_invoked.m_BundleName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_SubName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // Uses the same string conversion as the other string fields.
                gen_to_be_invoked.m_SubName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_ResType(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 toward System.Type, and the cast then makes it
                // assignable to the field.
                gen_to_be_invoked.m_ResType = (System.Type)translator.GetObject(L, 2, typeof(System.Type));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_Bytes(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted toward Memory.MemoryBuffer and cast before it is stored in
                // m_Bytes.
                gen_to_be_invoked.m_Bytes = (Memory.MemoryBuffer)translator.GetObject(L, 2, typeof(Memory.MemoryBuffer));
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_SuccessFunc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // A Lua function in slot 2 is converted into an OnAsyncLoadSuccess delegate and
                // stored on this item only.
                gen_to_be_invoked.m_SuccessFunc = translator.GetDelegate<ResourceLoad.OnAsyncLoadSuccess>(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_m_ErrorFunc(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                ResourceLoad.AsyncLoadItem gen_to_be_invoked = (ResourceLoad.AsyncLoadItem)translator.FastGetCSObj(L, 1);
                // A Lua function in slot 2 is converted into an OnAsyncLoadError delegate and
                // stored on this item only, just like the success callback.
                gen_to_be_invoked.m_ErrorFunc = translator.GetDelegate<ResourceLoad.OnAsyncLoadError>(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
