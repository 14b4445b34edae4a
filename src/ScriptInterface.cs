/*
 * Starts the Lua side through the LuaManager singleton: Init sets up Lua, RunGameEntry and Run
 * load Lua modules with require, and InitLoginAfter hooks several singletons to Lua after login.
 */
using UnityEngine;

class ScriptInterface : CoreSingleton<ScriptInterface>
{
    public ScriptInterface()
    {
    }

    public void Init()
    {
        LuaManager.Instance.Init();
        
    }

    public void RunGameEntry()
    {
        LuaManager.Instance.DoString("require '~GameEntry'");
    }

    public void Run()
    {
        LuaManager.Instance.DoString("require '^LogicalInitialize'");
        // CoreScript is set up only after the logic-initialization module has been required.
        CoreSingleton<CoreScript>.Instance.Init();
    }

    public void InitLoginAfter()
    {
        CoreSingleton<TableCallLua>.Instance.Init();
        CoreSingleton<FightManager>.Instance.GetLuaDelegate();
        ResourcePathManager.Instance.GetLuaDelegate();
        CoreSingleton<LogSystemManager>.Instance.SetLuaDelegate();
    }
}
