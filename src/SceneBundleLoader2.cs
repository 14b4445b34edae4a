/*
 * Singleton that loads one scene by name in single mode, polls the operation from an Update
 * registered with UpdaterManager when the singleton is constructed, and on completion posts
 * LoadEndSceneName with the level name before calling the caller's callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public delegate void SceneBundleLoadEnd2();

public class SceneBundleLoader2 : CoreSingleton<SceneBundleLoader2>
{
    private string m_LevelName;
    private SceneBundleLoadEnd2 m_SceneBundleLoadEnd;
    private AsyncOperation m_LoadAsync;

    public SceneBundleLoader2()
    {
        Updater.UpdaterManager.Instance.RegisterUpdater(Update, "SceneBundleLoader2");
    }

    /// <summary>
    /// Only one load is tracked: a second call before the first is done replaces the name, callback
    /// and operation.
    /// </summary>
    public void LoadSceneAsync(string Name, SceneBundleLoadEnd2 func)
    {
        m_LevelName = Name;
        m_SceneBundleLoadEnd = func;
        m_LoadAsync = SceneManager.LoadSceneAsync(Name);
    }

    void Update()
    {
        if (m_LoadAsync != null)
        {
            if (m_LoadAsync.isDone == true)
            {
                m_LoadAsync = null;
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadEndSceneName, m_LevelName);
                if (m_SceneBundleLoadEnd != null)
                {
                    m_SceneBundleLoadEnd();
                }
            }
        }
    }
}
