/*
 * Exposes the static members of UI.UICtrl.Tween.TwProDataCtrl to Lua scripts through xLua.
 * __Register builds a class table for the type, stores one native callback per static method in it
 * and sets a constructor callback, while the instance side gets no methods, getters or setters. On
 * each call a callback finds the ObjectTranslator for the calling Lua state, converts stack
 * arguments to C# values, calls the matching static method, pushes any result back and returns how
 * many values it left on the stack. A C# exception is caught and turned into a Lua error carrying
 * the exception text, so scripts see an ordinary Lua error.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using LuaAPI = XLua.LuaDLL.Lua;


    /// <summary>
    /// Holds only static callbacks and the registration entry point and keeps no state between
    /// calls; each callback fetches its translator again from the pool using the Lua state pointer
    /// it is given.
    /// </summary>
    public class UIUICtrlTweenTwProDataCtrlWrap
    {
        /// <summary>
        /// Constructor callback handed to BeginClassRegister below, so it runs when Lua calls the
        /// class table itself, as in TwProDataCtrl(). Lua passes the class table as the first
        /// argument of that call, which is why a stack height of exactly 1 means the script gave no
        /// constructor arguments.
        /// </summary>
        [XLua.MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            try {
                // The translator is looked up from the state pointer on every call, so object
                // conversion uses the mapping that belongs to the Lua state that made this call.
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only the argument-free form is accepted: TwProDataCtrl() leaves a height of 1
                // and builds an object, while TwProDataCtrl(5) leaves a height of 2, skips this
                // block and falls through to the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    UI.UICtrl.Tween.TwProDataCtrl gen_ret = new UI.UICtrl.Tween.TwProDataCtrl();
                    // Push wraps the new C# object as Lua userdata so the script can hold and pass
                    // it on; the return value of 1 tells Lua one result is on the stack.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Converting the exception here keeps it from escaping into native Lua code; the
                // message is the prefix followed by the exception's ToString text, which includes
                // its type, message and stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack-height check fails, in which case no object is created
            // and the Lua caller gets this error instead of a value.
            return LuaAPI.luaL_error(L, "invalid arguments to UI.UICtrl.Tween.TwProDataCtrl constructor!");
            
        }
        
        /// <summary>
        /// Takes two Lua values, a getter function at stack slot 1 and a setter function at slot 2,
        /// turns each into its C# delegate type and hands both to TwProDataCtrl.CreateFloatTwData,
        /// then pushes the FloatTwProData it returns. No argument count is checked, so values
        /// beyond slot 2 are ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateFloatTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    // GetDelegate converts the Lua value at slot 1 into a TweenProGetFunc<float>;
                    // when C# later invokes that delegate, the call goes back into the Lua
                    // function the script supplied.
                    TweenProGetFunc<float> _getFunc = translator.GetDelegate<TweenProGetFunc<float>>(L, 1);
                    // The roles are fixed by position: the value at slot 2 always becomes the
                    // setter, so a script that swaps the two arguments hands each function to the
                    // other role.
                    UI.UICtrl.Tween.FloatTwProData.FloatTwProSetFunc _setFunc = translator.GetDelegate<UI.UICtrl.Tween.FloatTwProData.FloatTwProSetFunc>(L, 2);
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateFloatTwData( _getFunc, _setFunc );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as the float factory above but for UnityEngine.Vector2: slot 1 becomes a
        /// TweenProGetFunc&lt;Vector2&gt;, slot 2 a Vct2TwProSetFunc, and the Vector2TwProData
        /// built from the pair is pushed back as one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateVector2TwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    TweenProGetFunc<UnityEngine.Vector2> _getFunc = translator.GetDelegate<TweenProGetFunc<UnityEngine.Vector2>>(L, 1);
                    UI.UICtrl.Tween.Vector2TwProData.Vct2TwProSetFunc _setFunc = translator.GetDelegate<UI.UICtrl.Tween.Vector2TwProData.Vct2TwProSetFunc>(L, 2);
                    
                        UI.UICtrl.Tween.Vector2TwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateVector2TwData( _getFunc, _setFunc );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads no arguments and pushes the TweenProData returned by the static factory. The stack
        /// height is never checked, so a call with extra Lua arguments still succeeds and the
        /// extras are simply left unused.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateTweenProData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.TweenProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateTweenProData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Accepts an object of type TwProDataBase, or any type derived from it, at slot 1 and
        /// returns its anchored position as a Vector2. Getters in this group take the base type,
        /// while the matching setter below takes the narrower Vector2TwProData.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAnchoredPosition_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    // GetObject converts the value at slot 1 toward the requested type; the cast
                    // to TwProDataBase lets any derived tween data object through to the static
                    // getter.
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        UnityEngine.Vector2 gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetAnchoredPosition( _tweenTarget );
                        // The Vector2 result is pushed through its dedicated method rather than
                        // the object-typed Push, so the struct is not boxed as an object on its
                        // way to Lua.
                        translator.PushUnityEngineVector2(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes the Vector2TwProData at slot 1 to TwProDataCtrl.SetAnchoredPosition and pushes
        /// nothing, which is why the callback returns 0 and the Lua call yields no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetAnchoredPosition_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    // The parameter type here is Vector2TwProData, the same type
                    // CreateAnchoredPositionTwData returns below, so an object from that factory
                    // fits this setter directly.
                    UI.UICtrl.Tween.Vector2TwProData _tweenTarget = (UI.UICtrl.Tween.Vector2TwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.Vector2TwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetAnchoredPosition( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no Lua arguments and pushes a Vector2TwProData. It is the two-component member of
        /// the anchored-position group; the X and Y factories that follow return FloatTwProData
        /// instead.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateAnchoredPositionTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.Vector2TwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateAnchoredPositionTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns one float. lua_pushnumber widens it to a Lua number, so a C# value of 0.5f
        /// arrives in Lua as exactly 0.5, while 0.1f arrives as the nearest double to that float,
        /// about 0.10000000149, rather than exactly 0.1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAnchoredPositionX_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetAnchoredPositionX( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes a FloatTwProData at slot 1, calls the static setter and returns no values. An
        /// exception thrown while converting or casting the argument, or inside the setter itself,
        /// is caught below and raised as a Lua error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetAnchoredPositionX_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    // The argument must be usable as FloatTwProData, the type produced by
                    // CreateAnchoredPositionXTwData, rather than the broader base type the X
                    // getter accepts.
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetAnchoredPositionX( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads nothing from the stack and pushes the FloatTwProData made by the static factory,
        /// which is the type SetAnchoredPositionX above expects as its argument.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateAnchoredPositionXTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateAnchoredPositionXTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Counterpart of the X getter for the Y component: a TwProDataBase object in slot 1, one
        /// float pushed as a Lua number, and a return count of 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAnchoredPositionY_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetAnchoredPositionY( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Counterpart of SetAnchoredPositionX for the Y component: a FloatTwProData in slot 1, no
        /// values pushed, and a return count of 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetAnchoredPositionY_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetAnchoredPositionY( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory for the Y component; it pushes a FloatTwProData, the type that
        /// SetAnchoredPositionY above takes.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateAnchoredPositionYTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateAnchoredPositionYTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the size of the tween target as a Vector2, pushed through the dedicated Vector2
        /// method just as the anchored-position getter does; the argument may be any TwProDataBase
        /// object.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSize_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        UnityEngine.Vector2 gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetSize( _tweenTarget );
                        translator.PushUnityEngineVector2(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Setter for the size group; it needs a Vector2TwProData, matching what CreateSizeTwData
        /// returns, and leaves nothing on the Lua stack.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSize_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.Vector2TwProData _tweenTarget = (UI.UICtrl.Tween.Vector2TwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.Vector2TwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetSize( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory that pushes a Vector2TwProData for the size group, the
        /// two-component counterpart of the width and height factories below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateSizeTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.Vector2TwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateSizeTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Single-float getter for width; the float is widened by lua_pushnumber, so the script
        /// receives one Lua number per call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetWidth_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetWidth( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Width setter taking a FloatTwProData at slot 1; returning 0 means the Lua call evaluates
        /// to no values, so a script reading its result gets nil.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetWidth_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetWidth( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for width, the type SetWidth above
        /// accepts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateWidthTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateWidthTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Single-float getter for height, built the same way as the width getter: base-type
        /// argument in slot 1, one number out.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetHeight_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetHeight( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Height setter taking a FloatTwProData at slot 1 and pushing nothing back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetHeight_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetHeight( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for height, the type SetHeight above
        /// accepts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateHeightTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateHeightTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Single-float getter for alpha; whatever range the C# side returns is passed through
        /// unchanged apart from the float-to-double widening of lua_pushnumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetAlpha_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetAlpha( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Alpha setter taking a FloatTwProData at slot 1; no value is pushed and the return count
        /// is 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetAlpha_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetAlpha( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for alpha, the type SetAlpha above
        /// accepts.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateAlphaTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateAlphaTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale getter for X: one TwProDataBase argument in slot 1, one float number out.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScaleX_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetScaleX( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale setter for X taking a FloatTwProData; like every setter in this class it
        /// reads a single argument and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScaleX_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetScaleX( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for X scale, usable with SetScaleX above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateScaleXTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateScaleXTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale getter for Y, same stack contract as the X getter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScaleY_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetScaleY( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale setter for Y taking a FloatTwProData at slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScaleY_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetScaleY( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for Y scale, usable with SetScaleY above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateScaleYTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateScaleYTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale getter for Z, same stack contract as the X and Y getters.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScaleZ_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetScaleZ( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Per-axis scale setter for Z taking a FloatTwProData at slot 1.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScaleZ_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetScaleZ( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for Z scale, usable with SetScaleZ above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateScaleZTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateScaleZTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Although it covers all three axes, this getter still pushes a single float rather than a
        /// vector, so Lua receives one number, not three.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetScaleXYZ_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.TwProDataBase _tweenTarget = (UI.UICtrl.Tween.TwProDataBase)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.TwProDataBase));
                    
                        float gen_ret = UI.UICtrl.Tween.TwProDataCtrl.GetScaleXYZ( _tweenTarget );
                        LuaAPI.lua_pushnumber(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Combined scale setter; like the per-axis setters it takes a FloatTwProData, not a
        /// Vector2TwProData, and returns no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetScaleXYZ_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    UI.UICtrl.Tween.FloatTwProData _tweenTarget = (UI.UICtrl.Tween.FloatTwProData)translator.GetObject(L, 1, typeof(UI.UICtrl.Tween.FloatTwProData));
                    
                    UI.UICtrl.Tween.TwProDataCtrl.SetScaleXYZ( _tweenTarget );
                    
                    
                    
                    return 0;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Argument-free factory pushing a FloatTwProData for the combined scale, usable with
        /// SetScaleXYZ above.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CreateScaleXYZTwData_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                        UI.UICtrl.Tween.FloatTwProData gen_ret = UI.UICtrl.Tween.TwProDataCtrl.CreateScaleXYZTwData(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Builds the Lua side of the type in a fixed order: object registration, then class
        /// registration, then the static functions, then EndClassRegister. The functions must be
        /// added between BeginClassRegister and EndClassRegister, because the -4 stack index they
        /// use points at the class table only while the tables pushed by BeginClassRegister are
        /// still on the stack.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(UI.UICtrl.Tween.TwProDataCtrl);
            
			
			
			// All four counts are zero because no instance methods, fields or properties of this
			// type are exposed to Lua.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			// Passing null for every hook means instance lookups get no fallback handlers on top
			// of the empty tables just set up.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);
			// __CreateInstance becomes the constructor callback. 37 pre-sizes the class table; the
			// calls below add 36 functions, so this number should be kept in step when functions
			// are added or removed. The two zeros mean no static properties are registered.
			Utils.BeginClassRegister(type, L, __CreateInstance, 37, 0, 0);
			
			
			// Each RegisterFunc stores a callback under its C# method name in the table at stack
			// index -4, the class table during registration, so Lua calls it as
			// TwProDataCtrl.CreateFloatTwData(getter, setter).
			Utils.RegisterFunc(L, -4, "CreateFloatTwData", _m_CreateFloatTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateVector2TwData", _m_CreateVector2TwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateTweenProData", _m_CreateTweenProData_xlua_st_);
			
			// From here each property is registered as a get, set and create triple in that order;
			// the same pattern repeats down to ScaleXYZ.
			Utils.RegisterFunc(L, -4, "GetAnchoredPosition", _m_GetAnchoredPosition_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetAnchoredPosition", _m_SetAnchoredPosition_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateAnchoredPositionTwData", _m_CreateAnchoredPositionTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetAnchoredPositionX", _m_GetAnchoredPositionX_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetAnchoredPositionX", _m_SetAnchoredPositionX_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateAnchoredPositionXTwData", _m_CreateAnchoredPositionXTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetAnchoredPositionY", _m_GetAnchoredPositionY_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetAnchoredPositionY", _m_SetAnchoredPositionY_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateAnchoredPositionYTwData", _m_CreateAnchoredPositionYTwData_xlua_st_);
			
			// Size is the second Vector2 group after anchored position; its getter, setter and
			// factory use Vector2 and Vector2TwProData rather than float types.
			Utils.RegisterFunc(L, -4, "GetSize", _m_GetSize_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetSize", _m_SetSize_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateSizeTwData", _m_CreateSizeTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetWidth", _m_GetWidth_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetWidth", _m_SetWidth_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateWidthTwData", _m_CreateWidthTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetHeight", _m_GetHeight_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetHeight", _m_SetHeight_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateHeightTwData", _m_CreateHeightTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetAlpha", _m_GetAlpha_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetAlpha", _m_SetAlpha_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateAlphaTwData", _m_CreateAlphaTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetScaleX", _m_GetScaleX_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetScaleX", _m_SetScaleX_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateScaleXTwData", _m_CreateScaleXTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetScaleY", _m_GetScaleY_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetScaleY", _m_SetScaleY_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateScaleYTwData", _m_CreateScaleYTwData_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "GetScaleZ", _m_GetScaleZ_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetScaleZ", _m_SetScaleZ_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateScaleZTwData", _m_CreateScaleZTwData_xlua_st_);
			
			// Lua finds each function by these exact key strings, so renaming a string here
			// changes the name scripts must use even if the C# method keeps its name.
			Utils.RegisterFunc(L, -4, "GetScaleXYZ", _m_GetScaleXYZ_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "SetScaleXYZ", _m_SetScaleXYZ_xlua_st_);
			
			Utils.RegisterFunc(L, -4, "CreateScaleXYZTwData", _m_CreateScaleXYZTwData_xlua_st_);
			
			
			
			// Completes the class registration and pops the working tables that BeginClassRegister
			// pushed; without it the Lua stack would be left holding them.
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        
    }
}
