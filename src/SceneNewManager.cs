/*
 * Drives a full scene change as a chain of asynchronous steps, each started from the completion
 * callback of the step before. LoadScene releases the previous level bundle, shows the loading
 * screen and builds the level bundle name; StartownloadList then fetches per-level config files,
 * which ParserPredownloadList turns into the download list, the preload list and block data.
 * StartDownloadScene fetches the collected downloads, StartBatchLoad loads the level bundle and
 * preloads, and RequestLoadScene hands the scene switch to SceneBundleLoader2.
 * RequestLoadSceneCompleted ends the jump, unlocks the player and hides the loading screen.
 */
using GameEntry.Base;
using Download;
using DownloadModel;
using ResourceLoad;
using MonoDispatch;
using Memory;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Profiling;
using System.Text;

public class SceneNewManager
{
    protected float m_fStartTime;
    protected int m_LevelId;
    protected string m_LevelName = string.Empty;
    protected string m_SceneBundleName = string.Empty;
    /// <summary>
    /// True from LoadScene until RequestLoadSceneCompleted.
    /// </summary>
    protected bool isJump = false;

    /// <summary>
    /// m_DownloadList collects bundle names to fetch before loading; m_LoadList collects preload
    /// names that StartBatchLoad loads as GameObjects.
    /// </summary>
    protected List<string> m_DownloadList = new List<string>();
    protected List<string> m_LoadList = new List<string>();
    private const int MBytes = 1024 * 1024;

    // 用于拼接多次调用的字符串;
    private StringBuilder s_StringBuilder = new StringBuilder();

    public bool isJumpScene()
    {
        return isJump;
    }

    public string LevelName
    {
        get { return m_LevelName; }
    }

    // 跳转场景;

