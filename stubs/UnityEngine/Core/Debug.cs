// Stand-in for the Unity engine (a host that is not rebuilt): Debug, writing to the console and raising Application.logMessageReceived
// (on the main thread only, as Unity does; other threads reach logMessageReceivedThreaded).
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public static class Debug
    {
        static void Write(LogType type, object message, string stack)
        {
            string text = message == null ? "Null" : message.ToString();
            if (stack == null) stack = new StackTrace(2, true).ToString();
            if (EngineHost.printLog) Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            Application.CallLogCallback(text, stack, type, EngineHost.IsMainThread);
        }

        public static void Log(object message) { Write(LogType.Log, message, null); }
        public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
        public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
        public static void LogError(object message) { Write(LogType.Error, message, null); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? ""); }
    }
}
