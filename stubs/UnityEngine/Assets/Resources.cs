// Stand-in for the Unity engine (a host that is not rebuilt): Resources over the files under EngineHost.resourcesPath (an asset is the file
// named by its path with any extension: .txt/.bytes/.xml/.json/.lua/.csv/none -> TextAsset, images -> Texture2D (or a Sprite when one is
// asked for), .prefab -> a GameObject of that name whose lines name child paths, their components and member values (the form is in
// AssetBundle.cs), .mat -> Material whose first line names the shader, .asset -> a ScriptableObject of the type its first line names, with
// member values (form in AssetBundle.cs), .wav -> AudioClip); TextAsset, ScriptableObject, and the asset factory that AssetBundle shares.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; Resources.Track(this); }
        public string text { get { return Decode(m_Bytes); } }
        public byte[] bytes { get { return (byte[])m_Bytes.Clone(); } }
        public override string ToString() { return text; }
        /// <summary>The bytes as UTF-8 text, a leading byte order mark skipped.</summary>
        internal static string Decode(byte[] d)
        {
            int bom = d.Length >= 3 && d[0] == 0xEF && d[1] == 0xBB && d[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(d, bom, d.Length - bom);
        }
    }

    public class ScriptableObject : Object
    {
        public ScriptableObject() { Resources.Track(this); }
        internal void Wake()
        {
            foreach (string m in new[] { "Awake", "OnEnable" })
            {
                MethodInfo mi = GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                mi?.Invoke(this, null);
            }
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        internal Object m_Asset;
        internal Func<bool> m_Step;
        /// <summary>Reading it before the load is done finishes the load at once, as Unity does.</summary>
        public Object asset { get { if (!isDone) AsyncWork.RunNow(m_Step); return m_Asset; } }
    }

    /// <summary>Makes assets from file bytes, by extension (shared by Resources and AssetBundle).</summary>
    internal static class AssetFactory
    {
        static readonly HashSet<string> s_Text = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "", ".txt", ".bytes", ".xml", ".json", ".lua", ".csv", ".html", ".htm", ".yaml", ".fnt", ".md5" };
        static readonly HashSet<string> s_Image = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".png", ".jpg", ".jpeg", ".tga", ".bmp", ".psd", ".gif", ".tif", ".tiff", ".exr" };

        internal static Object Create(string fileName, byte[] data)
        {
            string ext = Path.GetExtension(fileName), name = Path.GetFileNameWithoutExtension(fileName);
            if (s_Text.Contains(ext)) return new TextAsset(data, name);
            if (s_Image.Contains(ext))
            {
                var t = new Texture2D(2, 2) { name = name };
                t.LoadImage(data);
                return t;
            }
            switch (ext.ToLowerInvariant())
            {
                case ".prefab": return Prefab(name, Lines(data));
                case ".mat":
                    string[] lines = Lines(data);
                    return new Material(Shader.Find(lines.Length > 0 ? lines[0] : "Standard")) { name = name };
                case ".wav":
                    return AudioClip.FromWav(data, name);
                case ".asset": return Scriptable(name, Lines(data));
            }
            return null;
        }
        /// <summary>A ScriptableObject of the type named by the first line, whose further lines "member.path = value" set its members (as
        /// deserialized, before its Awake and OnEnable).</summary>
        static ScriptableObject Scriptable(string name, string[] lines)
        {
            Type type = lines.Length > 0 ? FindType(lines[0]) : null;
            if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type) || type.IsAbstract) { Debug.LogError("Asset " + name + ": no ScriptableObject type " + (lines.Length > 0 ? lines[0] : "")); return null; }
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = name;
            for (int i = 1; i < lines.Length; i++)
            {
                int eq = lines[i].IndexOf('=');
                try { SetPath(so, so, lines[i].Substring(0, Math.Max(eq, 0)).Trim().Split('.'), 0, lines[i].Substring(eq + 1).Trim()); }
                catch (MissingMemberException) { Debug.LogError("Asset " + name + ": cannot set " + lines[i]); }
            }
            so.Wake();
            return so;
        }
        internal static string[] Lines(byte[] data)
        {
            var list = new List<string>();
            foreach (string l in Encoding.UTF8.GetString(data).Split('\n')) if (l.Trim().Length > 0) list.Add(l.Trim().TrimStart('\uFEFF'));
            return list.ToArray();
        }
        /// <summary>A GameObject kept out of the scene (an asset to Instantiate), with a child for each path line "a/b"; a line
        /// "clip: name length [WrapMode]" adds a clip of that length to the root's Animation (the first is its default clip), and
        /// "renderer: path [shader [property ...]]" puts a MeshRenderer with one material of that shader (having those properties) on the
        /// path ("." is the root); "audio: seconds" puts an AudioSource with a silent clip of that length on the root, "line: width" a
        /// LineRenderer of that width; any other "path: Type [Type ...]" puts components of those full type names on the path, in order, and
        /// "path: Type.member = value" sets a member of that component there.</summary>
        internal static GameObject Prefab(string name, string[] childPaths)
        {
            var root = new GameObject(name);
            EngineHost.Unregister(root);
            foreach (string path in childPaths)
            {
                string[] w = path.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (w[0] == "clip:" && w.Length >= 3)
                {
                    Animation anim = root.GetComponent<Animation>();
                    if (anim == null) EngineHost.Unregister(anim = root.AddComponent<Animation>());
                    var clip = new AnimationClip { name = w[1] };
                    clip.SetLength(float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture));
                    if (w.Length > 3) clip.wrapMode = (WrapMode)Enum.Parse(typeof(WrapMode), w[3]);
                    anim.AddClip(clip, clip.name);
                    if (anim.clip == null) anim.clip = clip;
                }
                else if (w[0] == "renderer:" && w.Length >= 2)
                {
                    Transform t = w[1] == "." ? root.transform : AddPath(root.transform, w[1], false);
                    string shader = w.Length > 2 ? w[2] : "Standard";
                    Shader.DeclareProperties(shader, w.Length > 3 ? w[3..] : new string[0]);
                    t.gameObject.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find(shader)) { name = name };
                }
                else if (w[0] == "audio:" && w.Length >= 2)
                {
                    var source = root.AddComponent<AudioSource>();
                    EngineHost.Unregister(source);
                    float seconds = float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture);
                    source.clip = AudioClip.Create(name, Math.Max(1, (int)(seconds * 44100)), 1, 44100, false);
                }
                else if (w[0] == "line:" && w.Length >= 2)
                {
                    var line = root.AddComponent<LineRenderer>();
                    line.startWidth = line.endWidth = float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (path.IndexOf(':') > 0)
                {
                    string at = path.Substring(0, path.IndexOf(':')).Trim(), rest = path.Substring(path.IndexOf(':') + 1);
                    GameObject go = (at == "." ? root.transform : AddPath(root.transform, at, false)).gameObject;
                    if (rest.IndexOf('=') >= 0) SetAssetMember(root, go, rest.Substring(0, rest.IndexOf('=')).Trim(), rest.Substring(rest.IndexOf('=') + 1).Trim());
                    else foreach (string type in rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)) AddAssetComponent(go, type);
                }
                else AddPath(root.transform, path, false);
            }
            Resources.Track(root);
            return root;
        }
        static Type FindType(string typeName)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                if (a.GetType(typeName) is Type t) return t;
            return null;
        }
        /// <summary>A component of the named type (full name, searched in every loaded assembly) put on an asset object without
        /// Awake or OnEnable, as a prefab asset's components get none; they come with Instantiate.</summary>
        static void AddAssetComponent(GameObject go, string typeName)
        {
            Type type = FindType(typeName);
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract) { Debug.LogError("Prefab: no component type " + typeName); return; }
            go.AddComponent(type, false);
        }
        /// <summary>"Type.member = value" sets a property or field (of any access) of that component on go (or of go itself for
        /// UnityEngine.GameObject, e.g. its "active"), as a serialized value:
        /// an object reference is the path below the root ("." the root) and takes its GameObject or its component of the member's
        /// type; vectors are "x,y[,z]"; enums, numbers, bools and strings are written as they read. The member may be a path into
        /// arrays, Lists and nested objects ("m_cfgs[0].m_frames[1].m_value"), whose elements are made as needed.</summary>
        static void SetAssetMember(GameObject root, GameObject go, string target, string value)
        {
            // The component type is the shortest dotted prefix that names a component (or GameObject).
            Type type = null;
            int dot = target.IndexOf('.'), bracket = target.IndexOf('[');
            for (; dot > 0 && (bracket < 0 || dot < bracket); dot = target.IndexOf('.', dot + 1))
            {
                Type t = FindType(target.Substring(0, dot));
                if (t == typeof(GameObject) || t != null && typeof(Component).IsAssignableFrom(t)) { type = t; break; }
            }
            object c = type == null ? null : type == typeof(GameObject) ? go : go.GetComponent(type);
            try { if (c != null) { SetPath(root, c, target.Substring(dot + 1).Split('.'), 0, value); return; } }
            catch (MissingMemberException) { }
            Debug.LogError("Prefab: cannot set " + target + " on " + go.name);
        }
        /// <summary>Sets path[i..] ("name" or "name[index]" each) below obj to value; returns obj (changed, when a struct).</summary>
        static object SetPath(Object root, object obj, string[] path, int i, string value)
        {
            string member = path[i];
            int br = member.IndexOf('['), index = -1;
            if (br > 0) { index = int.Parse(member.Substring(br + 1, member.IndexOf(']') - br - 1)); member = member.Substring(0, br); }
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(member, all);
                FieldInfo f = p != null && p.CanWrite ? null : t.GetField(member, all);
                if (f == null && (p == null || !p.CanWrite)) continue;
                Type type = f != null ? f.FieldType : p.PropertyType;
                object cur = i == path.Length - 1 && index < 0 ? null : f != null ? f.GetValue(obj) : p.GetValue(obj);
                object v = index >= 0 ? SetElement(root, type, cur, index, path, i, value)
                    : i == path.Length - 1 ? AssetValue(root, type, value) : SetPath(root, cur ?? Activator.CreateInstance(type, true), path, i + 1, value);
                if (f != null) f.SetValue(obj, v); else p.SetValue(obj, v);
                return obj;
            }
            throw new MissingMemberException(obj.GetType().FullName, member);
        }
        /// <summary>Sets element index of an array or List (made or grown as needed) as SetPath does; returns the array or List.</summary>
        static object SetElement(Object root, Type listType, object list, int index, string[] path, int i, string value)
        {
            Type et = listType.IsArray ? listType.GetElementType() : listType.GetGenericArguments()[0];
            if (listType.IsArray && (list == null || ((Array)list).Length <= index))
            {
                Array grown = Array.CreateInstance(et, index + 1);
                if (list != null) Array.Copy((Array)list, grown, ((Array)list).Length);
                list = grown;
            }
            var l = (System.Collections.IList)(list ?? Activator.CreateInstance(listType));
            while (l.Count <= index) l.Add(et.IsValueType ? Activator.CreateInstance(et) : null);
            l[index] = i == path.Length - 1 ? AssetValue(root, et, value) : SetPath(root, l[index] ?? Activator.CreateInstance(et, true), path, i + 1, value);
            return l;
        }
        /// <summary>A value as written; an object reference is a path below a prefab's root, or "." for the root (or the asset itself).</summary>
        static object AssetValue(Object asset, Type type, string value)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (!(asset is GameObject root)) return value == "." && type.IsInstanceOfType(asset) ? asset : null;
                Transform t = value == "." ? root.transform : root.transform.Find(value);
                return t == null ? null : type == typeof(GameObject) ? t.gameObject : (object)t.GetComponent(type);
            }
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type == typeof(Vector2) || type == typeof(Vector3))
            {
                float[] v = Array.ConvertAll(value.Split(','), x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture));
                return type == typeof(Vector2) ? (object)new Vector2(v[0], v[1]) : new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
            }
            return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }
        /// <summary>Creates the missing objects along path "a/b/c" under parent (or as roots when parent is null); returns the last.</summary>
        internal static Transform AddPath(Transform parent, string path, bool inScene)
        {
            Transform cur = parent;
            foreach (string part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = cur != null ? cur.Find(part) : null;
                if (next == null)
                {
                    var go = new GameObject(part);
                    if (!inScene) EngineHost.Unregister(go);
                    if (cur != null) go.transform.SetParent(cur, false);
                    next = go.transform;
                }
                cur = next;
            }
            return cur;
        }
        /// <summary>The asset as the asked type: itself, or a Sprite made from a texture through the type's static Create(Texture2D, Rect, Vector2).</summary>
        internal static Object As(Object asset, Type type)
        {
            if (asset == null || type == null || type.IsInstanceOfType(asset)) return asset;
            if (asset is Texture2D tex)
            {
                MethodInfo create = type.GetMethod("Create", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(Texture2D), typeof(Rect), typeof(Vector2) }, null);
                if (create != null && type.IsAssignableFrom(create.ReturnType))
                {
                    var o = (Object)create.Invoke(null, new object[] { tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0.5f, 0.5f) });
                    if (o != null) o.name = tex.name;
                    return o;
                }
            }
            return null;
        }
    }

    public static class Resources
    {
        static readonly List<WeakReference<Object>> s_Tracked = new List<WeakReference<Object>>();
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, Object> s_Converted = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Remembers an asset-like object for FindObjectsOfTypeAll.</summary>
        internal static void Track(Object o)
        {
            lock (s_Tracked)
            {
                if (s_Tracked.Count > 4096) s_Tracked.RemoveAll(w => !w.TryGetTarget(out Object t) || !t);
                s_Tracked.Add(new WeakReference<Object>(o));
            }
        }

        static string FindFile(string path)
        {
            string root = EngineHost.resourcesPath;
            string full = Path.Combine(root, path.Replace('\\', '/'));
            if (File.Exists(full)) return full;
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, file + ".*"))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), file, StringComparison.OrdinalIgnoreCase) && !f.EndsWith(".meta")) return f;
            return null;
        }
        static Object LoadFile(string file)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(file, out Object o) && o) return o;
                o = AssetFactory.Create(file, File.ReadAllBytes(file));
                if (o != null) s_Cache[file] = o;
                return o;
            }
        }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (string.IsNullOrEmpty(path)) return null;
            string file = FindFile(path);
            if (file == null) return null;
            Object asset = LoadFile(file);
            if (asset == null || systemTypeInstance.IsInstanceOfType(asset)) return asset;
            string key = file + "|" + systemTypeInstance.FullName;
            lock (s_Converted)
            {
                if (s_Converted.TryGetValue(key, out Object c) && c) return c;
                c = AssetFactory.As(asset, systemTypeInstance);
                if (c != null) s_Converted[key] = c;
                return c;
            }
        }

        /// <summary>Drops the asset from the cache so that the next Load reads the file again (GameObjects and components are refused, as in Unity).</summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            if (assetToUnload is GameObject || assetToUnload is Component || assetToUnload is AssetBundle)
                throw new ArgumentException("UnloadAsset may only be used on individual assets and can not be used on GameObject's / Components / AssetBundles or GameManagers");
            lock (s_Cache) foreach (var p in new List<KeyValuePair<string, Object>>(s_Cache)) if (ReferenceEquals(p.Value, assetToUnload)) s_Cache.Remove(p.Key);
            lock (s_Converted) foreach (var p in new List<KeyValuePair<string, Object>>(s_Converted)) if (ReferenceEquals(p.Value, assetToUnload)) s_Converted.Remove(p.Key);
        }
        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            AsyncWork.NextFrame(op, () => GC.Collect());
            return op;
        }

        /// <summary>Every live object of the type: assets made so far, prefabs, and scene objects (active or not).</summary>
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var seen = new HashSet<Object>(ReferenceEqualityComparer.Instance);
            var list = new List<Object>();
            lock (s_Tracked)
                foreach (WeakReference<Object> w in s_Tracked)
                    if (w.TryGetTarget(out Object o) && o && type.IsInstanceOfType(o) && seen.Add(o)) list.Add(o);
            foreach (Object o in EngineHost.AllObjectsOfType(type, true)) if (seen.Add(o)) list.Add(o);
            return list.ToArray();
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return Array.ConvertAll(FindObjectsOfTypeAll(typeof(T)), o => (T)o); }
    }
}
