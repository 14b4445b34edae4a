/*
 * Collects log messages, both from Unity's logMessageReceived event and from the Log and LogError
 * methods, into pooled LogData entries and writes them to LogFile in batches. Entries first gather
 * in LogDatas. Once more than c_NumSaveOnec are waiting, Update moves them to LogSaveDatas and
 * then lets Save write at most five per call. SaveAll flushes everything at once, as after the
 * first error or after c_SaveTime seconds without a save. Written entries go back to LogDataPool
 * for reuse. File access runs only through the delegates registered in LogSystemGlobal, and
 * GlobalConfig values must be set before Instance is first read, because Init reads them then.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using UnityEngine;
using Log;
/// <summary>
/// 扩展 Debug 功能， 日志系统，可输出日志到文件。
/// </summary>
public class LogSystem
{
    static private LogSystem s_Instance;
    static public LogSystem Instance
    {
        get
        {
            // Created on first access, which runs Init: that subscribes to Unity's log event and
            // reads the limits from GlobalConfig.
            if (s_Instance == null)
            {
                s_Instance = new LogSystem();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    /// <summary>
    /// 设置打印还是不打印
    /// </summary>
    public bool Open
    {
        set{ this.m_bOpen = value; }
        get{ return this.m_bOpen; }
    }

    /// <summary>
    /// 设置编辑器里面打印还是不打印
    /// </summary>
    public bool OpenEditor
    {
        set { this.m_bOpenE = value; }
        get { return this.m_bOpenE; }
    }

    /// <summary>
    /// 设置日志里是否存储StackTrace
    /// </summary>
    public bool OpenStack
    {
        set { this.m_bOpenStack = value; }
        get { return this.m_bOpenStack; }
    }

    public void Init()
    {
        m_Pool = new LogDataPool();
        // Every Unity log message, including those produced by EidtorLog, comes back through
        // UnityReceivedLog.
        Application.logMessageReceived += UnityReceivedLog;
        int num = 0;
        // LogSaveNum replaces the batch threshold only when it parses to a non-zero number; a
        // missing or unparsable value leaves num at 0 and keeps the default of 10.
        if (GlobalConfig.GetValue("LogSaveNum") != string.Empty)
        {
            int.TryParse(GlobalConfig.GetValue("LogSaveNum"), out num);
        }
        if (GlobalConfig.GetValue("LogClearSize") != string.Empty)
        {
            int size = 0;
            if (int.TryParse(GlobalConfig.GetValue("LogClearSize"), out size))
            {
               c_ClearSize = size;
            }
        }
        c_NumSaveOnec = num == 0? c_NumSaveOnec : num;
        // LogClearSize is read in megabytes and turned into bytes here, so the default 10 becomes
        // 10 * 1024 * 1024 = 10485760.
        c_ClearSize = c_ClearSize * 1024 * 1024;
        m_FirstError = true;
    }

    public void SetReceiveMsg( LogSystemMessage func)
    {
        LogSystemMSG = func;
    }

    public void SetUnityLogException(UnityLogException func)
    {
        LogException = func;
    }

    /// <summary>
    /// 所有没有写进去的log写入文件
    /// </summary>
    public void SaveAll()
    {
        // Everything still buffered is queued behind entries already waiting, which keeps arrival
        // order.
        for (int i = 0; i < LogDatas.Count; i++)
        {
            LogSaveDatas.Add( LogDatas[i]);
        }
        LogDatas.Clear();
        Save( true );
    }

    /// <summary>
    /// 保存log文件
    /// </summary>
    public void Save( bool isAll = false )
    {
        // The timer restarts even when nothing is pending, so the timed flush in Update waits
        // another c_SaveTime seconds.
        m_LastSaveTime = Time.time;
        if (LogSaveDatas.Count == 0) return;
        StreamWriter file = null;
        // Once the file has grown past c_ClearSize bytes it is opened through CreateFile rather
        // than AppendFile. With no size delegate the size reads 0, and with no existence delegate
        // the file counts as missing.
        bool isClear = LogSystemGlobal.GetFileSize(LogFile) > c_ClearSize;
        if (!LogSystemGlobal.FileExsit(LogFile) || isClear) //没有文件 清理文件
        {
            file = LogSystemGlobal.CreateFile(LogFile);
        }
        else
        {
            file = LogSystemGlobal.AppendFile(LogFile);
        }
        // A null writer, as when the file delegates are unset, leaves the entries queued for a
        // later call.
        if (LogSaveDatas.Count > 0 && file != null)
        {
            int num = 5;
            //全部written，或者没有保存的数量大与需要保存的时候
            num = LogSaveDatas.Count <= num || isAll? LogSaveDatas.Count : num;
            for (int i = 0; i < num; i++)
            {
                // Each entry takes three lines: message, timestamp, then stack, which is empty
                // when OpenStack is off.
                file.WriteLine(LogSaveDatas[i].Info);
                file.WriteLine(LogSaveDatas[i].Time);
                file.WriteLine(LogSaveDatas[i].Stack);
                // Recycling clears the fields, which does no harm because this entry's lines are
                // already written; RemoveRange then drops these entries from the queue.
                m_Pool.RecoveryLogData(LogSaveDatas[i]);
            }
            LogSaveDatas.RemoveRange(0, num);
        }
        if (file != null)
        {
            file.Close();
            file = null;
            // The CloseFile delegate is given the path after the writer itself has been closed.
            LogSystemGlobal.CloseFile(LogFile);
        }
    }

    /// <summary>
    /// Forwards to the Unity console; only Log, Error and Warning are passed on, and any other type
    /// is dropped.
    /// </summary>
    private void EidtorLog(object message, LogType type)
    {
        if (type == LogType.Log)
        {
            UnityEngine.Debug.Log(message);
        }
        else if (type == LogType.Error)
        {
            UnityEngine.Debug.LogError(message);
        }
        else if (type == LogType.Warning)
        {
            UnityEngine.Debug.LogWarning(message);
        }
    }

    /// <summary>
    /// Does one step per call, in priority order: keep draining queued entries five at a time;
    /// otherwise queue the buffer once it holds more than c_NumSaveOnec entries; otherwise flush
    /// everything once c_SaveTime seconds of Time.time have passed since the last Save. It must be
    /// called repeatedly by the owner for batches to reach the file.
    /// </summary>
    public void Update()
    {
        if (LogSaveDatas.Count > 0)
        {
            Save();
        }
        else if (LogDatas.Count > c_NumSaveOnec)
        {
            for (int i = 0; i < LogDatas.Count; i++)
            {
                LogSaveDatas.Add(LogDatas[i]);
            }
            LogDatas.Clear();
        }
        else if (Time.time - m_LastSaveTime > c_SaveTime)
        {
            SaveAll();
        }
    }

    /// <summary>
    /// 为Unity自身系统调用，错误处理（例如Debug.LogError）
    /// </summary>
    private void UnityReceivedLog(string message, string stack, LogType type)
    {
        // Exceptions go to the LogException callback first and are still recorded below.
        if (type == LogType.Exception)
        {
            if (LogException != null)
            {
                LogException(message,stack);
            }
        }
        ReceivedLog(message, stack, type);
    }

    /// <summary>
    /// 运行时，写入日志文件或者打输出面板。
    /// </summary>
    private void ReceivedLog(string message, string stack, LogType type)
    {
        // Storing is skipped only when editor output is on and runtime output is off, which keeps
        // AllLog's editor path from reaching the file through Unity's event; with both flags off,
        // Unity's own messages are still recorded.
        if (m_bOpenE && !m_bOpen) return;
        // Warnings are never stored.
        if (type == LogType.Warning) return;
        if (m_bOpenStack == false)
        {
            stack = "";
        }
        // The timestamp is DateTime.Now as text, taken when the entry is recorded rather than when
        // it is written.
        LogData data = m_Pool.GetLogData(message, stack, type, DateTime.Now.ToString());
        LogDatas.Add(data);
        if(LogSystemMSG != null)
        {
            LogSystemMSG(message,stack, type);
        }
        // Only the first Error since Init forces an immediate full flush; later errors wait for
        // the normal batching.
        if (m_FirstError && type == LogType.Error)
        {
            //确保Error里面的log 被打印
            SaveAll();
            m_FirstError = false;
        }
    }

    /// <summary>
    /// Reused between calls; AllLog resets it to empty before each message.
    /// </summary>
    static string m_StackString = string.Empty; //防止playmode里一直open gc
    /// <summary>
    /// 都写进文件。为日志小（对象大小）做考虑
    /// 能及时看出错误。不能及时的写进去，需要看日志，但是找不到日志所在的地方。
    /// </summary>
    private void AllLog(object message, LogType type)
    {
        //editor
        if (m_bOpenE)
        {
            // In editor mode the message goes to the Unity console and reaches ReceivedLog only
            // through UnityReceivedLog.
            EidtorLog(message,type);
        }
        else if(m_bOpen)//run
        {
            m_StackString = string.Empty;
            if (m_bOpenStack)
            {
                // StackTrace(true) captures frames with file information, including the LogSystem
                // frames of this call, and is built only when OpenStack is on.
                StackTrace st = new StackTrace(true);
                m_StackString = st.ToString(); 
            }
            ReceivedLog(message.ToString(), m_StackString, type);
        }
    }

    /// <summary>
    /// 日志
    /// </summary>
    public void Log(UnityEngine.Object obj)
    {
        AllLog(obj, LogType.Log);
    }

    public void Log(string info)
    {
        AllLog(info, LogType.Log);
    }

    public void LogWarning(string info)
    {
        AllLog(info, LogType.Log);
    }
    
    /// <summary>
    /// 错误日志
    /// </summary>
    public void LogError(UnityEngine.Object obj)
    {
        AllLog(obj, LogType.Error);
    }

    public void LogError(string info)
    {
        AllLog(info, LogType.Error);
    }
    
    /// <summary>
    /// Calls to Assert are compiled away unless the calling code defines LOGSYSTEM_ASSERTIONS.
    /// </summary>
    [Conditional("LOGSYSTEM_ASSERTIONS")]
    public void Assert(bool assert, string info)
    {
        if (!assert) LogError("LogSystem Assertion failed:" + info);
    }

    /// <summary>
    /// Flushes every pending entry when paused is true; nothing happens on resume.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            SaveAll();
        }
    }

    public delegate void LogSystemMessage(string messger, string stack, LogType type);
    public delegate void UnityLogException(string messger, string stack);
    private bool m_bOpen = false;
    private bool m_bOpenE = false;
    private bool m_bOpenStack = false;
    private bool m_FirstError = true;
    /// <summary>
    /// Passed unchanged to every LogSystemGlobal file delegate.
    /// </summary>
    public static string LogFile = "LogData/Log.txt";
    private List<LogData> LogDatas = new List<LogData>();
    private List<LogData> LogSaveDatas = new List<LogData>();
    private LogDataPool m_Pool = null;
    private float m_LastSaveTime = 0;
    /// <summary>
    /// Batch threshold: Update queues the buffer once it holds more than this many entries, and
    /// Init may replace it from LogSaveNum.
    /// </summary>
    private int c_NumSaveOnec = 10;
    /// <summary>
    /// Size limit in megabytes until Init converts it to bytes.
    /// </summary>
    private int c_ClearSize = 10;
    /// <summary>
    /// Seconds between timed flushes.
    /// </summary>
    private int c_SaveTime = 10;
    public LogSystemMessage LogSystemMSG = null;
    public UnityLogException LogException = null;
}

namespace Log
{
    class LogData
    {
        private string m_Info;
        private string m_Stack;
        private LogType m_Type;
        private string m_Time;
        public LogData(string info, string stack, LogType type, string time)
        {
            this.m_Info = info;
            this.m_Stack = stack;
            this.m_Type = type;
            this.m_Time = time;
        }
        public string Info
        {
            get { return this.m_Info; }
            set { this.m_Info = value; }
        }
        public string Stack
        {
            get { return this.m_Stack; }
            set { this.m_Stack = value; }
        }
        public LogType Type
        {
            get { return this.m_Type; }
            set { this.m_Type = value; }
        }
        public string Time
        {
            get { return this.m_Time; }
            set { this.m_Time = value; }
        }

        public enum LogState
        {
            None,
            Save,
        }
    }

    class LogDataPool
    {
        private List<LogData> m_poolList = null;
        public LogDataPool()
        {
            m_poolList = new List<LogData>();
        }
        /// <summary>
        /// Takes the first pooled entry when one exists and overwrites all four fields; otherwise
        /// it allocates a new one.
        /// </summary>
        public LogData GetLogData(string info, string stack, LogType type, string time)
        {
            LogData log = null;
            if (m_poolList.Count > 0)
            {
                log = m_poolList[0];
                m_poolList.RemoveAt(0);
                log.Info = info;
                log.Stack = stack;
                log.Type = type;
                log.Time = time;
            }
            else
            {
                log = new LogData(info, stack, type, time);
            }
            return log;
        }
        public void RecoveryLogData(LogData logdata)
        {
            if (logdata == null) return;
            // The pool keeps at most 100 entries, and extra ones are not kept.
            if (m_poolList.Count < 100)
            {
                logdata.Info = string.Empty;
                logdata.Stack = string.Empty;
                logdata.Type = LogType.Log;
                logdata.Time = string.Empty;
                m_poolList.Add(logdata);
            }
        }
    }

    public delegate bool FileExsit( string fileName );
    public delegate StreamWriter CreateFile(string fileName, Encoding encoding);
    public delegate StreamWriter AppendFile(string fileName, Encoding encoding);
    public delegate long GetFileSize(string fileName);
    public delegate void CloseFile(string fileName);
    /// <summary>
    /// Holds the file operations the log writer uses; the host registers them through the Set
    /// methods.
    /// </summary>
    public class LogSystemGlobal
    {
        static FileExsit   FileExsitFunc = null;
        static CreateFile CreateFileFunc = null;
        static AppendFile AppendFileFunc = null;
        static GetFileSize GetFileSizeFunc = null;
        static CloseFile CloseFileFunc = null;
        static public void SetFileExsitFunc( FileExsit func)
        {
            FileExsitFunc = func;
        }
        static public void SetCreateFileFunc(CreateFile func)
        {
            CreateFileFunc = func;
        }
        static public void SetAppendFileFunc(AppendFile func)
        {
            AppendFileFunc = func;
        }
        static public void SetGetFileSizeFunc(GetFileSize func)
        {
            GetFileSizeFunc = func;
        }
        static public void SetCloseFileFunc(CloseFile func)
        {
            CloseFileFunc = func;
        }
        static public bool FileExsit(string fileName)
        {
            // Each wrapper falls back when its delegate is unset: false here, null from the two
            // open methods, 0 for the size, and no call for CloseFile.
            if (FileExsitFunc == null) return false;
            return FileExsitFunc(fileName);
        }
        static public StreamWriter CreateFile(string fileName)
        {
            if (CreateFileFunc == null) return null;
            return CreateFileFunc(fileName, Encoding.UTF8);
        }
        static public StreamWriter AppendFile(string fileName)
        {
            if (AppendFileFunc == null) return null;
            return AppendFileFunc(fileName, Encoding.UTF8);
        }
        static public long GetFileSize(string fileName)
        {
            if (GetFileSizeFunc == null) return 0;
            return GetFileSizeFunc(fileName);
        }
        static public void CloseFile( string fileName)
        {
            if (CloseFileFunc != null)
            {
                CloseFileFunc(fileName);
            }
        }
    }
}
