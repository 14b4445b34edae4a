/*
 * Resolves a scene id to its LevelMap table entry and forwards the load to SceneNewManager,
 * broadcasting each level id change. LoadScene always sends RequestSceneLoad first. If the
 * requested id matches the current entry, it only sends SceneSwitchEnd and loads nothing. Loads by
 * name and the default load clear the entry and set the level id to -1. isFirstLoadScene is true
 * only for the first table-based load that finds an entry.
 */
using UnityEngine;


public class SceneLoadManager : CoreSingleton<SceneLoadManager>
{
    protected LevelMapEntry m_LevelMapEntry = null;
    protected int m_CurSceneID = 0;
    protected int m_CurLine = 0;
    /// <summary>
    /// -1 means the current scene did not come from the LevelMap table.
    /// </summary>
    protected int m_iLevelID = -1;
    public int LevelID { get { return m_iLevelID; } }

    protected SceneNewManager sceneManager = new SceneNewManager();
    protected bool isFirstLoadScene = true;

    public string LevelName { get { return sceneManager.LevelName; } }

    public void Init()
    {
        SetSceneID(-1);
        m_LevelMapEntry = null;
    }

    public bool isJumpScene()
    {
        return sceneManager.isJumpScene();
    }

    /// <summary>
    /// Every call notifies SceneLevelIDChange, even when the id is unchanged.
    /// </summary>
    protected void SetSceneID(int id)
    {
        m_iLevelID = id;
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneLevelIDChange, id);
    }

    public void LoadScene(int iSceneID, int sLine)
    {
        m_CurSceneID = iSceneID;
        m_CurLine = sLine;

        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.RequestSceneLoad, new IntBoxing(sLine));
        
        // Reloading the current scene is skipped. The earlier notify has already gone out.
        if (m_LevelMapEntry != null && m_LevelMapEntry.id == iSceneID)
        {
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneSwitchEnd, null);
            return;
        }

        // An unknown id leaves the entry null and loads nothing. The level id keeps its old value,
        // and a later call with the same id tries the lookup again.
        m_LevelMapEntry = CoreSingleton<TableCallLua>.Instance.GetEntryCS(EDatableType.LevelMap, iSceneID) as LevelMapEntry;

        if (m_LevelMapEntry != null)
        {
            this.SetSceneID(m_LevelMapEntry.id);

            this.sceneManager.LoadScene(iSceneID, m_LevelMapEntry.ResName, this.isFirstLoadScene);
            this.isFirstLoadScene = false;
        }
    }

    public void LoadSceneByName(string sceneName, bool bAsyncLoad)
    {
        this.SetSceneID(-1);
        this.m_LevelMapEntry = null;
        this.sceneManager.LoadScene(-1, sceneName, false);
    }

    public void LoadDefaultScene()
    {
        this.SetSceneID(-1);
        this.m_LevelMapEntry = null;
        // Falls back to the scene named "InitScene" with no table entry.
        this.sceneManager.LoadScene(-1, "InitScene", false);
    }

    public void HotFixTest()
    {
        LogSystem.Instance.Log("==========HOT FIX DISABLE===========");
        
    }

    public void HaveBloomNew()//屏蔽bloom
    {
    }

}
