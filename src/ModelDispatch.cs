/*
 * Engine bootstrap and file-access facade, kept as a singleton. Init wires the updater hooks,
 * reads the built-in key/value config and initializes the logging, timer, thread, memory, file,
 * download, input, network, resource and script systems in a set order. The remaining methods
 * forward file reads, path lookups and download handler creation to those systems.
 */
using System;
using UnityEngine;
using System.Text.RegularExpressions;
using Memory;
using MonoDispatch;
using Updater;
using Action;
using ResourceLoad;

public class ModelDispatch : CoreSingleton<ModelDispatch>
{
    /// <summary>
    /// Created once in the constructor so each read request passes the same delegate instead of
    /// building a new one.
    /// </summary>
    private AsyncFileDispatch.AsyncReadCallback m_ReadFileCompleted;
    public ModelDispatch()
    {
        m_ReadFileCompleted = ReadFileCompleted;
    }

    public void InitCoreConfig()
    {
        TextAsset defConfig = Resources.Load<TextAsset>("CodeConfig");
        // Only CRLF splits lines, so text with bare LF line ends is read as one line. A line with
        // no '=' or more than one does not split into exactly two parts and is skipped.
        string[] keyandval = Regex.Split(defConfig.text, "\r\n");
        for (int i = 0; i < keyandval.Length; i++)
        {
            if (string.IsNullOrEmpty(keyandval[i]))
                continue;
            string[] strContent = Regex.Split(keyandval[i], "=");
            if (strContent.Length != 2)
                continue;
            GlobalConfig.SetValue(strContent[0], strContent[1]);
        }
    }
    protected void ReadFileCompleted(string strFileName, MemoryBuffer buffer, object attachParam)
    {
        // The caller's ReadCallback travels as the attach parameter of the read and is cast back
        // here before being invoked.
        ReadCallback callback = (ReadCallback)attachParam;
        callback(strFileName, buffer);
    }
    public void RequestLoadFile(string fileName, ReadCallback callback)
    {
        AsyncFileDispatch.Instance.ReadFile(fileName, m_ReadFileCompleted, callback);
    }
    public bool CancelReadFile(string fileName, ReadCallback callback)
    {
        return AsyncFileDispatch.Instance.CancelReadFile(ref fileName, callback);
    }
    public void RequestFilePath(string fileName, Action<string> callback, int priority)
    {
        AsyncFilePathDispatch.Instance.RequestFilePath(fileName, callback, priority);
    }
    public bool CancelRequestFilePath(string fileName, Action<string> callback)
    {
        return AsyncFilePathDispatch.Instance.CancelRequestFilePath(fileName, callback);
    }
    public UnityEngine.Networking.DownloadHandler GetDownloadHandler(string fileName, MemoryBuffer preAllocBuffer, bool isContinue, bool useNet, int downloadSize, int realSize)
    {
        return new Download.DownloadHandlerFileExtend(fileName, preAllocBuffer, isContinue, useNet, downloadSize, realSize);
    }
    public void Init(string path)
    {
        // The updater is created and its register methods are published to CoreGlobal and
        // LogicBaseGlobal before any other system initializes. ResourceLoadGlobal gets its file
        // path lookup only after its own Init.
        UpdaterManager.Instance = CoreGlobal.AddDontDestroyOnLoadScript(typeof(UpdaterManager), false) as UpdaterManager;
        CoreGlobal.RegisterUpdate = UpdaterManager.Instance.RegisterUpdater;
        CoreGlobal.RegisterLateUpdate = UpdaterManager.Instance.RegisterLateUpdater;
        LogicBaseGlobal.RegisterUpdate = UpdaterManager.Instance.RegisterUpdater;
        LogicBaseGlobal.RegisterLateUpdate = UpdaterManager.Instance.RegisterLateUpdater;
        SystemSetting.DataPath = path;
        InitCoreConfig();
        LogSystemManager.Instance.Init();
        CustomTimerController.Instance.Init();
        ThreadPoolManager.Instance.Init();
        MemoryAllocator.Instance.Init();
        FileSystem.Instance.DataPath = path;
        AsyncFileDispatch.Instance.Init();
        AsyncFilePathDispatch.Instance.Init();
        Download.DownloadGlobal.Init();
        InputSystem.InputManager.Instance.Init();
        InputSystem.InputManager.Instance.Event.bUseMouse = false;
        InputSystem.InputManager.Instance.Event.bUseKeyBoard = false;
        NetFrameWork.NetGlobal1.Init();
        ResourceLoadGlobal.Init();
        ResourceLoadGlobal.ReadFilePath = RequestFilePath;
        ActionEventManager.Instance.InitPre();
        GIU.PreInit();
        ScriptInterface.Instance.Init();
    } 
}
