/*
 * Connects the LogSystem logger to the game's file system, the debug overlay and Lua. Init
 * installs FileSystem-backed callbacks for creating, appending, checking, sizing and closing log
 * files. It routes received messages to the LogView given by SetLogView and Unity exceptions to a
 * Lua function fetched by SetLuaDelegate. It also turns logging on and registers LogSystem's
 * Update with the updater. Until SetLogView and SetLuaDelegate have been called, messages and
 * exceptions are dropped.
 */
#region Imports

using System.IO;
using System.Text;
using DebugUI;
using Log;
using UnityEngine;
using LogType = UnityEngine.LogType;

#endregion

public class LogSystemManager : CoreSingleton<LogSystemManager>
{
    protected LogView m_LogView;

    public delegate void ToLuaException(string msg, string stack);

    private ToLuaException toLuaException;


    public void Init()
    {
        LogSystemGlobal.SetAppendFileFunc(AppendFile);
        LogSystemGlobal.SetCreateFileFunc(CreateFile);
        LogSystemGlobal.SetFileExsitFunc(FileExsit);
        LogSystemGlobal.SetGetFileSizeFunc(GetFileSize);
        LogSystemGlobal.SetCloseFileFunc(CloseFile);
        LogSystem.Instance.SetReceiveMsg(ReceivedLogMsg);
        LogSystem.Instance.SetUnityLogException(LogException);
        LogSystem.Instance.Open = true;
        LogSystem.Instance.OpenEditor = true;
        LogSystem.Instance.OpenStack = true;

        // LogSystem.Instance.Update is driven by the updater manager under the name LogSystem.
        Updater.UpdaterManager.Instance.RegisterUpdater(LogSystem.Instance.Update, "LogSystem");
    }

    public void SetLuaDelegate()
    {
        // Reads the global __UnityException from the Lua state, so LuaManager must be ready and
        // the script must already define that function.
        LuaManager.Instance.Global.Get("__UnityException", out toLuaException);
    }

    private void LogException(string messger, string stack)
    {
        if (toLuaException != null)
        {
            toLuaException(messger, stack);
        }
    }

    protected bool FileExsit(string fileName)
    {
        return FileSystem.Instance.Exists(fileName);
    }

    /// <summary>
    /// Returns null when FileSystem cannot create the writer, after logging the failure through
    /// LogSystem itself. AppendFile differs only in which FileSystem call it makes.
    /// </summary>
    protected StreamWriter CreateFile(string fileName, Encoding encoding)
    {
        StreamWriter _stream = null;
        if (FileSystem.Instance.CreateStreamWriter(fileName, encoding, out _stream))
        {
            return _stream;
        }

        LogSystem.Instance.Log("LogSystem CreateFile Error LogFile is Open");
        return null;
    }

    protected StreamWriter AppendFile(string fileName, Encoding encoding)
    {
        StreamWriter _stream = null;
        if (FileSystem.Instance.AppendStreamWriter(fileName, encoding, out _stream))
        {
            return _stream;
        }

        LogSystem.Instance.Log("LogSystem AppendFile Error LogFile is Open");
        return null;
    }

    protected long GetFileSize(string fileName)
    {
        return FileSystem.Instance.GetFileSize(fileName);
    }

    protected void CloseFile(string fileName)
    {
        FileSystem.Instance.CloseOpeningFile(fileName, null);
    }

    public void ReceivedLogMsg(string message, string stack, LogType type)
    {
        // Does nothing until SetLogView has supplied a view.
        m_LogView?.AddLogData(message, stack, type);
    }

    public void SetLogView(LogView logview)
    {
        m_LogView = logview;
    }
}
