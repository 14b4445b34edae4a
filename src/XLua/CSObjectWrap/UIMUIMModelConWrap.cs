/*
 * Exposes UI.MUI.MModelCon to Lua scripts through xLua. A registration routine fills the Lua-side
 * method, getter and setter tables for instances and installs a constructor on the class table,
 * and each table entry points at one static callback below. Every callback takes the same path:
 * look up the ObjectTranslator for the calling Lua state, read the target object from stack slot 1
 * and any arguments from the slots after it, and forward the call or field access to the C#
 * object. It then pushes any result and returns how many values it pushed. A C# exception inside
 * any callback is caught and raised as a Lua error, and __Register has to run on a Lua state
 * before that state can use the tables it fills.
 */
using XLua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds only static callbacks plus __Register and keeps no per-object or per-state data; each
    /// callback recovers what it needs from L.
    /// </summary>
    public class UIMUIMModelConWrap 
    {
        
        /// <summary>
        /// Empty, since the class has no fields to initialise.
        /// </summary>
        public UIMUIMModelConWrap()
        {
        }
        
        
        
        
        
        /// <summary>
        /// Builds the bindings for the Lua state L, in a fixed order. BeginObjectRegister leaves
        /// the instance tables on the stack, and the RegisterFunc calls fill them by relative stack
        /// position. EndObjectRegister then closes the instance side, and only after that does the
        /// class side open and close.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The translator tied to this Lua state maps C# objects to Lua values; each callback
            // looks it up again from L rather than keeping it anywhere.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.MUI.MModelCon);
            // The numbers size the instance registration: 0 metamethods, 3 methods, 16 getters and
            // 16 setters, which is exactly how many RegisterFunc calls of each kind follow.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 16, 16, -1);
            
            // Offset -3 addresses the method table left by BeginObjectRegister; these methods are
            // called from Lua as obj:Name(...), so the instance lands in slot 1.
            Utils.RegisterFunc(L, -3, "TryRefreshRenderTexture", _m_TryRefreshRenderTexture);
            
            Utils.RegisterFunc(L, -3, "SetRenderCameraState", _m_SetRenderCameraState);
            
            Utils.RegisterFunc(L, -3, "SetModel", _m_SetModel);
            
			
			// Offset -2 addresses the getter table. Each vector-like field is exposed both whole
			// (modelPos) and per component (modelPosX and so on), and each component entry reads
			// its own C# member rather than splitting the whole value here.
			Utils.RegisterFunc(L, -2, "mRenderCamera", _g_get_mRenderCamera);
            
			Utils.RegisterFunc(L, -2, "renderTexture", _g_get_renderTexture);
            
			Utils.RegisterFunc(L, -2, "modelPos", _g_get_modelPos);
            
			Utils.RegisterFunc(L, -2, "modelPosX", _g_get_modelPosX);
            
			Utils.RegisterFunc(L, -2, "modelPosY", _g_get_modelPosY);
            
			Utils.RegisterFunc(L, -2, "modelPosZ", _g_get_modelPosZ);
            
			Utils.RegisterFunc(L, -2, "modelRotation", _g_get_modelRotation);
            
			Utils.RegisterFunc(L, -2, "modelRotationX", _g_get_modelRotationX);
            
			Utils.RegisterFunc(L, -2, "modelRotationY", _g_get_modelRotationY);
            
			Utils.RegisterFunc(L, -2, "modelRotationZ", _g_get_modelRotationZ);
            
			Utils.RegisterFunc(L, -2, "modelRotationW", _g_get_modelRotationW);
            
			Utils.RegisterFunc(L, -2, "modelLocalScale", _g_get_modelLocalScale);
            
			Utils.RegisterFunc(L, -2, "modelLocalScaleX", _g_get_modelLocalScaleX);
            
			Utils.RegisterFunc(L, -2, "modelLocalScaleY", _g_get_modelLocalScaleY);
            
			Utils.RegisterFunc(L, -2, "modelLocalScaleZ", _g_get_modelLocalScaleZ);
            
			Utils.RegisterFunc(L, -2, "cameraCullingMask", _g_get_cameraCullingMask);
            
			
			// Offset -1 addresses the setter table; every getter name above has a setter under the
			// same name, so all sixteen fields can be written from Lua.
			Utils.RegisterFunc(L, -1, "mRenderCamera", _s_set_mRenderCamera);
            
			Utils.RegisterFunc(L, -1, "renderTexture", _s_set_renderTexture);
            
			Utils.RegisterFunc(L, -1, "modelPos", _s_set_modelPos);
            
			Utils.RegisterFunc(L, -1, "modelPosX", _s_set_modelPosX);
            
			Utils.RegisterFunc(L, -1, "modelPosY", _s_set_modelPosY);
            
			Utils.RegisterFunc(L, -1, "modelPosZ", _s_set_modelPosZ);
            
			Utils.RegisterFunc(L, -1, "modelRotation", _s_set_modelRotation);
            
			Utils.RegisterFunc(L, -1, "modelRotationX", _s_set_modelRotationX);
            
			Utils.RegisterFunc(L, -1, "modelRotationY", _s_set_modelRotationY);
            
			Utils.RegisterFunc(L, -1, "modelRotationZ", _s_set_modelRotationZ);
            
			Utils.RegisterFunc(L, -1, "modelRotationW", _s_set_modelRotationW);
            
			Utils.RegisterFunc(L, -1, "modelLocalScale", _s_set_modelLocalScale);
            
			Utils.RegisterFunc(L, -1, "modelLocalScaleX", _s_set_modelLocalScaleX);
            
			Utils.RegisterFunc(L, -1, "modelLocalScaleY", _s_set_modelLocalScaleY);
            
			Utils.RegisterFunc(L, -1, "modelLocalScaleZ", _s_set_modelLocalScaleZ);
            
			Utils.RegisterFunc(L, -1, "cameraCullingMask", _s_set_cameraCullingMask);
            
			
			// Closes the instance side; the five nulls supply no extra indexing callbacks, so
			// lookups on an instance go through the tables filled above.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Opens the class table with __CreateInstance as its constructor, so calling the class
            // from Lua runs that callback; the zero counts mean no static getters or setters,
            // which is why nothing is registered before EndClassRegister.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
            
			
			
			
			// Pairs with BeginClassRegister above and finishes the class table with the same
			// translator.
			Utils.EndClassRegister(type, L, translator);
            
        }
        
		
		
		/// <summary>
		/// Builds a new MModelCon when Lua calls the class table and pushes it back as the single
		/// return value; a call with no arguments is the only form it accepts.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            
			try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                // When the class table is called, slot 1 holds the class table itself, so a stack
                // top of 1 means no user arguments. MModelCon() gives top 1 and constructs, while
                // MModelCon(5) gives top 2, skips this branch and reaches the invalid-arguments
                // error below.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    UI.MUI.MModelCon gen_ret = new UI.MUI.MModelCon();
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
			} catch(System.Exception gen_e) {
				// An exception from the constructor or from Push becomes a Lua error whose message
				// is "c# exception:" followed by the exception text.
				return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached only when the argument count check failed; no object has been created on
            // this path.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.MUI.MModelCon constructor!");
            
        }
        
        
        /// <summary>
        /// Calls TryRefreshRenderTexture on the instance in slot 1. Nothing else on the stack is
        /// read, so extra Lua arguments are ignored rather than rejected.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TryRefreshRenderTexture(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                // Slot 1 must hold the MModelCon being called on. A value of another C# type fails
                // the cast, and a null gets past the cast but throws at the call below; either way
                // the catch turns it into a Lua error.
                UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.TryRefreshRenderTexture(  );
                    

                    
                    
                    // Pushes nothing, so the Lua call returns no values.
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards three vectors to SetRenderCameraState, read positionally from slots 2, 3 and 4
        /// in the order position, rotation, scale.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetRenderCameraState(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // The rotation argument is read as a Vector3, not a Quaternion, so Lua passes
                    // three components for it here, unlike the modelRotation field.
                    UnityEngine.Vector3 _pos;translator.Get(L, 2, out _pos);
                    UnityEngine.Vector3 _rot;translator.Get(L, 3, out _rot);
                    UnityEngine.Vector3 _scale;translator.Get(L, 4, out _scale);
                    
                    gen_to_be_invoked.SetRenderCameraState( _pos, _rot, _scale );
                    

                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Hands a GameObject from Lua to SetModel and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetModel(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
                UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // GetObject converts slot 2 toward GameObject, and the explicit cast throws if
                    // the result is some other type; SetModel is then never called and the catch
                    // reports a Lua error.
                    UnityEngine.GameObject _Asset = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.SetModel( _Asset );
                    

                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter for mRenderCamera, which the matching setter types as UI.MUI.MCamera; it goes out
        /// through the general-purpose Push.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mRenderCamera(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.mRenderCamera);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Each getter returns 1 after the try block because exactly one value was pushed; the
            // error path returns from inside the catch instead.
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_renderTexture(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    translator.Push(L, gen_to_be_invoked.renderTexture);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// modelPos goes out through the Vector3-specific push. Vector3 is a struct, so Lua
        /// receives a copy, and changing that copy does not reach the C# object; to update it,
        /// assign the whole value back through the modelPos setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelPos(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    translator.PushUnityEngineVector3(L, gen_to_be_invoked.modelPos);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// The float component is widened to a Lua number (a double) on push, which loses no
        /// precision in this direction.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelPosX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelPosX);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelPosY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelPosY);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelPosZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelPosZ);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed as a Quaternion through its own push routine; the four components can also be
        /// read one by one through modelRotationX to modelRotationW.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelRotation(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    translator.PushUnityEngineQuaternion(L, gen_to_be_invoked.modelRotation);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelRotationX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelRotationX);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelRotationY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelRotationY);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelRotationZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelRotationZ);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// W is the fourth Quaternion component and has no counterpart among the position or scale
        /// fields, which stop at Z.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelRotationW(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelRotationW);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Scale travels as a Vector3 struct like modelPos, so the Lua side holds a copy rather
        /// than a live view.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelLocalScale(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    translator.PushUnityEngineVector3(L, gen_to_be_invoked.modelLocalScale);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelLocalScaleX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelLocalScaleX);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelLocalScaleY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelLocalScaleY);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_modelLocalScaleZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.modelLocalScaleZ);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushed with xlua_pushinteger, so Lua sees an integer rather than the plain numbers used
        /// for the float fields above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_cameraCullingMask(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.cameraCullingMask);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter for mRenderCamera; the new value comes from slot 2, after the instance in slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mRenderCamera(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // GetObject converts slot 2 toward MCamera, and the cast rejects any other
                    // type. The assignment happens only if the cast succeeds, so a failed set
                    // leaves the previous value in place.
                    gen_to_be_invoked.mRenderCamera = (UI.MUI.MCamera)translator.GetObject(L, 2, typeof(UI.MUI.MCamera));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing and return 0.
            return 0;
        }
        
        /// <summary>
        /// Same pattern as mRenderCamera, with the value cast to UnityEngine.RenderTexture before
        /// it is stored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_renderTexture(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.renderTexture = (UnityEngine.RenderTexture)translator.GetObject(L, 2, typeof(UnityEngine.RenderTexture));
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelPos(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                // The whole Vector3 is read into a local before the assignment, so an exception
                // while reading leaves modelPos unchanged.
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.modelPos = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelPosX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // lua_tonumber yields a double that is narrowed to float, so 0.1 from Lua is
                    // stored as roughly 0.100000001. A numeric string such as "2.5" converts to
                    // 2.5. Under standard Lua rules any other non-number reads as 0, so modelPosX
                    // would be set to 0 instead of raising an error.
                    gen_to_be_invoked.modelPosX = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelPosY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // Same double-to-float narrowing and 0-for-non-number result as modelPosX.
                    gen_to_be_invoked.modelPosY = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelPosZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.modelPosZ = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelRotation(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                // A full Quaternion is read from slot 2 and stored as given; this wrapper does not
                // normalise it.
                UnityEngine.Quaternion gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.modelRotation = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelRotationX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // Writes one rotation component through the same narrowing as modelPosX, so a
                    // non-number from Lua becomes 0.
                    gen_to_be_invoked.modelRotationX = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelRotationY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.modelRotationY = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelRotationZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.modelRotationZ = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelRotationW(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // W is set on its own; nothing here adjusts the other three components to keep
                    // the rotation at unit length.
                    gen_to_be_invoked.modelRotationW = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelLocalScale(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                // Reads a whole Vector3 from slot 2 exactly as the modelPos setter does, and
                // assigns it only after the read succeeds.
                UnityEngine.Vector3 gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.modelLocalScale = gen_value;
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelLocalScaleX(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // Per-axis scale uses the same float narrowing; a value of 0, including one
                    // produced from a non-number, is written as is, with no guard here against a
                    // zero scale.
                    gen_to_be_invoked.modelLocalScaleX = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelLocalScaleY(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.modelLocalScaleY = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_modelLocalScaleZ(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    gen_to_be_invoked.modelLocalScaleZ = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_cameraCullingMask(System.IntPtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				UI.MUI.MModelCon gen_to_be_invoked = (UI.MUI.MModelCon)translator.FastGetCSObj(L, 1);
                    // xlua_tointeger reads slot 2 as an integer and assigns it unchanged; no range
                    // or bit check is applied here.
                    gen_to_be_invoked.cameraCullingMask = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
    }
}
