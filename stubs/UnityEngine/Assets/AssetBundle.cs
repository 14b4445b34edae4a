// Stand-in for the Unity engine (a host that is not rebuilt): AssetBundle, AssetBundleManifest and their async requests, in this file form:
//
//   A bundle is a zip archive whose entries are its assets, named by their path inside the zip:
//     .txt .bytes .lua .xml .json .csv (or no extension) -> TextAsset with the entry's bytes
//     .png .jpg .jpeg .tga .bmp                          -> Texture2D (not decoded; a PNG's size is read)
//     .prefab -> GameObject named after the entry; each non-empty line of the entry is a child path ("arm/hand") created under it,
//                or "clip: name length [WrapMode]" (a clip on the root's Animation; the first is the default clip),
//                or "renderer: path [shader [property ...]]" (a MeshRenderer with one material of that shader, which has those
//                properties, on the path; "." is the root), or "audio: seconds" (an AudioSource on the root with a silent clip of that length),
//                or "line: width" (a LineRenderer of that start and end width on the root),
//                or "path: Type [Type ...]" (components of those full type names, from any loaded assembly, added in order on the
//                path, which may hold spaces, "." the root; like any prefab asset's they get Awake/OnEnable only on the Instantiate'd copy),
//                or "path: Type.member = value" (sets a property or field, of any access, of that component on the path, or of the
//                GameObject itself for UnityEngine.GameObject, e.g. "active = False", as a serialized
//                value: an object reference is given by its path below the root, "." the root, and is that object's GameObject or its
//                component of the member's type; vectors are "x,y[,z]"; enums, numbers, bools and strings are written as they read;
//                the member may be a path into arrays, Lists and nested serializable objects, "Type.m_cfgs[0].m_frames[1].m_value = 2",
//                whose elements are made as needed, an array growing to the highest index written)
//     .asset  -> ScriptableObject (named after the entry) of the full type name on the first line; each further line "member = value"
//                sets a member (or a member path as above) as a prefab line does, "." being the asset itself; then it gets Awake/OnEnable
//     .mat    -> Material; the first line is the shader name (default "Standard")
//     .wav    -> AudioClip with the samples
//     .unity  -> a scene of that name for SceneManager.LoadScene*; each non-empty line is a root object path created on load
//     manifest.txt -> the AssetBundleManifest (asset name "AssetBundleManifest"); one line per bundle: "bundle: dep1 dep2" (direct dependencies)
//   LoadAsset finds an asset by entry path, path without extension, file name or file name without extension, ignoring case.
//   LoadAllAssets() gives each image's Sprite (the whole image) after its Texture2D, as for a texture imported as a sprite, unless an
//   entry "<image entry>.meta" names another import, e.g. "textureType: Cursor" (then the Texture2D only).
//   A bundle is identified by its bytes: the same bundle cannot be loaded twice until it is unloaded (as Unity refuses).
//   Bytes after the zip's end record are ignored (a bundle read into a longer buffer loads). Async loads complete on the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;

namespace UnityEngine
{
    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> m_Deps = new Dictionary<string, string[]>();

        internal AssetBundleManifest(string[] lines)
        {
            name = "AssetBundleManifest";
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                string bundle = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                if (bundle.Length == 0) continue;
                m_Deps[bundle] = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(new[] { ' ', '\t', ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
            Resources.Track(this);
        }
        public string[] GetDirectDependencies(string assetBundleName) { return m_Deps.TryGetValue(assetBundleName, out string[] d) ? (string[])d.Clone() : new string[0]; }
        /// <summary>Every bundle reached through the dependencies, nearest first, without the bundle itself.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var result = new List<string>();
            var queue = new Queue<string>(GetDirectDependencies(assetBundleName));
            while (queue.Count > 0)
            {
                string d = queue.Dequeue();
                if (d == assetBundleName || result.Contains(d)) continue;
                result.Add(d);
                foreach (string n in GetDirectDependencies(d)) queue.Enqueue(n);
            }
            return result.ToArray();
        }
    }

