// Stand-in for the Unity engine (a host that is not rebuilt): Application (paths from the host, the log callbacks, Quit).
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11,
        LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        public static string dataPath { get { return EngineHost.dataPath; } }
        public static string persistentDataPath { get { return EngineHost.persistentDataPath; } }
        public static string streamingAssetsPath { get { return EngineHost.streamingAssetsPath; } }
        public static string temporaryCachePath { get { return EngineHost.temporaryCachePath; } }
        public static string version { get { return EngineHost.version; } }
        /// <summary>
        /// Always Android in this stub, whereas Unity reports the platform the game actually runs
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static NetworkReachability internetReachability { get { return EngineHost.internetReachability; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool isPlaying { get { return true; } }

        /// <summary>Asks the host to stop after this frame.</summary>
        public static void Quit() { EngineHost.quitRequested = true; }
        /// <summary>
        /// The exit code is ignored here; Unity hands it to the process on platforms that support
        /// exit codes.
        /// </summary>
        public static void Quit(int exitCode) { Quit(); }

        internal static void CallLogCallback(string condition, string stack, LogType type, bool mainThread)
        {
            logMessageReceivedThreaded?.Invoke(condition, stack, type);
            if (mainThread) logMessageReceived?.Invoke(condition, stack, type);
        }
    }
}
