/*
 * Exposes Download.DownloadResVersion to Lua through xLua. __Register fills the type's metatable
 * with instance-method, getter and setter callbacks, and adds a constructor plus a class-level
 * Instance getter. Each callback finds the ObjectTranslator for the Lua state, reads the target
 * object from stack slot 1 and arguments from slot 2 onward, calls the C# member, pushes results
 * and returns how many values it pushed. A C# ref string parameter comes back to Lua as an extra
 * trailing string result, because Lua cannot pass arguments by reference. Any C# exception becomes
 * a Lua error carrying the exception text, so Lua callers can trap it with pcall.
 */
using System;
using UnityEngine;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using XLua.LuaDLL;
using System.IO;

namespace XLua.CSObjectWrap
{
    public class DownloadDownloadResVersionWrap
    {
        /// <summary>
        /// Called with the Lua state being set up; it must run before Lua code can touch
        /// DownloadResVersion members, because until then the type has no registered callbacks.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	// The translator is fetched per state, so the same wrapper works for several Lua
        	// states as long as each has its own translator in the pool.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Download.DownloadResVersion);
            // The counts passed here match the registrations that follow: 0 metamethods, 19
            // methods, 5 getters and 3 setters. Keep them in step when a registration is added or
            // removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 19, 5, 3);
            
            // Method names are the Lua-visible keys; Lua calls them with colon syntax so the
            // object lands in slot 1, which every method callback reads as the target.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetClientVersionPath", _m_SetClientVersionPath);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateNeedDownLoad", _m_UpdateNeedDownLoad);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateClientVersion", _m_UpdateClientVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveClientVersionToFile", _m_SaveClientVersionToFile);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseClientVersion", _m_ParseClientVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseInnerServerVersion", _m_ParseInnerServerVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseServerVersion", _m_ParseServerVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ParseServerVersionBeifen", _m_ParseServerVersionBeifen);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsNeedDownLoad", _m_IsNeedDownLoad);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFileFlag", _m_GetFileFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFileVersion", _m_GetFileVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetFileNeedDownLoad", _m_SetFileNeedDownLoad);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFileSize", _m_GetFileSize);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerFileVersion", _m_GetServerFileVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetServerFileMd5", _m_GetServerFileMd5);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetClientFileVersion", _m_GetClientFileVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "FileVersionIsSame", _m_FileVersionIsSame);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "NeedDownload", _m_NeedDownload);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "NeedHttpDownload", _m_NeedHttpDownload);
            
			
            // Getters and setters are looked up by field name, so Lua reads and writes them with
            // plain dot syntax such as v.BigVersion rather than as calls.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BigVersion", _g_get_BigVersion);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AppVersion", _g_get_AppVersion);
            // ServerListCount and ClientListCount get no setter entry below, so from Lua they can
            // be read but not assigned.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ServerListCount", _g_get_ServerListCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "ClientListCount", _g_get_ClientListCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "c_VerFileName", _g_get_c_VerFileName);
            
			
            // Only BigVersion, AppVersion and c_VerFileName are writable from Lua; each setter
            // takes the new value from slot 2.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "BigVersion", _s_set_BigVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AppVersion", _s_set_AppVersion);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "c_VerFileName", _s_set_c_VerFileName);
            
