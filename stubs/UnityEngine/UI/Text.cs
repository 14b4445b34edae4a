// Stand-in for the Unity engine (a host that is not rebuilt): Text — the string and font settings kept, laid out with fixed advances, one quad a character.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>
    /// Layout of its own: a character is fontSize high and half as wide (a CJK or other wide character as wide as
    /// high), a line is 1.2 * its largest size high and lines are lineSpacing apart. Lines wrap at spaces (U+00A0 does not
    /// break; a word longer than the line breaks anywhere) and at '\n'. With supportRichText the tags b, i, color, size
    /// and material take no room, and &lt;quad size=N width=R/&gt; takes N*R at the tag's first character.
    /// The mesh has one quad for every character of the string, in order (top-left, top-right, bottom-right,
    /// bottom-left), so character i is vertices 4i..4i+3; spaces, tags and lines cut off by Truncate get empty quads.
    /// </summary>
    public class Text : Graphic
    {
        [SerializeField] protected string m_Text = "";
        [SerializeField] Font m_Font;
        [SerializeField] int m_FontSize = 14, m_MinSize = 10, m_MaxSize = 40;
        [SerializeField] FontStyle m_FontStyle;
        [SerializeField] float m_LineSpacing = 1f;
        [SerializeField] bool m_RichText = true, m_BestFit, m_AlignByGeometry;
        [SerializeField] TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        public virtual string text
        {
            get { return m_Text; }
            set { string v = value ?? ""; if (v == m_Text) return; m_Text = v; SetVerticesDirty(); }
        }
        public Font font { get { return m_Font; } set { m_Font = value; SetAllDirty(); } }
        public int fontSize { get { return m_FontSize; } set { m_FontSize = value; SetVerticesDirty(); } }
        public FontStyle fontStyle { get { return m_FontStyle; } set { m_FontStyle = value; SetVerticesDirty(); } }
        public float lineSpacing { get { return m_LineSpacing; } set { m_LineSpacing = value; SetVerticesDirty(); } }
        public bool supportRichText { get { return m_RichText; } set { m_RichText = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get { return m_Alignment; } set { m_Alignment = value; SetVerticesDirty(); } }
        public bool alignByGeometry { get { return m_AlignByGeometry; } set { m_AlignByGeometry = value; SetVerticesDirty(); } }
        public VerticalWrapMode verticalOverflow { get { return m_VerticalOverflow; } set { m_VerticalOverflow = value; SetVerticesDirty(); } }
        public bool resizeTextForBestFit { get { return m_BestFit; } set { m_BestFit = value; SetVerticesDirty(); } }

        /// <summary>The widest line, nothing wrapped.</summary>
        public virtual float preferredWidth
        {
            get { return Widest(Layout(m_FontSize, float.PositiveInfinity, out _)); }
        }
        /// <summary>The height of all lines, wrapped at the rect's width.</summary>
        public virtual float preferredHeight { get { Layout(m_FontSize, WrapWidth(), out float h); return h; } }

        struct Glyph { public char c; public float advance, height; public Color32 color; public bool empty; }
        struct Line { public int start, end; public float width, height; }
        [System.NonSerialized] List<Glyph> m_Glyphs = new List<Glyph>();

        float WrapWidth() { return rectTransform.rect.width; }
        static float Advance(char c, int size)
        {
            if (char.IsControl(c) || char.IsLowSurrogate(c)) return 0f;
            return c >= '\u2e80' || char.IsHighSurrogate(c) ? size : size * 0.5f;
        }

        /// <summary>Fills m_Glyphs from m_Text (one a character) and breaks them into lines no wider than maxWidth.</summary>
        List<Line> Layout(int size, float maxWidth, out float height)
        {
            Parse(size);
            var lines = new List<Line>();
            int start = 0, lastSpace = -1;
            float x = 0f;
            for (int i = 0; i < m_Glyphs.Count; i++)
            {
                Glyph g = m_Glyphs[i];
                if (g.c == '\n' && g.height >= 0f)
                {
                    lines.Add(MakeLine(start, i + 1, size)); start = i + 1; lastSpace = -1; x = 0f;
                    continue;
                }
                if (x > 0f && x + g.advance > maxWidth && g.c != ' ')
                {
                    int brk = lastSpace >= start ? lastSpace + 1 : i;
                    lines.Add(MakeLine(start, brk, size)); start = brk; lastSpace = -1; x = 0f;
                    for (int j = start; j < i; j++) x += m_Glyphs[j].advance;
                }
                if (g.c == ' ') lastSpace = i;
                x += g.advance;
            }
            if (start < m_Glyphs.Count || lines.Count == 0) lines.Add(MakeLine(start, m_Glyphs.Count, size));
            height = 0f;
            for (int i = 0; i < lines.Count; i++) height += lines[i].height * (i == 0 ? 1f : m_LineSpacing);
            return lines;
        }
        Line MakeLine(int start, int end, int size)
        {
            var l = new Line { start = start, end = end, height = size * 1.2f };
            for (int i = start; i < end; i++) { l.width += m_Glyphs[i].advance; l.height = Mathf.Max(l.height, m_Glyphs[i].height * 1.2f); }
            for (int i = end - 1; i >= start && (m_Glyphs[i].c == ' ' || m_Glyphs[i].c == '\n' || m_Glyphs[i].c == '\r'); i--) l.width -= m_Glyphs[i].advance;
            return l;
        }
        static float Widest(List<Line> lines)
        {
            float w = 0f;
            foreach (Line l in lines) w = Mathf.Max(w, l.width);
            return w;
        }

        /// <summary>One glyph a character; tag characters are empty with height -1 (so a '\n' inside a tag breaks nothing).</summary>
        void Parse(int size)
        {
            m_Glyphs.Clear();
            var sizes = new Stack<int>(); var colors = new Stack<Color32>();
            int cur = size; Color32 col = color;
            string s = m_Text ?? "";
            for (int i = 0; i < s.Length; i++)
            {
                int close = m_RichText && s[i] == '<' ? s.IndexOf('>', i) : -1;
                if (close > i)
                {
                    string tag = s.Substring(i + 1, close - i - 1);
                    float quadWidth = 0f; int quadSize = cur;
                    if (Quad(tag, ref quadSize, ref quadWidth) || Style(tag, ref cur, ref col, sizes, colors))
                    {
                        for (int k = i; k <= close; k++)
                        {
                            bool quad = k == i && quadWidth > 0f;
                            m_Glyphs.Add(new Glyph { c = s[k], advance = quad ? quadSize * quadWidth : 0f, height = quad ? quadSize : -1f, color = col, empty = !quad });
                        }
                        i = close;
                        continue;
                    }
                }
                char c = s[i];
                m_Glyphs.Add(new Glyph { c = c, advance = Advance(c, cur), height = cur, color = col, empty = char.IsWhiteSpace(c) || Advance(c, cur) == 0f });
            }
        }
        /// <summary>"quad size=N width=R .../": width is a share of size (1 when missing).</summary>
        static bool Quad(string tag, ref int size, ref float width)
        {
            if (!tag.StartsWith("quad") || !tag.EndsWith("/")) return false;
            width = 1f;
            foreach (string part in tag.Substring(4, tag.Length - 5).Split(' '))
            {
                string[] kv = part.Split('=');
                if (kv.Length != 2) continue;
                string v = kv[1].Trim('"', '\'');
                if (kv[0] == "size") int.TryParse(v, out size);
                else if (kv[0] == "width") float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out width);
            }
            return true;
        }
        static bool Style(string tag, ref int size, ref Color32 col, Stack<int> sizes, Stack<Color32> colors)
        {
            switch (tag)
            {
                case "b": case "/b": case "i": case "/i": case "/material": return true;
                case "/size": if (sizes.Count > 0) size = sizes.Pop(); return true;
                case "/color": if (colors.Count > 0) col = colors.Pop(); return true;
            }
            int eq = tag.IndexOf('=');
            if (eq < 0) return false;
            string key = tag.Substring(0, eq), v = tag.Substring(eq + 1).Trim('"', '\'');
            if (key == "material") return true;
            if (key == "size" && int.TryParse(v, out int n)) { sizes.Push(size); size = n; return true; }
            Color c;
            if (key == "color" && ColorUtility.TryParseHtmlString(v, out c)) { colors.Push(col); col = c; return true; }
            return false;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Rect r = rectTransform.rect;
            int size = m_BestFit ? Mathf.Max(m_MaxSize, m_MinSize) : m_FontSize;
            List<Line> lines;
            float height;
            while (true)
            {
                lines = Layout(size, WrapWidth(), out height);
                if (!m_BestFit || size <= m_MinSize || (height <= r.height && Widest(lines) <= r.width)) break;
                size--;
            }
            int a = (int)m_Alignment;
            float y = r.yMax - (r.height - height) * (a / 3) * 0.5f, used = 0f;
            for (int li = 0; li < lines.Count; li++)
            {
                Line l = lines[li];
                float step = l.height * (li == 0 ? 1f : m_LineSpacing);
                y -= step;
                used += step;
                bool shown = m_VerticalOverflow == VerticalWrapMode.Overflow || used <= r.height + 0.001f;
                float x = r.xMin + (r.width - l.width) * (a % 3) * 0.5f;
                for (int i = l.start; i < l.end; i++)
                {
                    Glyph g = m_Glyphs[i];
                    float w = shown && !g.empty ? g.advance : 0f, h = shown && !g.empty ? g.height : 0f;
                    int n = vh.currentVertCount;
                    vh.AddVert(new Vector3(x, y + h), g.color, new Vector2(0f, 1f));
                    vh.AddVert(new Vector3(x + w, y + h), g.color, new Vector2(1f, 1f));
                    vh.AddVert(new Vector3(x + w, y), g.color, new Vector2(1f, 0f));
                    vh.AddVert(new Vector3(x, y), g.color, new Vector2(0f, 0f));
                    vh.AddTriangle(n, n + 1, n + 2);
                    vh.AddTriangle(n + 2, n + 3, n);
                    x += g.advance;
                }
            }
        }
    }
}
