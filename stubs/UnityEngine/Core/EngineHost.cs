// Stand-in for the Unity engine (a host that is not rebuilt): the host's side of the engine. A program (the Player, a test)
// sets the paths, then calls Frame() or Run(); each frame sends Start, Update, LateUpdate, resumes coroutines and
// carries out Destroy, as Unity's player loop does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal sealed class InvokeEntry
        {
            public readonly string method; public readonly float time;
            public InvokeEntry(string m, float t) { method = m; time = t; }
        }

        static readonly List<GameObject> s_GameObjects = new List<GameObject>();
        static readonly List<Behaviour> s_Behaviours = new List<Behaviour>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastFrameClock;
        internal static int s_MainThreadId = Thread.CurrentThread.ManagedThreadId;
        internal static int ActiveSceneHandle;

        /// <summary>Where Application's paths point; set by the host before the game starts.</summary>
        public static string dataPath = System.IO.Directory.GetCurrentDirectory();
        public static string persistentDataPath = System.IO.Directory.GetCurrentDirectory();
        public static string streamingAssetsPath = System.IO.Directory.GetCurrentDirectory();
        public static string temporaryCachePath = System.IO.Path.GetTempPath();
        /// <summary>The folder that Resources.Load reads (files named by their path, any extension).</summary>
        public static string resourcesPath = System.IO.Directory.GetCurrentDirectory();
        public static string version = "1.0";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>Whether Debug.Log also prints to the console.</summary>
        public static bool printLog = true;
        public static bool quitRequested { get; internal set; }

        public static bool IsMainThread { get { return Thread.CurrentThread.ManagedThreadId == s_MainThreadId; } }

        /// <summary>Makes the calling thread the engine's main thread (Unity calls the game only from it).</summary>
        public static void SetMainThread() { s_MainThreadId = Thread.CurrentThread.ManagedThreadId; }

        /// <summary>Runs one frame with the real time elapsed since the last one.</summary>
        public static void Frame()
        {
            double now = s_Clock.Elapsed.TotalSeconds;
            float dt = s_LastFrameClock == 0 ? 0.02f : (float)(now - s_LastFrameClock);
            Frame(Mathf.Min(dt, Time.maximumDeltaTime));
        }

        /// <summary>Runs one frame that lasts deltaTime seconds of unscaled time.</summary>
        public static void Frame(float deltaTime)
        {
            s_LastFrameClock = s_Clock.Elapsed.TotalSeconds;
            Time.Advance(deltaTime);
            OnFrameStart();
            Behaviour[] list = s_Behaviours.ToArray();
            foreach (Behaviour b in list)
            {
                if (!Runs(b) || b.m_Started) continue;
                b.m_Started = true;
                object r = InvokeReturn(b, "Start", null);
                if (r is IEnumerator e && b is MonoBehaviour mb && Runs(b)) mb.StartCoroutine(e);
            }
            foreach (Behaviour b in list)
            {
                if (!Runs(b) || !b.m_Started) continue;
                SendMessage(b, "Update");
                if (b is MonoBehaviour mb && Runs(b)) mb.RunInvokes();
            }
            StepCoroutines(false);
            foreach (Behaviour b in list)
                if (Runs(b) && b.m_Started) SendMessage(b, "LateUpdate");
            beforeRender?.Invoke();
            StepCoroutines(true);
            DoDestroys();
            Time.frameCount++;
        }

        /// <summary>Runs frames at Application.targetFrameRate (60 when unset) until Application.Quit or maxFrames (0: no limit).</summary>
        public static int Run(int maxFrames)
        {
            int frames = 0;
            while (!quitRequested && (maxFrames <= 0 || frames < maxFrames))
            {
                double begin = s_Clock.Elapsed.TotalSeconds;
                Frame();
                frames++;
                int fps = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                double left = 1.0 / fps - (s_Clock.Elapsed.TotalSeconds - begin);
                if (left > 0) Thread.Sleep(TimeSpan.FromSeconds(left));
            }
            SendQuit();
            return frames;
        }

        /// <summary>Sends OnApplicationQuit to every live behaviour.</summary>
        public static void SendQuit()
        {
            foreach (Behaviour b in s_Behaviours.ToArray()) if (b) SendMessage(b, "OnApplicationQuit");
        }
        public static void SendPause(bool paused)
        {
            foreach (Behaviour b in s_Behaviours.ToArray()) if (b) Invoke(b, "OnApplicationPause", paused);
        }

        /// <summary>Destroys every object and starts the clock again (for tests that boot the game more than once).</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_GameObjects.ToArray()) if (go && go.transform.parent == null) go.DestroyNow();
            s_GameObjects.Clear();
            s_Behaviours.Clear();
            s_Destroys.Clear();
            quitRequested = false;
            OnReset();
            s_LastFrameClock = 0;
            Time.ResetClock();
            SetMainThread();
        }

        /// <summary>Implemented by the rest of the stand-in: input edges, pending async work; and clearing its state.</summary>
        static partial void OnFrameStart();
        static partial void OnReset();

        /// <summary>Raised after LateUpdate, where Unity renders (canvases rebuild their graphics).</summary>
        internal static event Action beforeRender;

        static bool Runs(Behaviour b) { return b && b.m_Awoken && b.isActiveAndEnabled; }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (Behaviour b in s_Behaviours.ToArray())
            {
                if (!(b is MonoBehaviour mb) || !mb || mb.m_Coroutines.Count == 0) continue;
                foreach (Coroutine c in mb.m_Coroutines.ToArray())
                {
                    if (c.m_Stopped || c.m_Done || c.WaitsForEndOfFrame != endOfFrame) continue;
                    if (!endOfFrame && c.m_LastStepFrame == Time.frameCount) continue;
                    if (c.Ready()) c.Step();
                }
            }
        }

        static void DoDestroys()
        {
            for (int i = 0; i < s_Destroys.Count; i++)
            {
                if (s_Destroys[i].Value > Time.time) continue;
                Object o = s_Destroys[i].Key;
                s_Destroys.RemoveAt(i--);
                if (o) o.DestroyNow();
            }
        }

        internal static void ScheduleDestroy(Object o, float delay) { s_Destroys.Add(new KeyValuePair<Object, float>(o, Time.time + delay)); }
        internal static void Register(GameObject go) { s_GameObjects.Add(go); }
        internal static void Unregister(GameObject go) { s_GameObjects.Remove(go); }
        internal static void Register(Behaviour b) { if (!s_Behaviours.Contains(b)) s_Behaviours.Add(b); }
        internal static void Unregister(Behaviour b) { s_Behaviours.Remove(b); }
        internal static List<GameObject> AllGameObjects() { return new List<GameObject>(s_GameObjects); }

        internal static IEnumerable<Object> AllObjectsOfType(Type type, bool includeInactive)
        {
            foreach (GameObject go in s_GameObjects.ToArray())
            {
                if (!go || (!includeInactive && !go.activeInHierarchy)) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_Components.ToArray())
                    if (c && type.IsInstanceOfType(c)) yield return c;
            }
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue((type, name), out MethodInfo m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length <= 1 && !mi.IsGenericMethodDefinition) { m = mi; break; }
                }
                s_Methods[(type, name)] = m;
                return m;
            }
        }

        /// <summary>Calls a Unity message by name if the behaviour has it; an exception is logged, as Unity does.</summary>
        internal static void SendMessage(Behaviour b, string name) { InvokeReturn(b, name, null); }
        internal static bool Invoke(Component c, string name, object arg)
        {
            if (FindMethod(c.GetType(), name) == null) return false;
            InvokeReturn(c, name, arg);
            return true;
        }
        internal static object InvokeReturn(Component c, string name, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
                return null;
            }
        }
    }
}
