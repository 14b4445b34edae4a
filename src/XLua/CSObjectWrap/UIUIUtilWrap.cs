/*
 * Exposes the static and instance members of UI.UIUtil to Lua through xLua. __Register fills two
 * tables: one holds the instance methods called on a UIUtil object, and the other is the class
 * table with the static functions and the getter/setter pairs for its static fields. Each callback
 * follows the same path: it finds the ObjectTranslator for the Lua state, reads arguments by stack
 * position, picks an overload by argument count and Lua type, calls UIUtil, pushes any result and
 * returns how many values it pushed. Managed exceptions and unmatched argument lists both end as
 * Lua errors. The setters write straight into UIUtil's static fields, so that state is shared with
 * C# code.
 */
namespace XLua.CSObjectWrap
{
    public class UIUIUtilWrap
    {
        /// <summary>
        /// Holds no state; Lua reaches UIUtil only through the static callbacks that __Register
        /// installs.
        /// </summary>
        public UIUIUtilWrap()
		{
		}
        
        
        /// <summary>
        /// Must run against a Lua state before Lua code touches UI.UIUtil. Each Begin call opens a
        /// table that its End call completes, so every RegisterFunc for a table has to stay between
        /// that pair.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
			// The translator is looked up per Lua state, so objects pushed or read here are
			// tracked by the translator that owns that state; every callback below repeats this
			// lookup instead of caching one.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(UI.UIUtil);
			// The numeric arguments size the instance tables; the 4 matches the four METHOD_IDX
			// registrations that follow and should be kept in step if one is added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 4, 0, 0, -1);
			
			// These four entries are reached with colon syntax on a UIUtil object, for example
			// util:FindChild(p, "a/b"), which places the object in stack slot 1.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindChild", _m_FindChild);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindGoChild", _m_FindGoChild);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "FindTfChild", _m_FindTfChild);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CLone", _m_CLone);
			
			
			// The nulls install no instance getters, setters or extra metamethods, so Lua cannot
			// read or write instance fields of UIUtil through this wrapper.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance handles calls made on the class table itself. The two 7s match the
		    // seven getter and seven setter registrations below, and 12 sizes the class table that
		    // receives the eleven static functions.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 12, 7, 7);
			// Static functions are called with dot syntax, so stack slot 1 holds the first real
			// parameter, unlike the instance callbacks where slot 1 is the receiver.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "NewColor", _m_NewColor_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ColorToInt", _m_ColorToInt_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ColorToStr", _m_ColorToStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFirstElement", _m_GetFirstElement_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "BindXmlPro", _m_BindXmlPro_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertStrToBool", _m_ConvertStrToBool_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertBoolToStr", _m_ConvertBoolToStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalEffectiveValue", _m_CalEffectiveValue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalPosArray", _m_CalPosArray_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GenerateSlicedSprite", _m_GenerateSlicedSprite_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CalcPixelsPerUnit", _m_CalcPixelsPerUnit_xlua_st_);
			
			// Each static field gets a getter here and a setter of the same name in the next
			// block, so Lua can both read and assign UI.UIUtil.name.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "MUI_EDITOR", _g_get_MUI_EDITOR);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "tV2", _g_get_tV2);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "tV3", _g_get_tV3);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "tV4", _g_get_tV4);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "tRect", _g_get_tRect);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "useZWrite", _g_get_useZWrite);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "cloneLayer", _g_get_cloneLayer);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "MUI_EDITOR", _s_set_MUI_EDITOR);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "tV2", _s_set_tV2);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "tV3", _s_set_tV3);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "tV4", _s_set_tV4);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "tRect", _s_set_tRect);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "useZWrite", _s_set_useZWrite);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "cloneLayer", _s_set_cloneLayer);
            
			// Completes the class table opened by BeginClassRegister; it has to come after every
			// CLS_* registration above.
			Utils.EndClassRegister(type, L, translator);
		}
        
