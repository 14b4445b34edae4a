// Stand-in for the Unity engine (a host that is not rebuilt): PlayerPrefs (kept in a file under persistentDataPath), ColorUtility and Gizmos (draws nothing).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class PlayerPrefsException : Exception { public PlayerPrefsException(string error) : base(error) { } }

    /// <summary>Values by key, written through to "PlayerPrefs.txt" in persistentDataPath: one line each, "type TAB key TAB value" (i, f or s; \t, \n and \\ escaped).</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();
        static string s_LoadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
        static void Load()
        {
            string path = FilePath;
            if (s_LoadedFrom == path) return;
            s_LoadedFrom = path;
            s_Values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                string key = Unescape(p[1]), v = Unescape(p[2]);
                if (p[0] == "i" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) s_Values[key] = i;
                else if (p[0] == "f" && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) s_Values[key] = f;
                else if (p[0] == "s") s_Values[key] = v;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 >= s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
        /// <summary>
        /// Each Set rewrites the whole file at once here, whereas Unity keeps changes in memory and
        /// writes them to disk only on Save or when the application quits.
        /// </summary>
        static void Set(string key, object value) { lock (s_Values) { Load(); s_Values[key] = value; Save(); } }
        static T Get<T>(string key, T defaultValue) { lock (s_Values) { Load(); return s_Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue; } }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key) { return Get(key, 0f); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void Save()
        {
            lock (s_Values)
            {
                Load();
                var sb = new StringBuilder();
                foreach (var p in s_Values)
                {
                    string type = p.Value is int ? "i" : p.Value is float ? "f" : "s";
                    string v = p.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
                    sb.Append(type).Append('\t').Append(Escape(p.Key)).Append('\t').Append(Escape(v)).Append('\n');
                }
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
                }
                catch (Exception e) { throw new PlayerPrefsException("Could not save the PlayerPrefs: " + e.Message); }
            }
        }
    }

    public static class ColorUtility
    {
        static readonly Dictionary<string, string> s_Named = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "red", "FF0000" }, { "cyan", "00FFFF" }, { "aqua", "00FFFF" }, { "blue", "0000FF" }, { "darkblue", "0000A0" }, { "lightblue", "ADD8E6" },
            { "purple", "800080" }, { "yellow", "FFFF00" }, { "lime", "00FF00" }, { "fuchsia", "FF00FF" }, { "magenta", "FF00FF" }, { "white", "FFFFFF" },
            { "silver", "C0C0C0" }, { "grey", "808080" }, { "gray", "808080" }, { "black", "000000" }, { "orange", "FFA500" }, { "brown", "A52A2A" },
            { "maroon", "800000" }, { "green", "008000" }, { "olive", "808000" }, { "navy", "000080" }, { "teal", "008080" }
        };
        /// <summary>Reads #RGB, #RGBA, #RRGGBB, #RRGGBBAA or a colour name.</summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = default(Color);
            if (string.IsNullOrEmpty(htmlString)) return false;
            string hex;
            if (htmlString[0] == '#') hex = htmlString.Substring(1);
            else if (!s_Named.TryGetValue(htmlString, out hex)) return false;
            if (hex.Length == 3 || hex.Length == 4)
            {
                var sb = new StringBuilder();
                foreach (char c in hex) sb.Append(c).Append(c);
                hex = sb.ToString();
            }
            if (hex.Length != 6 && hex.Length != 8) return false;
            if (!uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint v)) return false;
            if (hex.Length == 6) v = (v << 8) | 0xFF;
            color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            return true;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// Unity draws these in the Scene view when they are called from OnDrawGizmos or
        /// OnDrawGizmosSelected. Here DrawLine and DrawWireCube have empty bodies that ignore their
        /// arguments, and color is only stored.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
    }
}
