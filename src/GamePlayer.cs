/*
 * Brings up the game's logic side in a fixed order. It marks a start point, initialises each logic
 * manager singleton, marks the script start and then runs the script interface. InitLoginAfter
 * runs the script's post-login step, sets up automatic scene-move path search, clears the Lua
 * buffer and forces a garbage collection. Release shuts down the Lua manager.
 */
using UnityEngine;

public class GamePlayer 
    : CoreSingleton<GamePlayer>
{
	public void Init()
	{
		InitLogicManager();
	}

	private void InitLogicManager()
	{
        CoreScript.MarkPoint(GameEntry.SY.MarkPointType.StartLogicInit );
        SceneLoadManager.Instance.Init();
        MonoDispatch.LogicMonoManager.Instance.Init();
        ActionEventManager.Instance.Init();
        SearchPathManager.Instance.Init();
        NetInterface.Instance.Init();
        LocalPlayerInput.Instance.Init();
        SceneEvtInput.Instance.Init();
        GameTrrigerManager.Instance.Init();
        AdditiveSceneController.Instance.Init();
        ShadowManager.Instance.init();
        DissolveManager.Instance.Init();
        MountObjectController.Instance.Init();
        Logic.Mono.GameObjectPool.Instance.Init();
        SkillAmmo.AmmoSystem.Instance.Init();
        MaterialTween.Instance.Init();
        StoryEditor.StoryController.Instance.Init();
        PhoneStateMgr.Instance.Init();
        Voice.VoiceManager.Instance.Init();
        Voice.VoiceRecognizerMgr.Instance.Init();

        // Every manager above is initialised before the script starts running.
        CoreScript.MarkPoint(GameEntry.SY.MarkPointType.StartInitScript);
		LogSystem.Instance.Log("lua script initialize Start.");
		ScriptInterface.Instance.Run();
		LogSystem.Instance.Log("lua script initialize completed.");
		
	}

	public void InitLoginAfter()
	{
		ScriptInterface.Instance.InitLoginAfter() ;
		Automation.AutoSceneMove.Instance.InitSearchPath();
		LuaManager.Instance.ClearBuffer();
		// Collection is forced right after the Lua buffer is cleared.
		GCController.GC();
	}

	public void Release()
	{
		LuaManager.Instance.Release();
	}
}