    /// <summary>Reading the result before the load is done finishes it at once, as Unity does.</summary>
    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal AssetBundle m_Bundle;
        internal Func<bool> m_Step;
        public AssetBundle assetBundle { get { if (!isDone) AsyncWork.RunNow(m_Step); return m_Bundle; } }
    }

    public class AssetBundleRequest : ResourceRequest
    {
        internal Object[] m_All;
        public Object[] allAssets { get { if (!isDone) AsyncWork.RunNow(m_Step); return m_All; } }
    }

    public class AssetBundle : Object
    {
        static readonly Dictionary<string, AssetBundle> s_Loaded = new Dictionary<string, AssetBundle>();
        readonly string m_Id;
        readonly Dictionary<string, byte[]> m_Entries = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> m_Order = new List<string>();
        readonly Dictionary<string, Object> m_Assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        AssetBundle(string id, string name, byte[] zip)
        {
            m_Id = id;
            this.name = name;
            using (var archive = new ZipArchive(new MemoryStream(zip), ZipArchiveMode.Read))
                foreach (ZipArchiveEntry e in archive.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    using (var s = e.Open()) using (var ms = new MemoryStream()) { s.CopyTo(ms); m_Entries[e.FullName] = ms.ToArray(); }
                    m_Order.Add(e.FullName);
                }
        }

        /// <summary>The bundle's own bytes: up to the end of the zip's central directory record, so trailing bytes (a reused, longer
        /// buffer) are ignored as Unity ignores them.</summary>
        static byte[] TrimToZip(byte[] b)
        {
            for (int p = 0; p + 22 <= b.Length; p++)
            {
                if (b[p] != 0x50 || b[p + 1] != 0x4B || b[p + 2] != 0x05 || b[p + 3] != 0x06) continue;
                uint size = BitConverter.ToUInt32(b, p + 12), offset = BitConverter.ToUInt32(b, p + 16);
                int end = p + 22 + BitConverter.ToUInt16(b, p + 20);
                bool dirOk = size == 0 || (offset + 4 <= b.Length && b[offset] == 0x50 && b[offset + 1] == 0x4B && b[offset + 2] == 0x01 && b[offset + 3] == 0x02);
                if (offset + size == p && end <= b.Length && dirOk) return end == b.Length ? b : b.AsSpan(0, end).ToArray();
            }
            return b;
        }

        static AssetBundle Open(byte[] bytes, string name, string where)
        {
            if (bytes == null) { Debug.LogError("Unable to open archive file: " + where); return null; }
            bytes = TrimToZip(bytes);
            string id = Convert.ToHexString(SHA1.HashData(bytes));
            lock (s_Loaded)
            {
                if (s_Loaded.TryGetValue(id, out AssetBundle other) && other)
                {
                    Debug.LogError("The AssetBundle '" + where + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                    return null;
                }
                AssetBundle ab;
                try { ab = new AssetBundle(id, name, bytes); }
                catch (InvalidDataException) { Debug.LogError("Unable to read header from archive file: " + where); return null; }
                s_Loaded[id] = ab;
                return ab;
            }
        }
        static byte[] ReadFile(string path) { try { return File.Exists(path) ? File.ReadAllBytes(path) : null; } catch (IOException) { return null; } }

        public static AssetBundle LoadFromFile(string path) { return LoadFromFile(path, 0, 0); }
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            byte[] bytes = ReadFile(path);
            if (bytes != null && offset > 0) bytes = bytes.AsSpan((int)offset).ToArray();
            return Open(bytes, Path.GetFileName(path), path);
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return LoadFromFileAsync(path, 0, 0); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) { return LoadFromFileAsync(path, crc, 0); }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
        {
            var r = new AssetBundleCreateRequest();
            r.m_Step = AsyncWork.NextFrame(r, () => r.m_Bundle = LoadFromFile(path, crc, offset));
            return r;
        }
        public static AssetBundle LoadFromMemory(byte[] binary) { return LoadFromMemory(binary, 0); }
        public static AssetBundle LoadFromMemory(byte[] binary, uint crc) { return Open(binary, "", "memory"); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return LoadFromMemoryAsync(binary, 0); }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary, uint crc)
        {
            var r = new AssetBundleCreateRequest();
            byte[] copy = binary == null ? null : (byte[])binary.Clone();
            r.m_Step = AsyncWork.NextFrame(r, () => r.m_Bundle = Open(copy, "", "memory"));
            return r;
        }
        public static IEnumerable<AssetBundle> GetAllLoadedAssetBundles()
        {
            lock (s_Loaded) return new List<AssetBundle>(s_Loaded.Values);
        }

        public string[] GetAllScenePaths() { return m_Order.FindAll(IsScene).ToArray(); }
        static bool IsScene(string entry) { return entry.EndsWith(".unity", StringComparison.OrdinalIgnoreCase); }

        string Entry(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            if (m_Entries.ContainsKey(name)) return name;
            foreach (string e in m_Order)
            {
                if (IsScene(e)) continue;
                string noExt = Path.ChangeExtension(e, null), file = Path.GetFileName(e);
                if (string.Equals(noExt, name, StringComparison.OrdinalIgnoreCase) || string.Equals(file, name, StringComparison.OrdinalIgnoreCase)
                    || string.Equals(Path.GetFileNameWithoutExtension(e), name, StringComparison.OrdinalIgnoreCase)) return e;
            }
            return null;
        }
        Object Asset(string entry)
        {
            if (m_Assets.TryGetValue(entry, out Object o) && o) return o;
            o = entry == "manifest.txt" ? new AssetBundleManifest(AssetFactory.Lines(m_Entries[entry])) : AssetFactory.Create(entry, m_Entries[entry]);
            if (o != null) m_Assets[entry] = o;
            return o;
        }
        void CheckLoaded() { if (!this) throw new NullReferenceException("The AssetBundle has been unloaded."); }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            CheckLoaded();
            if (name == "AssetBundleManifest" && m_Entries.ContainsKey("manifest.txt")) return AssetFactory.As(Asset("manifest.txt"), type);
            string e = Entry(name);
            return e == null ? null : AssetFactory.As(Asset(e), type);
        }
        /// <summary>An image is imported as a sprite unless its "&lt;entry&gt;.meta" entry names another textureType.</summary>
        bool SpriteImport(string entry)
        {
            return !m_Entries.TryGetValue(entry + ".meta", out byte[] meta) || System.Text.Encoding.UTF8.GetString(meta).Contains("textureType: Sprite");
        }
        public Object[] LoadAllAssets() { return LoadAllAssets(typeof(Object)); }
        public Object[] LoadAllAssets(Type type)
        {
            CheckLoaded();
            var list = new List<Object>();
            foreach (string e in m_Order)
            {
                if (IsScene(e)) continue;
                Object o = AssetFactory.As(Asset(e), type);
                if (o != null) list.Add(o);
                if (type == typeof(Object) && o is Texture2D && SpriteImport(e))
                {
                    // An image comes with its Sprite too, as a texture imported as a sprite does.
                    if (!m_Assets.TryGetValue(e + "#Sprite", out Object sprite) || !sprite) m_Assets[e + "#Sprite"] = sprite = AssetFactory.As(o, typeof(Sprite));
                    if (sprite != null) list.Add(sprite);
                }
            }
            return list.ToArray();
        }
        public AssetBundleRequest LoadAllAssetsAsync() { return LoadAllAssetsAsync(typeof(Object)); }
        public AssetBundleRequest LoadAllAssetsAsync(Type type)
        {
            var r = new AssetBundleRequest();
            r.m_Step = AsyncWork.NextFrame(r, () => { r.m_All = this ? LoadAllAssets(type) : new Object[0]; r.m_Asset = r.m_All.Length > 0 ? r.m_All[0] : null; });
            return r;
        }

        /// <summary>Frees the bundle (it reads as null afterwards); with true the assets loaded from it are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (!this) return;
            lock (s_Loaded) s_Loaded.Remove(m_Id);
            if (unloadAllLoadedObjects) foreach (Object o in m_Assets.Values) if (o) DestroyImmediate(o, true);
            m_Assets.Clear();
            m_Destroyed = true;
        }

        /// <summary>The root object paths of a scene that a loaded bundle provides, or null.</summary>
        internal static string[] SceneContent(string sceneName)
        {
            foreach (AssetBundle ab in GetAllLoadedAssetBundles())
                foreach (string e in ab.GetAllScenePaths())
                    if (string.Equals(Path.GetFileNameWithoutExtension(e), sceneName, StringComparison.OrdinalIgnoreCase) || string.Equals(e, sceneName, StringComparison.OrdinalIgnoreCase))
                        return AssetFactory.Lines(ab.m_Entries[e]);
            return null;
        }
        internal override void DestroyNow() { Unload(false); }
    }
}
