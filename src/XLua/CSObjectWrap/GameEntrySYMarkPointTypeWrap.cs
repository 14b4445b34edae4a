/*
 * Makes the GameEntry.SY.MarkPointType enum usable from Lua. __Register fills a class table with
 * the 32 values listed there, each under its member name, plus __CastFrom. __CastFrom turns a Lua
 * number or one of those names into a MarkPointType on the Lua stack. A number is converted by
 * direct cast, and a name is found by testing each string in turn. The object side registers
 * nothing, so these values have no instance members in Lua; they are reached through the class
 * table or through __CastFrom.
 */
using System;
using XLua;
namespace XLua.CSObjectWrap
{
    public class GameEntrySYMarkPointTypeWrap
    {
        public GameEntrySYMarkPointTypeWrap()
        {
        }
        
        public static void __Register(System.IntPtr L)
        {
            // The translator bound to L is looked up once and passed to every registration call
            // below, so the boxed values are pushed through that state's translator.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Zero counts and null delegates give MarkPointType values no per-instance methods,
            // getters or setters in Lua.
            Utils.BeginObjectRegister(typeof(GameEntry.SY.MarkPointType), L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(typeof(GameEntry.SY.MarkPointType), L, translator, null, null, null, null, null);
            // The 33 counts the 32 RegisterObject entries below plus __CastFrom; the two zeros
            // declare no static getters or setters.
            Utils.BeginClassRegister(typeof(GameEntry.SY.MarkPointType), L, null, 33, 0, 0);
            // -4 reaches the class table under the three tables BeginClassRegister pushed after
            // it. Every value is boxed to object so RegisterObject pushes it as the enum type.
            Utils.RegisterObject(L, translator, -4, "UnityInitSuccess", (object)GameEntry.SY.MarkPointType.UnityInitSuccess);
            Utils.RegisterObject(L, translator, -4, "BasicModuleInitSuccess", (object)GameEntry.SY.MarkPointType.BasicModuleInitSuccess);
            Utils.RegisterObject(L, translator, -4, "UIManagerInitSuccess", (object)GameEntry.SY.MarkPointType.UIManagerInitSuccess);
            Utils.RegisterObject(L, translator, -4, "UITipsShow", (object)GameEntry.SY.MarkPointType.UITipsShow);
            Utils.RegisterObject(L, translator, -4, "InitUIDownloaded", (object)GameEntry.SY.MarkPointType.InitUIDownloaded);
            Utils.RegisterObject(L, translator, -4, "UIInitSuccess", (object)GameEntry.SY.MarkPointType.UIInitSuccess);
            Utils.RegisterObject(L, translator, -4, "ServerConfigStartDownload", (object)GameEntry.SY.MarkPointType.ServerConfigStartDownload);
            Utils.RegisterObject(L, translator, -4, "ServerConfigDownloaded", (object)GameEntry.SY.MarkPointType.ServerConfigDownloaded);
            Utils.RegisterObject(L, translator, -4, "VersionFileStart", (object)GameEntry.SY.MarkPointType.VersionFileStart);
            Utils.RegisterObject(L, translator, -4, "VersionFileDownloaded", (object)GameEntry.SY.MarkPointType.VersionFileDownloaded);
            Utils.RegisterObject(L, translator, -4, "ResourceServerListStart", (object)GameEntry.SY.MarkPointType.ResourceServerListStart);
            Utils.RegisterObject(L, translator, -4, "ResourceServerListEnd", (object)GameEntry.SY.MarkPointType.ResourceServerListEnd);
            Utils.RegisterObject(L, translator, -4, "FirstBatchStart", (object)GameEntry.SY.MarkPointType.FirstBatchStart);
            Utils.RegisterObject(L, translator, -4, "FirstBatchDownloaded", (object)GameEntry.SY.MarkPointType.FirstBatchDownloaded);
            Utils.RegisterObject(L, translator, -4, "StartLogicInit", (object)GameEntry.SY.MarkPointType.StartLogicInit);
            Utils.RegisterObject(L, translator, -4, "StartInitScript", (object)GameEntry.SY.MarkPointType.StartInitScript);
            Utils.RegisterObject(L, translator, -4, "StartInitLoginManager", (object)GameEntry.SY.MarkPointType.StartInitLoginManager);
            // The Lua key is "SDKServerLisgInit", spelled exactly as the member, so Lua code must
            // use that spelling here and in __CastFrom.
            Utils.RegisterObject(L, translator, -4, "SDKServerLisgInit", (object)GameEntry.SY.MarkPointType.SDKServerLisgInit);
            Utils.RegisterObject(L, translator, -4, "SDKServerListShow", (object)GameEntry.SY.MarkPointType.SDKServerListShow);
            Utils.RegisterObject(L, translator, -4, "SDKLoginSuccess", (object)GameEntry.SY.MarkPointType.SDKLoginSuccess);
            Utils.RegisterObject(L, translator, -4, "RequestLogin", (object)GameEntry.SY.MarkPointType.RequestLogin);
            Utils.RegisterObject(L, translator, -4, "LoginSuccess", (object)GameEntry.SY.MarkPointType.LoginSuccess);
            Utils.RegisterObject(L, translator, -4, "ShowCreateRoleView", (object)GameEntry.SY.MarkPointType.ShowCreateRoleView);
            // "RequstCreateRole", and "RequstEnterGame" below, keep the member spelling; a lookup
            // of a key spelled with "Request" finds no entry registered here.
            Utils.RegisterObject(L, translator, -4, "RequstCreateRole", (object)GameEntry.SY.MarkPointType.RequstCreateRole);
            Utils.RegisterObject(L, translator, -4, "CreateRoleSuccess", (object)GameEntry.SY.MarkPointType.CreateRoleSuccess);
            Utils.RegisterObject(L, translator, -4, "ClickEnterGame", (object)GameEntry.SY.MarkPointType.ClickEnterGame);
            Utils.RegisterObject(L, translator, -4, "StartSecondDownload", (object)GameEntry.SY.MarkPointType.StartSecondDownload);
            Utils.RegisterObject(L, translator, -4, "SecondDownloadCompleted", (object)GameEntry.SY.MarkPointType.SecondDownloadCompleted);
            Utils.RegisterObject(L, translator, -4, "RequstEnterGame", (object)GameEntry.SY.MarkPointType.RequstEnterGame);
            Utils.RegisterObject(L, translator, -4, "EnterGameSuccess", (object)GameEntry.SY.MarkPointType.EnterGameSuccess);
            Utils.RegisterObject(L, translator, -4, "EnterGameSuccessFinish", (object)GameEntry.SY.MarkPointType.EnterGameSuccessFinish);
            // This is the last registered value. A member missing from this list cannot be read by
            // name from the class table, though __CastFrom can still produce it from its number.
            Utils.RegisterObject(L, translator, -4, "FirstSceneLoaded", (object)GameEntry.SY.MarkPointType.FirstSceneLoaded);
            // __CastFrom lives in the same class table as the values, so Lua reaches it as a field
            // of the enum table.
            Utils.RegisterFunc(L, -4, "__CastFrom", (XLua.LuaDLL.lua_CSFunction)__CastFrom);
            // Closes the class only after every entry, because each call above finds the table by
            // its fixed stack offset.
            Utils.EndClassRegister(typeof(GameEntry.SY.MarkPointType), L, translator);
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CastFrom(System.IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only the first argument is inspected. A nil or missing argument is neither a number
            // nor a string, so it falls through to the type error below.
            LuaTypes lua_type = XLua.LuaDLL.Lua.lua_type(L, 1);
            
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast without checking it against the members, so a number with no
                // matching name still yields a MarkPointType holding that raw value.
                translator.PushGameEntrySYMarkPointType(L, (GameEntry.SY.MarkPointType)XLua.LuaDLL.Lua.xlua_tointeger(L, 1));
            }
            else if (lua_type == LuaTypes.LUA_TSTRING)
            {
                // Strings are tested against each name from top to bottom. For example,
                // "LoginSuccess" fails the first 21 tests and matches the 22nd.
                if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UnityInitSuccess"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.UnityInitSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "BasicModuleInitSuccess"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.BasicModuleInitSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UIManagerInitSuccess"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.UIManagerInitSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UITipsShow"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.UITipsShow);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "InitUIDownloaded"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.InitUIDownloaded);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "UIInitSuccess"))
                {
                    // "UIInitSuccess" and "UIManagerInitSuccess" share a prefix and a suffix, but
                    // each test compares the whole string, so neither matches the other's branch.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.UIInitSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ServerConfigStartDownload"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ServerConfigStartDownload);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ServerConfigDownloaded"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ServerConfigDownloaded);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "VersionFileStart"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.VersionFileStart);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "VersionFileDownloaded"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.VersionFileDownloaded);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ResourceServerListStart"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ResourceServerListStart);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ResourceServerListEnd"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ResourceServerListEnd);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "FirstBatchStart"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.FirstBatchStart);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "FirstBatchDownloaded"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.FirstBatchDownloaded);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "StartLogicInit"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.StartLogicInit);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "StartInitScript"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.StartInitScript);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "StartInitLoginManager"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.StartInitLoginManager);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SDKServerLisgInit"))
                {
                    // Only the exact text "SDKServerLisgInit" reaches this branch;
                    // "SDKServerListInit" fails every test and ends in the invalid string error.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.SDKServerLisgInit);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SDKServerListShow"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.SDKServerListShow);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SDKLoginSuccess"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.SDKLoginSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "RequestLogin"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.RequestLogin);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "LoginSuccess"))
                {
                    // Matched only by the exact text "LoginSuccess"; "SDKLoginSuccess" stops at
                    // its own branch two tests earlier and never gets here.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.LoginSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ShowCreateRoleView"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ShowCreateRoleView);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "RequstCreateRole"))
                {
                    // As in the class table, the key is "RequstCreateRole"; the spelling with
                    // "Request" raises the invalid string error.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.RequstCreateRole);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "CreateRoleSuccess"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.CreateRoleSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "ClickEnterGame"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.ClickEnterGame);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "StartSecondDownload"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.StartSecondDownload);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "SecondDownloadCompleted"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.SecondDownloadCompleted);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "RequstEnterGame"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.RequstEnterGame);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "EnterGameSuccess"))
                {
                    // Testing "EnterGameSuccess" before "EnterGameSuccessFinish" is harmless: the
                    // longer string fails this whole-string test and matches the next branch.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.EnterGameSuccess);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "EnterGameSuccessFinish"))
                {
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.EnterGameSuccessFinish);
                }
                else if (XLua.LuaDLL.Lua.xlua_is_eq_str(L, 1, "FirstSceneLoaded"))
                {
                    // The last name needs 32 comparisons before it matches, the most of any string
                    // in this chain.
                    translator.PushGameEntrySYMarkPointType(L, GameEntry.SY.MarkPointType.FirstSceneLoaded);
                }
                else
                {
                    // Any other string ends here, such as a numeric string like "3" or a name in a
                    // different letter case. luaL_error raises the Lua error, and the return only
                    // satisfies the signature.
                    return XLua.LuaDLL.Lua.luaL_error(L, "invalid string for GameEntry.SY.MarkPointType!");
                }
            }
            else
            {
                // Booleans, tables, nil, userdata and a missing argument all land here, with the
                // Lua type appended to the message.
                return XLua.LuaDLL.Lua.luaL_error(L, "invalid lua type for GameEntry.SY.MarkPointType! Expect number or string, got + " + lua_type);
            }
            
            // One result, the enum value pushed by the matching branch, is returned to Lua.
            return 1;
        }
    }
}
