// Stand-in for the Unity engine (a host that is not rebuilt): Shader (named objects; global values are not kept) and Material,
// which keeps every value set on it and reports it back (nothing is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        internal readonly HashSet<string> m_Properties = new HashSet<string> { "_Color", "_MainTex" };

        Shader(string name) { this.name = name; Resources.Track(this); }

        /// <summary>A shader object of that name; there are no shader files, so every name resolves (the same object for the same name).</summary>
        public static Shader Find(string name)
        {
            if (name == null) return null;
            lock (s_Shaders)
            {
                // Unlike Unity, where Find gives null for a shader that is not in the build, any
                // non-null name here makes a new shader on first request, and again if the cached
                // one has been destroyed.
                if (!s_Shaders.TryGetValue(name, out Shader s) || !s) s_Shaders[name] = s = new Shader(name);
                return s;
            }
        }
        /// <summary>
        /// Unity reads the queue from the shader's Queue tag; here it is guessed from the name, so
        /// "Legacy Shaders/Transparent/Diffuse" gives 3000 and "Standard" gives 2000.
        /// </summary>
        public int renderQueue { get { return name.IndexOf("Transparent") >= 0 || name.IndexOf("Fade") >= 0 ? 3000 : 2000; } }

        /// <summary>
        /// An int id becomes the key "#" followed by the id, so a value set by id is read back only
        /// by id and never by the property's name, whereas in Unity the id and the name reach the
        /// same property.
        /// </summary>
        internal static string IdToName(int id) { return "#" + id; }
        internal static void DeclareProperties(string shader, string[] names) { Find(shader).m_Properties.UnionWith(names); }
    }

    public class Material : Object
    {
        Dictionary<string, object> m_Values = new Dictionary<string, object>();
        HashSet<string> m_Keywords = new HashSet<string>();
        Shader m_Shader;
        int m_RenderQueue = -1;

        public Material(Shader shader) { m_Shader = shader; name = ""; Resources.Track(this); }
        public Material(Material source) { name = source.name; CopyAllFrom(source); Resources.Track(this); }

        public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
        /// <summary>-1 means "the shader's queue", as in Unity.</summary>
        public int renderQueue { get { return m_RenderQueue >= 0 ? m_RenderQueue : (m_Shader != null ? m_Shader.renderQueue : 2000); } set { m_RenderQueue = value; } }
        public bool enableInstancing { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }

        /// <summary>True when the property was set on this material or the shader declares it (every shader has _Color and _MainTex).</summary>
        public bool HasProperty(string name) { return m_Values.ContainsKey(name) || (m_Shader != null && m_Shader.m_Properties.Contains(name)); }

        T Get<T>(string name, T def) { return m_Values.TryGetValue(name, out object v) && v is T t ? t : def; }
        public void SetFloat(string name, float value) { m_Values[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(Shader.IdToName(id), value); }
        public float GetFloat(string name) { return Get(name, 0f); }
        public float GetFloat(int id) { return GetFloat(Shader.IdToName(id)); }
        public void SetInt(string name, int value) { SetFloat(name, value); }
        public void SetInt(int id, int value) { SetFloat(id, value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public int GetInt(int id) { return (int)GetFloat(id); }
        public void SetColor(string name, Color value) { m_Values[name] = (Vector4)value; }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? (Vector4)Color.white : default(Vector4)); }
        public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
        public void SetTexture(string name, Texture value) { m_Values[name] = new TexSlot(value, GetTextureScale(name), GetTextureOffset(name)); }
        public Texture GetTexture(string name) { return Get<TexSlot>(name, null)?.texture; }
        public void SetTextureScale(string name, Vector2 value) { m_Values[name] = new TexSlot(GetTexture(name), value, GetTextureOffset(name)); }
        public Vector2 GetTextureScale(string name) { return Get<TexSlot>(name, null)?.scale ?? Vector2.one; }
        public void SetTextureOffset(string name, Vector2 value) { m_Values[name] = new TexSlot(GetTexture(name), GetTextureScale(name), value); }
        public Vector2 GetTextureOffset(string name) { return Get<TexSlot>(name, null)?.offset ?? Vector2.zero; }
        public void SetVectorArray(string name, Vector4[] values) { m_Values[name] = (Vector4[])values.Clone(); }

        public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
        /// <summary>
        /// Does nothing here, unlike Unity, where it sets an override tag such as RenderType on the
        /// material.
        /// </summary>
        public void SetOverrideTag(string tag, string val) { }

        /// <summary>Copies the values and keywords (not the shader) from another material.</summary>
        public void CopyPropertiesFromMaterial(Material mat)
        {
            m_Values = new Dictionary<string, object>(mat.m_Values);
            m_Keywords = new HashSet<string>(mat.m_Keywords);
            m_RenderQueue = mat.m_RenderQueue;
        }
        void CopyAllFrom(Material mat) { m_Shader = mat.m_Shader; CopyPropertiesFromMaterial(mat); enableInstancing = mat.enableInstancing; }
        internal override Object CloneObject()
        {
            var copy = (Material)base.CloneObject();
            copy.CopyAllFrom(this);
            Resources.Track(copy);
            return copy;
        }

        sealed class TexSlot
        {
            public readonly Texture texture; public readonly Vector2 scale, offset;
            public TexSlot(Texture t, Vector2 s, Vector2 o) { texture = t; scale = s; offset = o; }
        }
    }
}
