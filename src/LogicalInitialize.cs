/*
 * Starts the mobile client once per process. Start shows the loading image, registers the FPS
 * counter, sets frame rate and screen size, and then runs RunMobile. RunMobile sets paths,
 * initialises the native communicator and modules, and requests the game-entry download. Later
 * Unity callbacks restore the resolution on Android resume and release the player on quit.
 */
using System;
using UnityEngine;
using GameEntry.SY;
using Platform;
using Download;

public class LogicalInitialize : MonoBehaviour
{
    protected static bool m_bIsStart = false;

    /// <summary>
    /// 数据目录的上级路径
    /// </summary>
    protected string IP2Fordel()
    {
        // Cuts dataPath at its last slash to give the parent folder; for example "/app/Game_Data"
        // becomes "/app".
        return Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/"));
    }
    /// <summary>
    /// WEB屏幕分辨率
    /// </summary>
    public void InitResolutionWeb()
    {
        Application.targetFrameRate = 60;
        Time.timeScale = 1.0f;
        GIU.InitScreenSize(Screen.width, Screen.height);
    }

    /// <summary>
    /// MOBILE屏幕分辨率
    /// </summary>
    public void InitResolutionMobile()
    {
        Application.targetFrameRate = 30;
        Time.timeScale = 1.0f;
        GIU.InitScreenSize(Screen.width, Screen.height);
    }

    /// <summary>
    /// 启动
    /// </summary>
    void Start()
    {
        // The flag is static, so every instance shares it, and a second LogicalInitialize (for
        // example after a scene reload) returns here without repeating startup.
        if (m_bIsStart)
        {
            return;
        }
        m_bIsStart = true;
        InitImage.Instance.Show();        

        CoreGlobal.AddDontDestroyOnLoadScript(typeof(DebugUI.FPSCalculate), false);
        //***必须放在首次就初始化***
        //屏幕分辨率初始化***02
        InitResolutionMobile();//MOBILE
        //开始***02
        RunMobile();
    }

    /// <summary>
    /// 启动MOBILE
    /// </summary>
    protected void RunMobile()
    {
        SystemSetting.AppPath = Application.streamingAssetsPath + "/";
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        MobileCommunicator.Instance.Init();
        CoreScript.MarkPoint(MarkPointType.UnityInitSuccess);
        MobileCommunicator.Instance.CallMethod("SetAPPVersion", Application.version);

        string sPersistantPath = string.Empty;
        sPersistantPath = Application.persistentDataPath + "//";//Android,IPhone

        // An exception from any step is only logged, and the remaining steps are skipped; for
        // example, a failure in ModelDispatch.Init means DownloadGameEntry is never called.
        try
        {
            ModelDispatch.Instance.Init(sPersistantPath);
            CoreScript.MarkPoint(MarkPointType.BasicModuleInitSuccess);
            DownloadManager.Instance.TimeOunt = 20;
            GameEntryLuaE.Instance.DownloadGameEntry();
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
            Debug.LogError(e.StackTrace);
        }
    }

    /// <summary>
    /// 后台切前台
    /// </summary>
    /// <param name="paused"></param>
    void OnApplicationPause(bool paused)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // When an Android app returns to the foreground, the screen size stored by
            // GIU.InitScreenSize is applied again in full screen.
            if (!paused)
            {
                Screen.SetResolution(GIU.screenWidth, GIU.screenHeight, true);
            }
        }
    }

    void OnApplicationQuit()
    {
        GamePlayer.Instance.Release();
    }
}
