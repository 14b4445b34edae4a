/*
 * Requests a scene's static block file (.dat) and dynamic block file (.dyn) and passes each to
 * SceneBlockData as it arrives, in either order. Each callback sets its own flag, and CheckEnd
 * fires m_BlockLoadEnd when both are set. Load resets both flags and records m_StartTime; CheckEnd
 * records m_EndTime for GetLaodInfo. Update re-requests the static file when m_NeedBlockReLoad is
 * set.
 */
using Memory;
using ResourceLoad;
using UnityEngine;

public delegate void SceneBlockLoadEnd();

/** dat文件载入管理
 */
public class SceneBlockLoader : CoreSingleton<SceneBlockLoader>
{
    /// <summary>
    /// Static, so one listener slot is shared across all loads.
    /// </summary>
    public static SceneBlockLoadEnd m_BlockLoadEnd = null;

    protected string m_LevelBlockFileName = string.Empty;
    private ReadCallback m_OnBlockEnd;
    protected string m_LevelDynBlockFileName = string.Empty;
    private ReadCallback m_OnDynBlockEnd;

    private bool m_NeedBlockReLoad = false;

    public void Load(string sceneName)
    {
        // Marks the grid unloaded so dynamic-group refreshes do nothing until the new .dat is
        // decoded.
        SceneBlockData.Instance.IsBlockLoaded = false;
        m_StartTime = Time.time;
        m_IsBlockLoaded = false;
        m_IsDynBlockLoaded = false;

        m_LevelBlockFileName = string.Format("LevelBlockData/{0}.dat", sceneName);
        ModelDispatch.Instance.RequestLoadFile(m_LevelBlockFileName, m_OnBlockEnd);

        m_LevelDynBlockFileName = string.Format("LevelBlockData/{0}.dyn", sceneName);
        ModelDispatch.Instance.RequestLoadFile(m_LevelDynBlockFileName, m_OnDynBlockEnd);
    }

    bool m_IsBlockLoaded = false;
    bool m_IsDynBlockLoaded = false;

    public SceneBlockLoader()
    {
        // The callbacks are bound once and reused for every request.
        m_OnBlockEnd = OnBlockEnd;
        m_OnDynBlockEnd = OnDynBlockEnd;
    }

    void OnBlockEnd(string strFileName, MemoryBuffer buffer)
    {
        // The flag is set even when buffer is null, in which case LoadBlockData returns at once,
        // so the end signal still fires.
        m_IsBlockLoaded = true;
        SceneBlockData.Instance.LoadBlockData(buffer);

        CheckEnd();
    }

    void OnDynBlockEnd(string strFileName, MemoryBuffer buffer)
    {
        m_IsDynBlockLoaded = true;
        SceneBlockData.Instance.LoadDynBlockData(buffer);

        CheckEnd();
    }

    /// <summary>
    /// Fires on every callback while both flags are true, so a reload through Update fires
    /// m_BlockLoadEnd again.
    /// </summary>
    void CheckEnd()
    {
        if (m_IsBlockLoaded && m_IsDynBlockLoaded)
        {
            m_EndTime = Time.time;

            if (SceneBlockLoader.m_BlockLoadEnd != null)
            {
                SceneBlockLoader.m_BlockLoadEnd();
            }
        }
    }

    public void Update()
    {
        if (m_NeedBlockReLoad)
        {
            ModelDispatch.Instance.RequestLoadFile(m_LevelBlockFileName, m_OnBlockEnd);
            m_NeedBlockReLoad = false;
        }
    }

    public float m_StartTime;
    public float m_EndTime;

    /// <summary>
    /// Times come from Time.time, in seconds. The total is end minus start.
    /// </summary>
    public string GetLaodInfo()
    {
        return string.Format("SceneBlockLoader start at:{0}; end at:{1}; totle use:{2}", m_StartTime, m_EndTime, m_EndTime - m_StartTime);
    }
}