			// The trailing nulls leave the optional indexer, new-indexer and array hooks unset, so
			// Lua lookups on an instance go through the tables built above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance becomes the function Lua runs when it calls the class table. The
		    // counts match the one class-level getter registered next and the absence of class
		    // setters.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			// Instance is registered as a class getter, so Lua reads it from the class table
			// itself, not from an object.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
			
			
			Utils.EndClassRegister(type, L, translator);
        }
        
        
        /// <summary>
        /// Constructs a new DownloadResVersion for Lua. When Lua calls the class table with no
        /// arguments, only the table sits on the stack, giving a top of 1; any other count skips
        /// construction.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Download.DownloadResVersion gen_ret = new Download.DownloadResVersion();
                    // The new object is pushed as userdata so later colon calls find it again in
                    // slot 1.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; the return only
                // satisfies the C# signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack holds anything other than exactly one value, for example when
            // Lua passes extra constructor arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to Download.DownloadResVersion constructor!");
            
        }
        
        /// <summary>
        /// Passes the string in slot 2 to SetClientVersionPath and pushes nothing, so the Lua call
        /// yields no results.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SetClientVersionPath(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 is not a DownloadResVersion (for example after a dot call that leaves
                // the object out), the cast or the following call throws, and the catch turns that
                // into a Lua error.
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    gen_to_be_invoked.SetClientVersionPath( path );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// UpdateNeedDownLoad takes the path by ref; the wrapper pushes the possibly changed path
        /// as its single result, so Lua must keep the return value, as in p =
        /// v:UpdateNeedDownLoad(p).
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_UpdateNeedDownLoad(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                    // The ref argument is a local copy; Lua's own string is not touched, which is
                    // why the value has to be pushed back.
                    gen_to_be_invoked.UpdateNeedDownLoad( ref path );
                    
                    LuaAPI.lua_pushstring(L, path);
                    	
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads the path from slot 2 and an integer version from slot 3, calls
        /// UpdateClientVersion, and hands back the ref path as one result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_UpdateClientVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    // xlua_tointeger converts the Lua number in slot 3 to a C# int before the
                    // call.
                    int ver = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.UpdateClientVersion( ref path, ver );
                    
                    LuaAPI.lua_pushstring(L, path);
                    	
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments beyond the object and returns nothing to Lua; any exception raised
        /// while saving reaches Lua as an error through the catch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SaveClientVersionToFile(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    gen_to_be_invoked.SaveClientVersionToFile(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Fetches slot 2 as a BinaryReader and passes it to ParseClientVersion without checking
        /// the argument count or type first, so whatever GetObject yields for that slot is passed
        /// on.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_ParseClientVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    
                    gen_to_be_invoked.ParseClientVersion( reader );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same reader handling as ParseClientVersion, but the boolean result of
        /// ParseInnerServerVersion is pushed as the single Lua return value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_ParseInnerServerVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    
                        var gen_ret = gen_to_be_invoked.ParseInnerServerVersion( reader );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses between two call shapes by argument count, counting the object. With 3 values,
        /// slot 2 must be assignable to BinaryReader and slot 3 must be a real boolean; with 2
        /// values, isPackage is fixed to true. For example v:ParseServerVersion(r) runs with true,
        /// v:ParseServerVersion(r, false) runs with false, and v:ParseServerVersion(r, nil) has 3
        /// values but a nil third, so it matches neither shape and ends in the error below.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_ParseServerVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
            
            		int gen_param_count = LuaAPI.lua_gettop(L);
            
                // The three-value shape is tested first; a wrong type in slot 2 makes both checks
                // fail rather than raising a cast exception.
                if(gen_param_count == 3&& translator.Assignable<System.IO.BinaryReader>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    bool isPackage = LuaAPI.lua_toboolean(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.ParseServerVersion( reader, isPackage );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& translator.Assignable<System.IO.BinaryReader>(L, 2))
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    
                        // A two-value call always passes true for isPackage.
                        var gen_ret = gen_to_be_invoked.ParseServerVersion( reader, true );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the argument count or types fit neither shape; the error names the
            // method so Lua callers can tell which binding rejected the call.
            return LuaAPI.luaL_error(L, "invalid arguments to Download.DownloadResVersion.ParseServerVersion!");
        }
        
        /// <summary>
        /// Dispatches exactly like ParseServerVersion: three values with a boolean third pass
        /// isPackage through, two values pass true, and any other shape ends in the
        /// invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_ParseServerVersionBeifen(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
            
            		int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slot 3 must have Lua type boolean; a truthy number or string there does not
                // count, so such calls fall through to the error.
                if(gen_param_count == 3&& translator.Assignable<System.IO.BinaryReader>(L, 2)&& LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TBOOLEAN)
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    bool isPackage = LuaAPI.lua_toboolean(L, 3);
                    
                        var gen_ret = gen_to_be_invoked.ParseServerVersionBeifen( reader, isPackage );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& translator.Assignable<System.IO.BinaryReader>(L, 2))
                {
                    System.IO.BinaryReader reader = (System.IO.BinaryReader)translator.GetObject(L, 2, typeof(System.IO.BinaryReader));
                    
                        var gen_ret = gen_to_be_invoked.ParseServerVersionBeifen( reader, true );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Download.DownloadResVersion.ParseServerVersionBeifen!");
        }
        
        /// <summary>
        /// Unlike most path methods here, IsNeedDownLoad takes the path by value, so only the
        /// boolean is returned and no path is pushed back.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_IsNeedDownLoad(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.IsNeedDownLoad( path );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns two values in this order: the EFileFlag result first, then the path after the
        /// ref call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetFileFlag(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        Download.DownloadResVersion.EFileFlag gen_ret = gen_to_be_invoked.GetFileFlag( ref path );
                        // The enum goes through a dedicated translator push method for EFileFlag
                        // instead of the generic Push.
                        translator.PushDownloadDownloadResVersionEFileFlag(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses the overload by the Lua type of slot 2. A number calls GetFileVersion(int) and
        /// returns one value; a string or nil calls the ref-path overload and returns two. For
        /// example v:GetFileVersion(7) gives one result, while v:GetFileVersion("7") is a string,
        /// so it takes the path overload and returns the version followed by the path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetFileVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
            
            		int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Both branches need exactly two stack values; extra arguments skip both branches
                // and end in the invalid-arguments error.
                if(gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    int id = LuaAPI.xlua_tointeger(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetFileVersion( id );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // nil is accepted here as well, so v:GetFileVersion(nil) goes to the path overload
                // rather than failing the type test.
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetFileVersion( ref path );
                        translator.Push(L, gen_ret);
                    // The ref path is pushed after the version, so Lua receives version, path.
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Download.DownloadResVersion.GetFileVersion!");
        }
        
        /// <summary>
        /// Reads an integer id from slot 2 and a flag from slot 3 and returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_SetFileNeedDownLoad(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    int id = LuaAPI.xlua_tointeger(L, 2);
                    // lua_toboolean follows Lua truthiness: only nil and false give false, so a
                    // missing third argument means false and 0 means true.
                    bool needDownload = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.SetFileNeedDownLoad( id, needDownload );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the size as an integer, then the ref path, giving Lua two results in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetFileSize(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetFileSize( ref path );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns the server-side version for the path as an integer, followed by the path after
        /// the ref call.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetServerFileVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetServerFileVersion( ref path );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// The MD5 result is pushed as a Lua string before the path, so Lua receives md5, path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetServerFileMd5(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetServerFileMd5( ref path );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Client-side counterpart of GetServerFileVersion with the same result order: integer
        /// version, then path.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_GetClientFileVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.GetClientFileVersion( ref path );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the boolean from FileVersionIsSame followed by the ref path; Lua callers that
        /// only need the boolean can ignore the second value.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_FileVersionIsSame(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.FileVersionIsSame( ref path );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns whether NeedDownload holds for the path as a boolean, with the ref path as a
        /// second result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_NeedDownload(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.NeedDownload( ref path );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same two-result shape as NeedDownload: boolean first, ref path second.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _m_NeedHttpDownload(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
            
            
                {
                    string path = LuaAPI.lua_tostring(L, 2);
                    
                        var gen_ret = gen_to_be_invoked.NeedHttpDownload( ref path );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    LuaAPI.lua_pushstring(L, path);
                        
                    
                    
                    
                    return 2;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Class-level getter: it reads the static Instance and never looks at slot 1, so it works
        /// whether Lua reads it from the class table or elsewhere.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                    translator.Push(L, Download.DownloadResVersion.Instance);
			    
			
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Instance getter: pushes BigVersion as an integer. The return of 1 sits after the try, so
        /// it runs only when no exception occurred.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_BigVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BigVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes AppVersion as an integer for reads such as v.AppVersion.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_AppVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.AppVersion);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua; pushes ServerListCount as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_ServerListCount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.ServerListCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Read-only from Lua; pushes ClientListCount as an integer.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_ClientListCount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.ClientListCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Pushes c_VerFileName as a Lua string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _g_get_c_VerFileName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.c_VerFileName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter: slot 1 holds the object and slot 2 the assigned value, converted with
        /// xlua_tointeger; nothing is pushed, so it returns 0.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _s_set_BigVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.BigVersion = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns AppVersion from the integer in slot 2, following the same slot layout as the
        /// BigVersion setter.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _s_set_AppVersion(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.AppVersion = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        /// <summary>
        /// Assigns c_VerFileName from slot 2 using lua_tostring, so Lua numbers assigned here
        /// arrive as their string form.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(lua_CSFunction))]
        static int _s_set_c_VerFileName(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Download.DownloadResVersion gen_to_be_invoked = (Download.DownloadResVersion)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.c_VerFileName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