        /// <summary>
        /// Calling UI.UIUtil() leaves only the class table the call came through on the stack, so a
        /// top of 1 means no arguments and a new instance is pushed as the one result. Any argument
        /// raises the count and falls through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
            // Each callback wraps its work in try/catch so a managed exception does not escape
            // into the Lua runtime; the catch reports it as a Lua error that carries the exception
            // text.
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
				{
					UI.UIUtil gen_ret = new UI.UIUtil();
					translator.Push(L, gen_ret);
                    return 1;
				}
			} 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the count test fails, because the success path returns from inside
            // the try.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil constructor!");
            
        }
        
        
        /// <summary>
        /// The overload is chosen by the Lua type of the single argument. NewColor(255) takes the
        /// int branch and NewColor("ff") takes the string branch. A numeric string such as "255" is
        /// LUA_TSTRING, so it also goes to the string overload.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_NewColor_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                if(gen_param_count == 1&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
                {
                    // xlua_tointeger narrows the Lua number to a C# int for the int overload.
                    int _color = XLua.LuaDLL.Lua.xlua_tointeger(L, 1);
                    
                    UnityEngine.Color gen_ret = UI.UIUtil.NewColor( _color );
                    // Color is pushed with the translator's dedicated Color method rather than the
                    // general Push.
                    translator.PushUnityEngineColor(L, gen_ret);
                    return 1;
                }
                // nil also passes this test, so the string overload can be called without a string
                // value for the color.
                if(gen_param_count == 1&& (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING ))
                {
                    string _color = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                    
                    UnityEngine.Color gen_ret = UI.UIUtil.NewColor( _color );
                    translator.PushUnityEngineColor(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for zero arguments, two or more, or a single value that is neither number,
            // string nor nil, such as a table or boolean.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.NewColor!");
            
        }
        
        /// <summary>
        /// No count or type check is made here: slot 1 is read as a Color by the translator and any
        /// extra arguments are ignored. A read that fails throws into the catch below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ColorToInt_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Color _color;translator.Get(L, 1, out _color);
                    
                    int gen_ret = UI.UIUtil.ColorToInt( _color );
                    // The int result goes back as a Lua integer.
                    XLua.LuaDLL.Lua.xlua_pushinteger(L, gen_ret);
                    return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as the ColorToInt callback, except that the result is returned to Lua as a
        /// string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ColorToStr_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Color _color;translator.Get(L, 1, out _color);
                    
                    string gen_ret = UI.UIUtil.ColorToStr( _color );
                    XLua.LuaDLL.Lua.lua_pushstring(L, gen_ret);
                    return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// Two overloads take the same path string and differ only in the type of slot 1.
        /// XmlElement is tested first, then XmlDocument. Either way the result is an XmlElement
        /// pushed as an object reference. Any other first argument, or a count other than two, ends
        /// in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetFirstElement_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                if(gen_param_count == 2&& translator.Assignable<System.Xml.XmlElement>(L, 1)&& (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING ))
                {
                    System.Xml.XmlElement _pXml = (System.Xml.XmlElement)translator.GetObject(L, 1, typeof(System.Xml.XmlElement));
                    // nil passes the test above, so the path can arrive without a string value.
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                    System.Xml.XmlElement gen_ret = UI.UIUtil.GetFirstElement( _pXml, _path );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // XmlDocument is not an XmlElement, so this branch is reached only when slot 1
                // holds a document.
                if(gen_param_count == 2&& translator.Assignable<System.Xml.XmlDocument>(L, 1)&& (XLua.LuaDLL.Lua.lua_isnil(L, 2) || XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TSTRING ))
                {
                    System.Xml.XmlDocument _pXml = (System.Xml.XmlDocument)translator.GetObject(L, 1, typeof(System.Xml.XmlDocument));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 2);
                    
                    System.Xml.XmlElement gen_ret = UI.UIUtil.GetFirstElement( _pXml, _path );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.GetFirstElement!");
            
        }
        
        /// <summary>
        /// The function takes no count or type check. Slot 1 is cast to XmlElement, and slot 2 is
        /// fetched as plain object, so any value the translator can convert is accepted there.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_BindXmlPro_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                System.Xml.XmlElement _pXml = (System.Xml.XmlElement)translator.GetObject(L, 1, typeof(System.Xml.XmlElement));
                object _pSrc = translator.GetObject(L, 2, typeof(object));
                
                UI.UIUtil.BindXmlPro( _pXml, _pSrc );
                
                
                
                // BindXmlPro gives nothing back, so no values are pushed and the count is 0.
                return 0;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// No translator is needed because only a string and a boolean cross the boundary. Slot 1
        /// is read with lua_tostring without a type check, and a Lua number there is turned into
        /// its string form under Lua's own conversion rules.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertStrToBool_xlua_st_(System.IntPtr L)
        {
            try {
                
                    string _str = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                    
                    bool gen_ret = UI.UIUtil.ConvertStrToBool( _str );
                    XLua.LuaDLL.Lua.lua_pushboolean(L, gen_ret);
                    return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// lua_toboolean follows Lua truth rules: nil and false give false, and every other value,
        /// including the number 0, gives true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ConvertBoolToStr_xlua_st_(System.IntPtr L)
        {
            try {
                
                    bool _b = XLua.LuaDLL.Lua.lua_toboolean(L, 1);
                    
                    string gen_ret = UI.UIUtil.ConvertBoolToStr( _b );
                    XLua.LuaDLL.Lua.lua_pushstring(L, gen_ret);
                    return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The two-argument form is tested before the one-argument form. CalEffectiveValue(1.5, 2)
        /// takes the first branch with val 1.5 and n 2, while CalEffectiveValue(1.5) calls the
        /// one-parameter overload. A non-number in either slot ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CalEffectiveValue_xlua_st_(System.IntPtr L)
        {
            try {
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                if(gen_param_count == 2&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER&& XLua.LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    // The Lua number is a double, so narrowing to float drops any precision a
                    // float cannot hold before the call.
                    float _val = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 1);
                    // n must be a Lua number but is narrowed to int by xlua_tointeger.
                    int _n = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
                    
                    float gen_ret = UI.UIUtil.CalEffectiveValue( _val, _n );
                    // The float result widens back to a Lua number without loss.
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 1&& XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TNUMBER)
                {
                    float _val = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 1);
                    
                    float gen_ret = UI.UIUtil.CalEffectiveValue( _val );
                    XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.CalEffectiveValue!");
            
        }
        
        /// <summary>
        /// Six arguments are read by position with no count or type check. A missing slot among 3
        /// to 5 reads as 0 under lua_tonumber.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CalPosArray_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Vector2 _d;translator.Get(L, 1, out _d);
                UnityEngine.Vector2 _ratio;translator.Get(L, 2, out _ratio);
                float _W = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 3);
                float _H = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 4);
                float _multiple = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 5);
                // slot 6 must hold a Vector2 array, or the cast throws into the catch.
                UnityEngine.Vector2[] _pos = (UnityEngine.Vector2[])translator.GetObject(L, 6, typeof(UnityEngine.Vector2[]));
                
                // pos is passed by ref, so the callee may replace the array. The value pushed next
                // is whatever pos holds after the call, so Lua code should use the returned value
                // rather than count on its own slot-6 value being replaced.
                UI.UIUtil.CalPosArray( _d, _ratio, _W, _H, _multiple, ref _pos );
                translator.Push(L, _pos);
                return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        /// <summary>
        /// The five-argument form with a Canvas is tried before the four-argument form. Both forms
        /// push nothing and return 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GenerateSlicedSprite_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // Assignable is checked for every slot, so a wrong type in any position fails this
                // branch and then the four-argument test, since the count is 5.
                if(gen_param_count == 5&& translator.Assignable<UnityEngine.Sprite>(L, 1)&& translator.Assignable<UnityEngine.Rect>(L, 2)&& translator.Assignable<UnityEngine.Vector2[]>(L, 3)&& translator.Assignable<UnityEngine.Vector2[]>(L, 4)&& translator.Assignable<UnityEngine.Canvas>(L, 5))
                {
                    UnityEngine.Sprite _s = (UnityEngine.Sprite)translator.GetObject(L, 1, typeof(UnityEngine.Sprite));
                    // Rect is a struct and is read through the translator's typed Get rather than
                    // GetObject.
                    UnityEngine.Rect _outerUV;translator.Get(L, 2, out _outerUV);
                    UnityEngine.Vector2[] _uvs = (UnityEngine.Vector2[])translator.GetObject(L, 3, typeof(UnityEngine.Vector2[]));
                    UnityEngine.Vector2[] _vertss = (UnityEngine.Vector2[])translator.GetObject(L, 4, typeof(UnityEngine.Vector2[]));
                    UnityEngine.Canvas _Canvas = (UnityEngine.Canvas)translator.GetObject(L, 5, typeof(UnityEngine.Canvas));
                    
                    UI.UIUtil.GenerateSlicedSprite( _s, _outerUV, _uvs, _vertss, _Canvas );
                    return 0;
                }
                // The four-argument form needs all four slots to pass Assignable; a fifth argument
                // of any kind keeps this branch from matching.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.Sprite>(L, 1)&& translator.Assignable<UnityEngine.Rect>(L, 2)&& translator.Assignable<UnityEngine.Vector2[]>(L, 3)&& translator.Assignable<UnityEngine.Vector2[]>(L, 4))
                {
                    UnityEngine.Sprite _s = (UnityEngine.Sprite)translator.GetObject(L, 1, typeof(UnityEngine.Sprite));
                    UnityEngine.Rect _outerUV;translator.Get(L, 2, out _outerUV);
                    UnityEngine.Vector2[] _uvs = (UnityEngine.Vector2[])translator.GetObject(L, 3, typeof(UnityEngine.Vector2[]));
                    UnityEngine.Vector2[] _vertss = (UnityEngine.Vector2[])translator.GetObject(L, 4, typeof(UnityEngine.Vector2[]));
                    
                    UI.UIUtil.GenerateSlicedSprite( _s, _outerUV, _uvs, _vertss );
                    return 0;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for counts other than 4 or 5, or when any Assignable test fails.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.GenerateSlicedSprite!");
            
        }
        
        /// <summary>
        /// Both arguments are fetched as objects without an Assignable test; the float result goes
        /// back as a Lua number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CalcPixelsPerUnit_xlua_st_(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                UnityEngine.Sprite _sp = (UnityEngine.Sprite)translator.GetObject(L, 1, typeof(UnityEngine.Sprite));
                UnityEngine.Canvas _rootCanvas = (UnityEngine.Canvas)translator.GetObject(L, 2, typeof(UnityEngine.Canvas));
                
                float gen_ret = UI.UIUtil.CalcPixelsPerUnit( _sp, _rootCanvas );
                XLua.LuaDLL.Lua.lua_pushnumber(L, gen_ret);
                return 1;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// This is an instance method, so slot 1 is the UIUtil receiver and counts of 4 and 3 mean
        /// three and two real arguments. util:FindChild(p, "a/b", true) leaves 4 values and passes
        /// dc, while util:FindChild(p, "a/b") leaves 3. A nil in the fourth slot matches neither
        /// branch, because the first requires LUA_TBOOLEAN and the second requires a count of 3.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindChild(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast makes the receiver a UIUtil; an object of another type in slot 1 makes
                // the cast throw, which the catch turns into a Lua error.
                UI.UIUtil gen_to_be_invoked = (UI.UIUtil)translator.FastGetCSObj(L, 1);
            
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                if(gen_param_count == 4&& translator.Assignable<UI.MUI.MUIBase>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING )&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    UI.MUI.MUIBase _p = (UI.MUI.MUIBase)translator.GetObject(L, 2, typeof(UI.MUI.MUIBase));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    // The type test above guarantees a real boolean here, so lua_toboolean returns
                    // that boolean directly.
                    bool _dc = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                    UI.MUI.MUIBase gen_ret = gen_to_be_invoked.FindChild( _p, _path, _dc );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UI.MUI.MUIBase>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING ))
                {
                    UI.MUI.MUIBase _p = (UI.MUI.MUIBase)translator.GetObject(L, 2, typeof(UI.MUI.MUIBase));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    
                    UI.MUI.MUIBase gen_ret = gen_to_be_invoked.FindChild( _p, _path );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached for wrong counts, a slot 2 that is not a MUIBase, or a slot 3 that is
            // neither string nor nil.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.FindChild!");
            
        }
        
        /// <summary>
        /// Uses the same overload scheme as FindChild, with a GameObject parent and a GameObject
        /// result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindGoChild(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIUtil gen_to_be_invoked = (UI.UIUtil)translator.FastGetCSObj(L, 1);
            
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // slot 2 must pass Assignable<GameObject>, so a Transform or component there fails
                // both branches.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING )&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    UnityEngine.GameObject _p = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    bool _dc = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.FindGoChild( _p, _path, _dc );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING ))
                {
                    UnityEngine.GameObject _p = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.FindGoChild( _p, _path );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.FindGoChild!");
            
        }
        
        /// <summary>
        /// Uses the same scheme again, with a Transform as parent and result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_FindTfChild(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIUtil gen_to_be_invoked = (UI.UIUtil)translator.FastGetCSObj(L, 1);
            
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // A GameObject in slot 2 does not pass this test, so FindTfChild needs the
                // Transform itself.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.Transform>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING )&& XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
                {
                    UnityEngine.Transform _p = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    bool _dc = XLua.LuaDLL.Lua.lua_toboolean(L, 4);
                    UnityEngine.Transform gen_ret = gen_to_be_invoked.FindTfChild( _p, _path, _dc );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.Transform>(L, 2)&& (XLua.LuaDLL.Lua.lua_isnil(L, 3) || XLua.LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TSTRING ))
                {
                    UnityEngine.Transform _p = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    string _path = XLua.LuaDLL.Lua.lua_tostring(L, 3);
                    
                    UnityEngine.Transform gen_ret = gen_to_be_invoked.FindTfChild( _p, _path );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.FindTfChild!");
            
        }
        
        /// <summary>
        /// Four overloads fall into two families: a MUIBase to clone with a MUIBase parent, and a
        /// GameObject to clone with a Transform parent, each with or without a name. The MUIBase
        /// family is tested first, and within each family the four-count form with a name comes
        /// before the three-count form. GameObject is sealed, so util:CLone(go, tf, "copy") cannot
        /// pass the MUIBase tests and lands in the third branch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CLone(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UI.UIUtil gen_to_be_invoked = (UI.UIUtil)translator.FastGetCSObj(L, 1);
            
                int gen_param_count = XLua.LuaDLL.Lua.lua_gettop(L);
            
                // A nil name passes this test too, so CLone(a, b, nil) still calls the overload
                // that takes a name.
                if(gen_param_count == 4&& translator.Assignable<UI.MUI.MUIBase>(L, 2)&& translator.Assignable<UI.MUI.MUIBase>(L, 3)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING ))
                {
                    UI.MUI.MUIBase _to_clone = (UI.MUI.MUIBase)translator.GetObject(L, 2, typeof(UI.MUI.MUIBase));
                    UI.MUI.MUIBase _clone_parent = (UI.MUI.MUIBase)translator.GetObject(L, 3, typeof(UI.MUI.MUIBase));
                    string _name = XLua.LuaDLL.Lua.lua_tostring(L, 4);
                    
                    UI.MUI.MUIBase gen_ret = gen_to_be_invoked.CLone( _to_clone, _clone_parent, _name );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UI.MUI.MUIBase>(L, 2)&& translator.Assignable<UI.MUI.MUIBase>(L, 3))
                {
                    UI.MUI.MUIBase _to_clone = (UI.MUI.MUIBase)translator.GetObject(L, 2, typeof(UI.MUI.MUIBase));
                    UI.MUI.MUIBase _clone_parent = (UI.MUI.MUIBase)translator.GetObject(L, 3, typeof(UI.MUI.MUIBase));
                    
                    UI.MUI.MUIBase gen_ret = gen_to_be_invoked.CLone( _to_clone, _clone_parent );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                // The parent must be a Transform, not a GameObject; passing a GameObject here
                // fails this test and the next one.
                if(gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3)&& (XLua.LuaDLL.Lua.lua_isnil(L, 4) || XLua.LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TSTRING ))
                {
                    UnityEngine.GameObject _to_clone = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    string _name = XLua.LuaDLL.Lua.lua_tostring(L, 4);
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.CLone( _to_clone, _parent, _name );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                if(gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 2)&& translator.Assignable<UnityEngine.Transform>(L, 3))
                {
                    UnityEngine.GameObject _to_clone = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                    UnityEngine.Transform _parent = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    
                    UnityEngine.GameObject gen_ret = gen_to_be_invoked.CLone( _to_clone, _parent );
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no family matches, for example a MUIBase to clone with a Transform
            // parent.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UI.UIUtil.CLone!");
            
        }
        
        
        /// <summary>
        /// Static getters read no arguments and push exactly one value, which is why each one
        /// returns 1 after its try block.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_MUI_EDITOR(System.IntPtr L)
        {
            try {
				
                XLua.LuaDLL.Lua.lua_pushboolean(L, UI.UIUtil.MUI_EDITOR);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_tV2(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Vector types use the translator's dedicated push methods, while tRect goes
                // through the general Push.
                translator.PushUnityEngineVector2(L, UI.UIUtil.tV2);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_tV3(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.PushUnityEngineVector3(L, UI.UIUtil.tV3);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_tV4(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.PushUnityEngineVector4(L, UI.UIUtil.tV4);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_tRect(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, UI.UIUtil.tRect);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_useZWrite(System.IntPtr L)
        {
            try {
				
                XLua.LuaDLL.Lua.lua_pushboolean(L, UI.UIUtil.useZWrite);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_cloneLayer(System.IntPtr L)
        {
            try {
				
                // cloneLayer is an int field and is pushed as a Lua integer.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, UI.UIUtil.cloneLayer);
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// For a static setter the new value sits in slot 1. Setters push nothing and return 0.
        /// Under lua_toboolean, assigning nil stores false.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_MUI_EDITOR(System.IntPtr L)
        {
            try {
                UI.UIUtil.MUI_EDITOR = XLua.LuaDLL.Lua.lua_toboolean(L, 1);
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_tV2(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // The value is read into a local first, so the field changes only if Get finishes
                // without throwing.
                UnityEngine.Vector2 _tV2;translator.Get(L, 1, out _tV2);
				UI.UIUtil.tV2 = _tV2;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_tV3(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                UnityEngine.Vector3 _tV3;translator.Get(L, 1, out _tV3);
				UI.UIUtil.tV3 = _tV3;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_tV4(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                UnityEngine.Vector4 _tV4;translator.Get(L, 1, out _tV4);
				UI.UIUtil.tV4 = _tV4;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_tRect(System.IntPtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Rect follows the same read-then-store pattern as the vector setters.
                UnityEngine.Rect _tRect;translator.Get(L, 1, out _tRect);
				UI.UIUtil.tRect = _tRect;
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_useZWrite(System.IntPtr L)
        {
            try {
                // Like MUI_EDITOR, any value other than nil or false stores true.
                UI.UIUtil.useZWrite = XLua.LuaDLL.Lua.lua_toboolean(L, 1);
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_cloneLayer(System.IntPtr L)
        {
            try {
                // xlua_tointeger narrows the Lua number to int before it is stored.
                UI.UIUtil.cloneLayer = XLua.LuaDLL.Lua.xlua_tointeger(L, 1);
                
            } 
        	catch(System.Exception gen_e) 
			{
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
