/*
 * Exposes AnimationObject to Lua through xLua, so that scripts can build one from an
 * AnimationComponent, call its twelve methods and read or write its properties. __Register runs
 * once per Lua state and puts each static callback into the method, getter or setter table for the
 * type, plus a constructor on the class table. Every callback looks up the ObjectTranslator for
 * the calling state, takes the target object from stack slot 1, reads later slots as arguments and
 * pushes any result. The return value is the number of results left on the stack. Any C# exception
 * is caught and raised in Lua as an error string.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Has no instance state of its own; every callback is static and receives everything through
    /// the Lua state pointer it is given.
    /// </summary>
    public class AnimationObjectWrap
    {
        
        public AnimationObjectWrap()
        {
        }
        
        
        
        /// <summary>
        /// Must run before Lua can use AnimationObject in this state; the Begin and End calls for
        /// the object and for the class each come as a pair, with the registrations placed between
        /// them.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // Each Lua state has its own translator, so it is looked up from L rather than kept in
            // a field.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type ty = typeof(AnimationObject);
            // The 12, 7 and 4 match the numbers of RegisterFunc calls below that go to slots -3,
            // -2 and -1, so adding or removing a member means changing these counts as well.
            Utils.BeginObjectRegister(ty, L, translator, 0, 12, 7, 4, -1);
            // Slot -3 is the method table, as the _m_ prefixes on the callbacks registered to it
            // show.
            Utils.RegisterFunc(L, -3, "IsAnimationPlay", _m_IsAnimationPlay);
            Utils.RegisterFunc(L, -3, "AddAniClip", _m_AddAniClip);
            Utils.RegisterFunc(L, -3, "RemoveAniClip", _m_RemoveAniClip);
            Utils.RegisterFunc(L, -3, "GetAnimation", _m_GetAnimation);
            Utils.RegisterFunc(L, -3, "SetAttachGameObject", _m_SetAttachGameObject);
            Utils.RegisterFunc(L, -3, "Update", _m_Update);
            Utils.RegisterFunc(L, -3, "PlayAnimation", _m_PlayAnimation);
            Utils.RegisterFunc(L, -3, "PlayBackAnimation", _m_PlayBackAnimation);
            Utils.RegisterFunc(L, -3, "PauseAnimation", _m_PauseAnimation);
            Utils.RegisterFunc(L, -3, "GetClipLength", _m_GetClipLength);
            Utils.RegisterFunc(L, -3, "ExsitAnimation", _m_ExsitAnimation);
            Utils.RegisterFunc(L, -3, "Release", _m_Release);
            // Slot -2 takes the property getters; seven properties are readable from Lua,
            // including CurQueuedAnimationState, AnimComp and PreAnimName, which have no setter
            // here.
            Utils.RegisterFunc(L, -2, "LockAnimation", _g_get_LockAnimation);
            Utils.RegisterFunc(L, -2, "CurQueuedAnimationState", _g_get_CurQueuedAnimationState);
            Utils.RegisterFunc(L, -2, "AnimComp", _g_get_AnimComp);
            Utils.RegisterFunc(L, -2, "AnimCullType", _g_get_AnimCullType);
            Utils.RegisterFunc(L, -2, "AnimName", _g_get_AnimName);
            Utils.RegisterFunc(L, -2, "PreAnimName", _g_get_PreAnimName);
            Utils.RegisterFunc(L, -2, "Visible", _g_get_Visible);
            // Slot -1 takes the setters; only four properties are writable from Lua, so assigning
            // to another property name has no setter registered for it.
            Utils.RegisterFunc(L, -1, "LockAnimation", _s_set_LockAnimation);
            Utils.RegisterFunc(L, -1, "AnimCullType", _s_set_AnimCullType);
            Utils.RegisterFunc(L, -1, "AnimName", _s_set_AnimName);
            Utils.RegisterFunc(L, -1, "Visible", _s_set_Visible);
            // All five extra arguments are null, so no further meta or index hooks are added
            // beyond the tables filled above.
            Utils.EndObjectRegister(ty, L, translator, null, null, 
                null, null, null);
            // The class table gets only the constructor; the zero counts mean no static fields or
            // methods are registered between this call and EndClassRegister.
            Utils.BeginClassRegister(ty, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(ty, L, translator);
        }
        
        /// <summary>
        /// The attribute marks the method as a native callback, which ahead-of-time compiled builds
        /// need before a static method can be handed to Lua as a C function.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Requires exactly two stack slots with an AnimationComponent in slot 2; slot 1 is
                // not read. For example, a call with no argument leaves top at 1 and falls through
                // to the invalid arguments error.
                if(LuaAPI.lua_gettop(L) == 2 && translator.Assignable<AnimationComponent>(L, 2))
                {
                    AnimationComponent component = (AnimationComponent)translator.GetObject(L, 2, typeof(AnimationComponent));
                    AnimationObject gen_ret = new AnimationObject(component);
                    translator.Push(L, gen_ret);
                        
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                // The exception is turned into a string and appended, so the Lua error text
                // carries the C# exception's type and message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument check above fails, since the successful path returns
            // 1 from inside the try.
            return LuaAPI.luaL_error(L, "invalid arguments to AnimationObject constructor!");
        }
        
        /// <summary>
        /// Pushes the boolean from IsAnimationPlay and returns 1, so Lua receives exactly one
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAnimationPlay(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The target is taken from slot 1, which is where it lands when Lua uses colon
                // syntax such as obj:IsAnimationPlay(); if slot 1 holds another type, the cast
                // throws and the catch reports it.
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    bool gen_ret = gen_to_be_invoked.IsAnimationPlay(  );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a clip in slot 2 and a name in slot 3, with no type check; this method has only
        /// one form, so it never reaches an invalid arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddAniClip(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    // If the translator returns an object that is not an AnimationClip, this cast
                    // throws and the catch turns it into a Lua error.
                    UnityEngine.AnimationClip clip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
                    // The name is read without a type check, so Lua converts a number in slot 3 to
                    // its string form.
                    string name = LuaAPI.lua_tostring(L, 3);
                    
                    gen_to_be_invoked.AddAniClip( clip, name );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes the clip to remove from slot 2 and returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveAniClip(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    // Read the same way as in AddAniClip, so the clip object passed to both calls
                    // reaches AnimationObject unchanged in type.
                    UnityEngine.AnimationClip clip = (UnityEngine.AnimationClip)translator.GetObject(L, 2, typeof(UnityEngine.AnimationClip));
                    
                    gen_to_be_invoked.RemoveAniClip( clip );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns one value, the UnityEngine.Animation from GetAnimation, pushed as a Lua
        /// reference through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    UnityEngine.Animation gen_ret = gen_to_be_invoked.GetAnimation(  );
                    // Push is the translator's general path, used for any object result.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes the GameObject from slot 2 and passes it to SetAttachGameObject; it returns no
        /// values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetAttachGameObject(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    // A slot 2 value that the translator does not return as a GameObject makes the
                    // cast throw, which ends in a Lua error.
                    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    
                    gen_to_be_invoked.SetAttachGameObject( go );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls Update on the target with no arguments and returns no values; it only runs when
        /// Lua calls it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Update(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    // Any exception thrown during Update is caught below and becomes a Lua error,
                    // not a C# crash.
                    gen_to_be_invoked.Update(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses among four overloads by argument count and type, tried in the order 1, 5, 4 and
        /// 3 stack slots including the target. Example: obj:PlayAnimation("run", 1.5) gives a top
        /// of 3 with a string and a number, so only the last branch matches.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            // With only the target on the stack, the no-argument overload is called.
            if (LuaAPI.lua_gettop(L) == 1)
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    
                    gen_to_be_invoked.PlayAnimation(  );
                    
                    
                    
                    return 0;
                }
            }
            
            // The name slot accepts nil as well as a string, the speed must be a Lua number and
            // the fifth slot must be a real boolean; for example nil or 0 in slot 5 fails here
            // and, because the top is 5, no later branch matches either.
            if ((LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.WrapMode>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN)
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    // A nil in slot 2 passed the check above, so it is read here as whatever
                    // lua_tostring yields for nil.
                    string animName = LuaAPI.lua_tostring(L, 2);
                    // Lua numbers are doubles, so the speed is narrowed to float; 1.5 stays 1.5,
                    // but values with more precision than a float can hold are rounded.
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    // The wrap mode is read through the translator because the check above used
                    // Assignable rather than a plain Lua type test.
                    UnityEngine.WrapMode mode;translator.Get(L, 4, out mode);
                    bool bUseCrossFade = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.PlayAnimation( animName, nAniPlaySpeed, mode, bUseCrossFade );
                    
                    
                    
                    return 0;
                }
            }
            
            // Matches the same first three arguments as the five-slot branch but without the
            // crossfade flag, so this call does not pass bUseCrossFade.
            if ((LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.WrapMode>(L, 4))
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.WrapMode mode;translator.Get(L, 4, out mode);
                    
                    gen_to_be_invoked.PlayAnimation( animName, nAniPlaySpeed, mode );
                    
                    
                    
                    return 0;
                }
            }
            
            // With three slots only a name or nil and a speed are passed; a non-number speed here,
            // such as a string like "1", fails the type test and leads to the invalid arguments
            // error.
            if (LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PlayAnimation( animName, nAniPlaySpeed );
                    
                    
                    
                    return 0;
                }
            }
            
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack count or argument types fit none of the four forms, for
            // example two slots or a speed passed as a string.
            return LuaAPI.luaL_error(L, "invalid arguments to AnimationObject.PlayAnimation!");
        }
        
        /// <summary>
        /// Works like PlayAnimation but has no one-slot form, so obj:PlayBackAnimation() with no
        /// arguments reaches the invalid arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PlayBackAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            // Same checks as the five-slot PlayAnimation branch: a string or nil name, a number, a
            // WrapMode and a strict boolean.
            if (LuaAPI.lua_gettop(L) == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.WrapMode>(L, 4) && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TBOOLEAN)
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.WrapMode mode;translator.Get(L, 4, out mode);
                    bool bUseCrossFade = LuaAPI.lua_toboolean(L, 5);
                    
                    gen_to_be_invoked.PlayBackAnimation( animName, nAniPlaySpeed, mode, bUseCrossFade );
                    
                    
                    
                    return 0;
                }
            }
            
            // Four slots call the overload without the crossfade flag; slot 4 must pass the
            // WrapMode assignability check.
            if ((LuaAPI.lua_gettop(L) == 4 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && translator.Assignable<UnityEngine.WrapMode>(L, 4))
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    UnityEngine.WrapMode mode;translator.Get(L, 4, out mode);
                    
                    gen_to_be_invoked.PlayBackAnimation( animName, nAniPlaySpeed, mode );
                    
                    
                    
                    return 0;
                }
            }
            
            // Three slots pass only the name and the speed, with the speed narrowed from double to
            // float as above.
            if (LuaAPI.lua_gettop(L) == 3 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
            {
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    float nAniPlaySpeed = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    gen_to_be_invoked.PlayBackAnimation( animName, nAniPlaySpeed );
                    
                    
                    
                    return 0;
                }
            }
            
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Only argument sets matching none of the three forms arrive here; exceptions inside a
            // matched overload are reported by the catch instead.
            return LuaAPI.luaL_error(L, "invalid arguments to AnimationObject.PlayBackAnimation!");
        }
        
        /// <summary>
        /// Reads the pause flag with lua_toboolean and does no type check, so this method never
        /// reports invalid arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PauseAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    // By Lua truth rules only nil and false give false, so a missing argument
                    // means false and a number such as 0 means true.
                    bool bPause = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.PauseAnimation( bPause );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads the clip name from slot 2 and returns one number, the clip length.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetClipLength(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    
                    float gen_ret = gen_to_be_invoked.GetClipLength( animName );
                    // The float result is widened to a Lua number, so no precision is lost on the
                    // way back.
                    LuaAPI.lua_pushnumber(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes whether ExsitAnimation reports the named animation, as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ExsitAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    string animName = LuaAPI.lua_tostring(L, 2);
                    
                    // The name is passed as lua_tostring returned it, so a nil or missing name
                    // reaches ExsitAnimation with no check here.
                    bool gen_ret = gen_to_be_invoked.ExsitAnimation( animName );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                        
                    
                    
                    
                    return 1;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls Release on the target and returns no values; the wrapper does nothing more after
        /// it, and the Lua-side reference stays usable as a value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Release(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                
                
                {
                    
                    gen_to_be_invoked.Release(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        
        /// <summary>
        /// Property getters share one shape: fetch the target from slot 1, push one value, and
        /// return 1 after the try block.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LockAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // Pushed as a Lua boolean rather than a wrapped object.
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.LockAnimation);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Readable from Lua but not writable, since no setter is registered for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_CurQueuedAnimationState(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // Pushed through the general translator path as an object reference.
                translator.Push(L, gen_to_be_invoked.CurQueuedAnimationState);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Exposes the AnimationComponent held by the target; getter only, with no matching setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AnimComp(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.AnimComp);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the culling type as one Lua value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AnimCullType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // Uses a push made for AnimationCullingType in place of the general Push, the
                // counterpart of the translator.Get used in its setter.
                translator.PushUnityEngineAnimationCullingType(L, gen_to_be_invoked.AnimCullType);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the current animation name as a Lua string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AnimName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // The string is pushed as the property returns it, with no check or default value.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.AnimName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Getter only; Lua can read the previous animation name but has no setter to change it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_PreAnimName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.PreAnimName);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the Visible flag as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Visible(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushboolean(L, gen_to_be_invoked.Visible);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters share one shape: target from slot 1, new value from slot 2, and return 0 because
        /// nothing is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LockAnimation(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // lua_toboolean does no type check, so any value other than nil or false in slot
                // 2, such as 0 or "", sets the lock to true.
                gen_to_be_invoked.LockAnimation = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes the culling type from slot 2 through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AnimCullType(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // The translator's Get with an out parameter converts the Lua value to the enum;
                // any exception it throws is caught below.
                UnityEngine.AnimationCullingType gen_value;translator.Get(L, 2, out gen_value);
                gen_to_be_invoked.AnimCullType = gen_value;
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns the name from slot 2 directly to AnimName.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AnimName(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // No type check is made, so a number in slot 2 is stored as its string form.
                gen_to_be_invoked.AnimName = LuaAPI.lua_tostring(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Writes Visible from slot 2 using Lua truth rules.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Visible(IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                AnimationObject gen_to_be_invoked = (AnimationObject)translator.FastGetCSObj(L, 1);
                // As with LockAnimation, assigning nil sets false and any other value other than
                // false sets true.
                gen_to_be_invoked.Visible = LuaAPI.lua_toboolean(L, 2);
            } catch(Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Returns 0 because a setter leaves no results for Lua.
            return 0;
        }
        
		
		
		
		
    }
}
