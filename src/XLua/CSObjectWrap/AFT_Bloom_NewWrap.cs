/*
 * Exposes AFT_Bloom_New to Lua: __Register installs a constructor plus a getter and a setter for
 * each of nine instance fields, and each callback moves one value between the Lua stack and a C#
 * field. Every accessor follows the same path: it finds the ObjectTranslator for the Lua state L,
 * takes the instance from stack slot 1, then either pushes the field (getter, one result) or
 * writes slot 2 into the field (setter, no results). Plain numbers use the raw Lua number and
 * integer calls, while the two nested types and the shader go through the translator. Any C#
 * exception inside a callback is caught and raised in Lua as an error message instead of escaping
 * into native code.
 */
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state, so each callback looks up the translator
    /// again from the L it receives.
    /// </summary>
    public class AFT_Bloom_NewWrap
    {
        /// <summary>
        /// Binds every callback below to its Lua-visible name for the given state; the names in the
        /// string literals are exactly what Lua scripts must use.
        /// </summary>
        public static void __Register(IntPtr L)
        {
        	// The translator is per Lua state, so it is fetched from L rather than cached, which
        	// keeps this working when several states exist.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(AFT_Bloom_New);
			// The last two counts, 9 and 9, match the nine getter and nine setter registrations
			// that follow; adding or removing a field means updating both the counts and the
			// lists.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 9, 9);
			
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "quse", _g_get_quse);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bhd", _g_get_bhd);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "threshhold", _g_get_threshhold);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "intensity", _g_get_intensity);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "blurSize", _g_get_blurSize);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "resolution", _g_get_resolution);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "blurIterations", _g_get_blurIterations);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "blurType", _g_get_blurType);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fastBloomShader", _g_get_fastBloomShader);
            
			// Setters reuse the same nine names as the getters, so reading and assigning a field
			// from Lua use one identical key.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "quse", _s_set_quse);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bhd", _s_set_bhd);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "threshhold", _s_set_threshhold);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "intensity", _s_set_intensity);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "blurSize", _s_set_blurSize);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "resolution", _s_set_resolution);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "blurIterations", _s_set_blurIterations);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "blurType", _s_set_blurType);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fastBloomShader", _s_set_fastBloomShader);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

			// Passes __CreateInstance as the constructor for the class table; no static getters or
			// setters are added.
			Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        /// <summary>
        /// The attribute lets native Lua call this static method under ahead-of-time compilation;
        /// every callback in the class carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// When Lua calls the class as a constructor, slot 1 holds the class itself, so a
				// stack size of exactly 1 means no constructor arguments were given; for example a
				// call with one extra argument gives size 2 and falls through to the
				// invalid-arguments error.
				if (LuaDLL.Lua.lua_gettop(L) == 1)
				{
					AFT_Bloom_New obj = new AFT_Bloom_New();
					// Pushes the new object onto the Lua stack, and the return of 1 tells Lua that
					// one result is waiting there.
					translator.Push(L, obj);
					return 1;
				}
			}
			catch(System.Exception e)
			{
				// Turns the exception, including its message and stack trace text, into a Lua
				// error so the script sees the failure.
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
			}
			// Reached only when the argument count check fails, since a successful construction
			// returns earlier.
			return LuaDLL.Lua.luaL_error(L, "invalid arguments to AFT_Bloom_New constructor!");
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_quse(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Slot 1 is the object the field is read from; if it is not an AFT_Bloom_New the
                // cast throws, and a null instance makes the field read throw, and the catch below
                // reports either one as a Lua error.
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // The float field is widened to a Lua number, so no precision is lost on the way
                // out.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.quse);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 1 because the getter leaves exactly one value, the field, on the stack.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_bhd(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Same pattern as the quse getter: the float is pushed as a Lua number.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.bhd);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_threshhold(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Pushes the current threshhold value as a Lua number for the caller.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.threshhold);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_intensity(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Pushes intensity as a Lua number; the value is not checked or clamped here.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.intensity);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_blurSize(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Pushes blurSize unchanged; any range rules would have to live in AFT_Bloom_New
                // itself.
                LuaDLL.Lua.lua_pushnumber(L, gen_to_be_invoked.blurSize);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_resolution(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // The nested Resolution type is not a plain number, so a dedicated translator push
                // method converts it for Lua.
                translator.PushAFT_Bloom_NewResolution(L, gen_to_be_invoked.resolution);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_blurIterations(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // blurIterations is pushed with the integer call, so Lua receives an integer
                // rather than a floating-point number.
                LuaDLL.Lua.xlua_pushinteger(L, gen_to_be_invoked.blurIterations);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_blurType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Like resolution, the nested BlurType value goes through its own translator push
                // method.
                translator.PushAFT_Bloom_NewBlurType(L, gen_to_be_invoked.blurType);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_fastBloomShader(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // The shader is pushed as a C# object reference that Lua can hold and pass back; a
                // null field reaches Lua as whatever the translator pushes for null.
                translator.Push(L, gen_to_be_invoked.fastBloomShader);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_quse(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value; lua_tonumber gives 0 for a value that is not a
                // number or numeric string, so assigning such a value stores 0, and the double is
                // narrowed to float, so for example 0.1 is stored as the nearest float.
                gen_to_be_invoked.quse = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0 because an assignment leaves no results for Lua.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_bhd(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Same conversion as quse: a non-numeric value becomes 0 and the result is
                // narrowed to float.
                gen_to_be_invoked.bhd = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_threshhold(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Stores the new threshhold with the same numeric conversion and no range check.
                gen_to_be_invoked.threshhold = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_intensity(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Stores the new intensity with the same numeric conversion as the other float
                // setters.
                gen_to_be_invoked.intensity = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_blurSize(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Stores blurSize with the same numeric conversion and no range check.
                gen_to_be_invoked.blurSize = (float)LuaDLL.Lua.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_resolution(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // The translator converts slot 2 into the nested Resolution type through the out
                // parameter before the field is assigned, so a conversion failure leaves the field
                // unchanged.
                AFT_Bloom_New.Resolution gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.resolution = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_blurIterations(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // The value is read with the integer call to match the int field, without the
                // float narrowing used by the other numeric setters.
                gen_to_be_invoked.blurIterations = LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_blurType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Converts slot 2 into the nested BlurType the same way as resolution, writing the
                // field only after the conversion returns.
                AFT_Bloom_New.BlurType gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.blurType = gen_value;
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_fastBloomShader(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                AFT_Bloom_New gen_to_be_invoked = (AFT_Bloom_New)translator.FastGetCSObj(L, 1);
                // Asks the translator for slot 2 as a Shader and casts the result before storing
                // it in the field.
                gen_to_be_invoked.fastBloomShader = (UnityEngine.Shader)translator.GetObject(L, 2, typeof(UnityEngine.Shader));
            } catch(System.Exception gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
