// Stand-in for the Unity engine (a host that is not rebuilt): UnityEngine.SceneManagement. A scene is a named set of root objects; the
// program starts in scene "Main". Loading completes on the next frame: single mode destroys the root objects not marked DontDestroyOnLoad
// and unloads the other scenes; there are no scene files, so a loaded scene is empty unless a loaded AssetBundle provides it (.unity entry).
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public enum UnloadSceneOptions { None = 0, UnloadAllEmbeddedSceneObjects = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal Scene(int handle) { m_Handle = handle; }
        SceneManager.Record Rec { get { return SceneManager.Find(m_Handle); } }

        public int handle { get { return m_Handle; } }
        public string name { get { return Rec?.name; } set { if (Rec != null) Rec.name = value; } }
        /// <summary>
        /// The path is built from the name alone. Unity gives the scene asset's real path, which
        /// may lie in a subfolder.
        /// </summary>
        public string path { get { return Rec != null ? "Assets/" + Rec.name + ".unity" : ""; } }
        public bool isLoaded { get { return Rec != null && Rec.loaded; } }
        public GameObject[] GetRootGameObjects()
        {
            var list = new List<GameObject>();
            GetRootGameObjects(list);
            return list.ToArray();
        }
        public void GetRootGameObjects(List<GameObject> rootGameObjects)
        {
            rootGameObjects.Clear();
            if (!isLoaded) return;
            foreach (GameObject go in EngineHost.AllGameObjects())
                if (go && go.transform.parent == null && !go.m_DontDestroyOnLoad && go.m_SceneHandle == m_Handle) rootGameObjects.Add(go);
        }
        public bool Equals(Scene other) { return m_Handle == other.m_Handle; }
        public override bool Equals(object other) { return other is Scene s && Equals(s); }
        public override int GetHashCode() { return m_Handle; }
        public static bool operator ==(Scene lhs, Scene rhs) { return lhs.m_Handle == rhs.m_Handle; }
        public static bool operator !=(Scene lhs, Scene rhs) { return lhs.m_Handle != rhs.m_Handle; }
    }

    public static class SceneManager
    {
        internal sealed class Record { public int handle; public string name; public bool loaded; }
        static readonly List<Record> s_Scenes = new List<Record>();
        static int s_NextHandle;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        static SceneManager() { ResetScenes(); }
        internal static void ResetScenes()
        {
            s_Scenes.Clear();
            s_Scenes.Add(new Record { handle = 0, name = "Main", loaded = true });
            s_NextHandle = 1;
            EngineHost.ActiveSceneHandle = 0;
        }
        internal static Record Find(int handle) { return s_Scenes.Find(r => r.handle == handle); }

        public static int sceneCount { get { return s_Scenes.FindAll(r => r.loaded).Count; } }
        public static Scene GetActiveScene() { return new Scene(EngineHost.ActiveSceneHandle); }
        public static Scene GetSceneByName(string name)
        {
            Record r = s_Scenes.Find(x => x.loaded && (string.Equals(x.name, name, StringComparison.OrdinalIgnoreCase) || "Assets/" + x.name + ".unity" == name));
            return new Scene(r != null ? r.handle : -1);
        }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        /// <summary>
        /// Indices map to made-up names with no build list behind them. Unity looks the index up in
        /// the build settings and logs an error for one that is missing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene(BuildName(sceneBuildIndex), mode); }
        /// <summary>Loads at the start of the next frame, as Unity does.</summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadSceneAsync(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            // Any name is accepted and loads as an empty scene unless an AssetBundle supplies it.
            // Unity logs an error and returns null for a scene that is not in the build or in a
            // loaded bundle.
            var rec = new Record { handle = s_NextHandle++, name = System.IO.Path.GetFileNameWithoutExtension(sceneName) };
            AsyncWork.Add(() =>
            {
                if (!op.allowSceneActivation) return false;
                Activate(rec, mode);
                op.SetDone();
                return true;
            });
            return op;
        }
        static string BuildName(int index) { return index == 0 ? "Main" : "Scene" + index; }

        static void Activate(Record rec, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in EngineHost.AllGameObjects())
                    if (go && go.transform.parent == null && !go.m_DontDestroyOnLoad) Object.DestroyImmediate(go);
                foreach (Record r in s_Scenes.ToArray()) if (r.loaded) { r.loaded = false; s_Scenes.Remove(r); sceneUnloaded?.Invoke(new Scene(r.handle)); }
            }
            s_Scenes.Add(rec);
            rec.loaded = true;
            Scene old = GetActiveScene();
            int keep = EngineHost.ActiveSceneHandle;
            EngineHost.ActiveSceneHandle = rec.handle;
            string[] roots = AssetBundle.SceneContent(rec.name);
            if (roots != null) foreach (string path in roots) AssetFactory.AddPath(null, path, true);
            if (mode == LoadSceneMode.Additive) EngineHost.ActiveSceneHandle = keep;
            sceneLoaded?.Invoke(new Scene(rec.handle), mode);
            if (mode == LoadSceneMode.Single) activeSceneChanged?.Invoke(old, new Scene(rec.handle));
        }

        public static AsyncOperation UnloadSceneAsync(Scene scene) { return UnloadSceneAsync(scene, UnloadSceneOptions.None); }
        /// <summary>Destroys the scene's root objects on the next frame; null for a scene that is not loaded or the last one.</summary>
        public static AsyncOperation UnloadSceneAsync(Scene scene, UnloadSceneOptions options)
        {
            if (!scene.isLoaded) { Debug.LogError("Scene to unload is invalid"); return null; }
            if (sceneCount <= 1) { Debug.LogError("Unloading the last loaded scene " + scene.name + ", is not supported."); return null; }
            var op = new AsyncOperation();
            AsyncWork.NextFrame(op, () => Unload(scene));
            return op;
        }
        static void Unload(Scene scene)
        {
            Record r = Find(scene.handle);
            if (r == null || !r.loaded) return;
            foreach (GameObject go in scene.GetRootGameObjects()) Object.DestroyImmediate(go);
            r.loaded = false;
            s_Scenes.Remove(r);
            if (EngineHost.ActiveSceneHandle == r.handle)
            {
                Record next = s_Scenes.Find(x => x.loaded);
                EngineHost.ActiveSceneHandle = next != null ? next.handle : 0;
            }
            sceneUnloaded?.Invoke(scene);
        }
    }
}