    protected bool isFirst = false;
    /// <summary>
    /// sceneID picks the path: above zero shows the loading UI and locks the player, zero downloads
    /// without any loading UI, and a negative ID skips all downloading and goes straight to
    /// StartBatchLoad.
    /// </summary>
    public void LoadScene(int sceneID, string sceneName, bool isFirstLoadScene)
    {
        // m_SceneBundleName still holds the previous level's bundle here, so it is released before
        // it is overwritten below.
        if (!string.IsNullOrEmpty(m_SceneBundleName))
        {
            AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_SceneBundleName);
        }
        isJump = true;
        if (sceneID > 0) // 场景ID大于0才显示loading;
        {
            DownloadGlobal.OpenLog = false;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingShow, null);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressText, "正在检测场景必要下载资源");
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressValue, 0);
            // 锁定人物位置,场景加载完成后解锁;
            if (PlayerObject.LocalPlayer != null)
                PlayerObject.LocalPlayer.IsLockPostion = true;
        }

        isFirst = isFirstLoadScene;
        m_LevelId = sceneID;
        m_LevelName = sceneName;
        s_StringBuilder.Length = 0;
        // The bundle name is the lowercased level name under level/, e.g. "Forest" becomes
        // "level/forest".
        s_StringBuilder.AppendFormat ("level/{0}", m_LevelName.ToLower () );
        m_SceneBundleName = s_StringBuilder.ToString ();
        m_fStartTime = Time.realtimeSinceStartup;	// 记录加载场景的时间;
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.SceneLoadBegin, sceneID); // 发生跳场景事件;
        m_DownloadList.Clear();
        LogSystem.Instance.Log("开始加载场景.");
        GCController.GC(); // gc;

        if (m_LevelId >= 0)
        {
            // The level bundle's dependencies seed m_DownloadList before the config files add more
            // names.
            ResLoadManifest.GetAllDepends(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_SceneBundleName, m_DownloadList, true);
            StartownloadList();
        }
        else
        {
            StartBatchLoad();
        }
    }

    public void StopLoadScene()
    {
    }

    // 开始下载;
    protected void StartownloadList()
    {
        m_LoadList.Clear();
        DownloadGlobal.DownloadActualSize = DownloadGlobal.DownloadRequestSize = 0;
        string DPOTURL = "LevelPreDownload/" + m_LevelId.ToString() + ".txt";
        string SCCURL = "SubSceneConfig/" + m_LevelName + ".txt";
        string prelCCURL = "LevelPreload/GameEnterPreload.txt";
        string preSLURL = "LevelPreload/" + m_LevelId.ToString() + ".txt";
        string LBURL = "LevelBlockData/" + m_LevelName + ".dat";
        string DBURL = "LevelBlockData/" + m_LevelName + ".dyn";
        // Reset before the new block files are parsed, so block data is not reported as loaded
        // until this scene's files arrive.
        SceneBlockData.Instance.IsBlockLoaded = false;
        DownloadBatch.Instance.Clear();
        // Each URL is tagged with the key that ParserPredownloadList switches on; the global
        // preload file is added only on the first scene load, and StartDownloadScene runs once the
        // whole batch succeeds.
        DownloadBatch.Instance.AddDownloadURL(DPOTURL, "PreD", true, false, false)
            .AddDownloadURL(SCCURL, "SubSC", true, false, false)
            .AddDownloadURL(preSLURL, "PreSL", true, false, false)
            .AddDownloadURL(LBURL, "StaB", true, false, true)
            .AddDownloadURL(DBURL, "DynB", true, false, false)
            .OnSuccess(StartDownloadScene)
            .OnProgress(DownloadConfigPro);
        if (isFirst)
        {
            DownloadBatch.Instance.AddDownloadURL(prelCCURL, "PreGL", true, false, false);
        }
        DownloadBatch.Instance.Start(ParserPredownloadList);
    }

    // 开始下载场景资源;
    protected void StartDownloadScene()
    {
        LogSystem.Instance.Log("开启跳场景下载.");
        // The download queue is widened to 8 for the scene download and set back to 4 in
        // DownloadSucc.
        DownloadManager.MAX_DOWNLOAD_QUEUE_COUNT = 8;
        DownloadManager.Instance.MaxDownloadCount = DownloadManager.MAX_DOWNLOAD_QUEUE_COUNT;
        // With nothing to download, the chain goes on at once through DownloadSucc.
        if (m_DownloadList.Count != 0)
        {
            DownloadBatch.Instance.Clear().AddDownloadURL(m_DownloadList, false, false, false).OnSuccess(DownloadSucc).OnProgress(DownloadPro);
            DownloadBatch.Instance.StartByHttp(ParserPredownloadList);
        }
        else
        {
            DownloadSucc();
        }
    }

    //解析下载列表名字;
    public void ParserPredownloadList(string name, MemoryBuffer buffer, object param)
    {
        if (param == null)
            return;

        switch (param.ToString())
        {
            case "PreD":
                if (buffer == null)
                    buffer = GameEntryUtils.GetBufferFormFile(name, false);
                string text = CoreScript.GetTextFromBuffer(buffer);
                MemoryAllocator.Instance.RecoverBuffer(buffer);
                // Both config kinds append more bundle names to m_DownloadList.
                CoreSingleton<ScenePreDownloadData>.Instance.ParseScenePreDownLoad(text, m_DownloadList);
                break;

            case "SubSC":
                if (buffer == null)
                    buffer = GameEntryUtils.GetBufferFormFile(name, false);
                string text1 = CoreScript.GetTextFromBuffer(buffer);
                MemoryAllocator.Instance.RecoverBuffer(buffer);
                CoreSingleton<ScenePreDownloadData>.Instance.ParseScenePreDownLoad(text1, m_DownloadList);
                break;
            case "PreGL":
                    // 全局预加载列表;
                    if (buffer == null)
                    {
                        buffer = GameEntryUtils.GetBufferFormFile(name, false);
                    }
                string text2 = CoreScript.GetTextFromBuffer(buffer);

                // The text is taken out before the buffer is recovered. GetPreloadList with true
                // adds both global and scene preloads, and both it and the PreSL case skip names
                // already listed, so overlap between them adds no duplicates.
                CoreSingleton<ScenePreLoaderNew>.Instance.ParserGlobal(text2);
                MemoryAllocator.Instance.RecoverBuffer(buffer);
                CoreSingleton<ScenePreLoaderNew>.Instance.GetPreloadList(m_LoadList, m_DownloadList, true);
                break;
            case "PreSL":
                // 场景预加载列表;
                if (buffer == null)
                    buffer = GameEntryUtils.GetBufferFormFile(name, false);
                string text3 = CoreScript.GetTextFromBuffer(buffer);
                MemoryAllocator.Instance.RecoverBuffer(buffer);
                CoreSingleton<ScenePreLoaderNew>.Instance.ParserScene(text3);
                CoreSingleton<ScenePreLoaderNew>.Instance.GetPreloadList(m_LoadList, m_DownloadList, false);
                break;
            case "StaB":
                if (buffer == null)
                    buffer = GameEntryUtils.GetBufferFormFile(name, false);
                SceneBlockData.Instance.LoadBlockData(buffer);
                break;
            case "DynB":
                if (buffer == null)
                    buffer = GameEntryUtils.GetBufferFormFile(name, false);
                SceneBlockData.Instance.LoadDynBlockData(buffer);
                break;
        }
    }

    private void DownloadConfigPro(int progress, int total)
    {
        // Bytes become megabytes with one decimal, e.g. 1572864 bytes shows as 1.5MB.
        double progressDouble = System.Math.Round(progress / (float)MBytes, 1);
        double totalDouble = System.Math.Round(total / (float)MBytes, 1);
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressText, "正在为您下载场景配置信息:" + progressDouble + "MB/" + totalDouble + "MB");
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressValue, progress / (float)total);
    }
    private void DownloadPro(int progress, int total)
    {
        double progressDouble = System.Math.Round(progress / (float)MBytes, 1);
        double totalDouble = System.Math.Round(total / (float)MBytes, 1);
        // Shown as a percentage with two decimals, e.g. 3 of 8 gives 37.5%, and sent as 0.375 for
        // the bar.
        float progressRatio = ((float)progress /(float)total);
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressText, "正在为您下载场景必要资源:" + System.Math.Round(progressRatio*100,2) +"%");
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressValue, progressRatio);
    }

    // 继续执行后续加载操作( 只有load场景的才会触发 )
    public void DownloadSucc()
    {
        // Restores the queue width that StartDownloadScene widened.
        DownloadManager.MAX_DOWNLOAD_QUEUE_COUNT = 4;
        DownloadManager.Instance.MaxDownloadCount = DownloadManager.MAX_DOWNLOAD_QUEUE_COUNT;

        DownloadBatch.Instance.Clear();
        StartBatchLoad();
    }
    public void StartBatchLoad()
    {
        LogSystem.Instance.Log("开启场景组件加载.");
        // The level bundle goes first, followed by every name in m_LoadList loaded as a
        // GameObject, and all entries use the same 10000 value.
        CoreSingleton<ResLoadBatch>.Instance.Clear().AddResloadName(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_SceneBundleName, string.Empty, typeof(AssetBundle), 10000,
            new ResloadBatchDataSuccess(OnSingleItemSucc), null, null);

        for (int i = 0; i < m_LoadList.Count; i++)
        {
            CoreSingleton<ResLoadBatch>.Instance.AddResloadName(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_LoadList[i], string.Empty, typeof(GameObject), 10000,
                new ResloadBatchDataSuccess(OnSingleItemSucc), null, null);
        }
        CoreSingleton<ResLoadBatch>.Instance.OnSuccess(BatchLoadSucc).OnError(BatchLoadErr).OnPrograss(BatchLoadProgress).Start();
    }
    /// <summary>
    /// Per-item callback that accepts every result without further work.
    /// </summary>
    bool OnSingleItemSucc(object resObj, string strFileName, object attachObject)
    {
        return true;
    }
    void BatchLoadProgress(int progress, int total)
    {
        // Shows an item count such as "3/8" and a bar value of 0.375.
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressText, "正在为您加载场景组件:" + progress.ToString() + "/" + total.ToString());
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressValue, progress / (float)total);
    }
    public void BatchLoadSucc()
    {
        m_LoadList.Clear();
        RequestLoadScene();
    }
    void BatchLoadErr(string errorInfo)
    {
        m_LoadList.Clear();
        RequestLoadScene();
    }
    public void RequestLoadScene()
    {
        LogSystem.Instance.Log("开启场景加载.");
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingProgressText, "正在加载场景...");
        CoreSingleton<SceneBundleLoader2>.Instance.LoadSceneAsync(m_LevelName, RequestLoadSceneCompleted);
    }
    public void RequestLoadSceneCompleted()
    {
        LogSystem.Instance.Log("加载场景结束." + (Time.realtimeSinceStartup - m_fStartTime).ToString());
        // Shifting right by 20 turns byte counts into megabytes for the log.
        LogSystem.Instance.Log("内存：" + (Profiler.GetMonoUsedSizeLong() >> 20).ToString() + " " + (Profiler.GetMonoHeapSizeLong() >> 20).ToString() + " " + SystemSetting.IsMemoryWarning);
        // The flag is cleared before CheckPreload, which releases preloads if preloading was
        // closed in the meantime.
        isJump = false;
        CoreSingleton<ScenePreLoaderNew>.Instance.CheckPreload();
        GCController.GC(); // gc;
        // Uses the same condition as LoadScene, so only IDs above zero, which showed the loading
        // UI and locked the player, undo both here.
        if (m_LevelId > 0)
        {
            // 解开人的位置;
            if (PlayerObject.LocalPlayer != null)
                PlayerObject.LocalPlayer.IsLockPostion = false;
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.LoadingHide, true);
        }
    }
}
