// Stand-in for the Unity engine (a host that is not rebuilt): Font, the text enums, and TextGenerator, which lays text out with fixed advances (half the font size, the full size for CJK and other wide characters).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
    public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
    public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
    public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }
    public enum TextAlignment { Left = 0, Center = 1, Right = 2 }

    public struct CharacterInfo
    {
        public int index;
        public int size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int bearing { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
    }

    /// <summary>A dynamic font: every character exists, with the metrics of TextGenerator.</summary>
    public sealed class Font : Object
    {
        public static event Action<Font> textureRebuilt { add { } remove { } }
        int m_FontSize = 16;

        public Font() { }
        public Font(string name) { this.name = name; }

        public Material material { get; set; }
        public string[] fontNames { get; set; } = new string[0];
        public bool dynamic { get { return true; } }
        public int fontSize { get { return m_FontSize; } }
        public int ascent { get { return Mathf.RoundToInt(m_FontSize * 0.9f); } }
        public int lineHeight { get { return Mathf.RoundToInt(TextGenerator.LineHeight(m_FontSize)); } }
        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        public static Font CreateDynamicFontFromOSFont(string fontname, int size) { return CreateDynamicFontFromOSFont(new[] { fontname }, size); }
        public static Font CreateDynamicFontFromOSFont(string[] fontnames, int size)
        {
            return new Font(fontnames != null && fontnames.Length > 0 ? fontnames[0] : "") { fontNames = fontnames, m_FontSize = size };
        }
        public static string[] GetOSInstalledFontNames() { return new string[0]; }
        public static int GetMaxVertsForString(string str) { return str.Length * 4 + 4; }
        public bool HasCharacter(char c) { return true; }
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        public bool GetCharacterInfo(char ch, out CharacterInfo info) { return GetCharacterInfo(ch, out info, 0, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) { return GetCharacterInfo(ch, out info, size, FontStyle.Normal); }
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            int s = size > 0 ? size : m_FontSize;
            int adv = Mathf.RoundToInt(TextGenerator.Advance(ch, s));
            info = new CharacterInfo { index = ch, size = s, style = style, advance = adv, glyphWidth = adv, glyphHeight = s, bearing = 0, minX = 0, maxX = adv, minY = -Mathf.RoundToInt(s * 0.2f), maxY = Mathf.RoundToInt(s * 0.8f) };
            return true;
        }
    }

    public struct UICharInfo { public Vector2 cursorPos; public float charWidth; }
    public struct UILineInfo { public int startCharIdx; public int height; public float topY; public float leading; }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool alignByGeometry;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
        public bool generateOutOfBounds;
    }

    /// <summary>
    /// Lays text out in the rect given by generationExtents and pivot: wraps at spaces (a word longer than the line breaks
    /// anywhere; U+00A0 does not break), honours '\n', line spacing, alignment, best fit, truncation and the rich text tags
    /// b, i, color, size, material and quad. Positions are in pixels (canvas units times scaleFactor), as Unity's are.
    /// </summary>
    public sealed class TextGenerator : IDisposable
    {
        struct Glyph { public char c; public int size; public Color32 color; public bool tag, quad; public float adv; }
        struct Line { public int start, end; public float width, height; }

        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<UICharInfo> m_Characters = new List<UICharInfo>();
        readonly List<UILineInfo> m_Lines = new List<UILineInfo>();
        string m_LastString;
        TextGenerationSettings m_LastSettings;
        bool m_HasGenerated;

        public TextGenerator() { }
        public TextGenerator(int initialCapacity) { m_Verts.Capacity = Math.Max(0, initialCapacity) * 4; }
        public void Dispose() { }

        public Rect rectExtents { get; private set; }
        public int vertexCount { get { return m_Verts.Count; } }
        public int characterCount { get { return m_Characters.Count; } }
        public int characterCountVisible { get; private set; }
        public int lineCount { get { return m_Lines.Count; } }
        public int fontSizeUsedForBestFit { get; private set; }
        public IList<UIVertex> verts { get { return m_Verts; } }
        public IList<UICharInfo> characters { get { return m_Characters; } }
        public IList<UILineInfo> lines { get { return m_Lines; } }
        public UIVertex[] GetVerticesArray() { return m_Verts.ToArray(); }
        public UICharInfo[] GetCharactersArray() { return m_Characters.ToArray(); }
        public UILineInfo[] GetLinesArray() { return m_Lines.ToArray(); }
        public void GetVertices(List<UIVertex> vertices) { vertices.Clear(); vertices.AddRange(m_Verts); }
        public void GetCharacters(List<UICharInfo> chars) { chars.Clear(); chars.AddRange(m_Characters); }
        public void GetLines(List<UILineInfo> lines) { lines.Clear(); lines.AddRange(m_Lines); }

        public void Invalidate() { m_HasGenerated = false; }
        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            settings.horizontalOverflow = HorizontalWrapMode.Overflow;
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            settings.updateBounds = true;
            Populate(str, settings);
            return rectExtents.width;
        }
        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            settings.verticalOverflow = VerticalWrapMode.Overflow;
            settings.updateBounds = true;
            Populate(str, settings);
            return rectExtents.height;
        }
        public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context) { return Populate(str, settings); }
        public bool Populate(string str, TextGenerationSettings settings)
        {
            if (m_HasGenerated && str == m_LastString && settings.Equals(m_LastSettings)) return true;
            Generate(str ?? "", settings);
            m_LastString = str; m_LastSettings = settings; m_HasGenerated = true;
            return true;
        }

        internal static float LineHeight(float size) { return size * 1.15f; }
        internal static float Advance(char c, float size)
        {
            if (c == '\t') return size * 2f;
            if (c < ' ' || char.IsLowSurrogate(c)) return 0f;
            bool wide = char.IsHighSurrogate(c) || (c >= 0x1100 && c <= 0x115F) || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) ||
                        (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6);
            return wide ? size : size * 0.5f;
        }

        /// <summary>The characters with their size and colour; rich text tags become zero-width entries.</summary>
        static List<Glyph> Parse(string str, TextGenerationSettings s, int size)
        {
            var glyphs = new List<Glyph>(str.Length);
            var sizes = new Stack<int>(); var colors = new Stack<Color32>();
            int curSize = size; Color32 curColor = s.color;
            for (int i = 0; i < str.Length; i++)
            {
                if (s.richText && str[i] == '<')
                {
                    int close = str.IndexOf('>', i);
                    string tag = close > i ? str.Substring(i + 1, close - i - 1) : null;
                    float quadWidth = 0f;
                    int quadSize = curSize;
                    bool isQuad = tag != null && IsQuad(tag, ref quadSize, ref quadWidth);
                    if (isQuad || (tag != null && ApplyTag(tag, size, ref curSize, ref curColor, sizes, colors)))
                    {
                        // A quad takes its room at the tag's first character; the other tag characters are empty.
                        if (isQuad) glyphs.Add(new Glyph { c = str[i++], size = quadSize, color = curColor, tag = true, quad = true, adv = quadSize * quadWidth });
                        for (; i <= close; i++) glyphs.Add(new Glyph { c = str[i], size = curSize, color = curColor, tag = true });
                        i--;
                        continue;
                    }
                }
                glyphs.Add(new Glyph { c = str[i], size = curSize, color = curColor, adv = Advance(str[i], curSize) });
            }
            return glyphs;
        }
        /// <summary>Reads "quad size=N width=R ... /" (width is a ratio of size, 1 when missing).</summary>
        static bool IsQuad(string tag, ref int size, ref float width)
        {
            if (!tag.StartsWith("quad") || !tag.EndsWith("/")) return false;
            width = 1f;
            foreach (string part in tag.Substring(4, tag.Length - 5).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = part.IndexOf('=');
                if (eq <= 0) continue;
                string key = part.Substring(0, eq), value = part.Substring(eq + 1).Trim('"', '\'');
                if (key == "size" && int.TryParse(value, out int n)) size = n;
                else if (key == "width" && float.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float w)) width = w;
            }
            return true;
        }
        static bool ApplyTag(string tag, int baseSize, ref int size, ref Color32 color, Stack<int> sizes, Stack<Color32> colors)
        {
            switch (tag)
            {
                case "b": case "/b": case "i": case "/i": case "/material": return true;
                case "/size": if (sizes.Count == 0) return false; size = sizes.Pop(); return true;
                case "/color": if (colors.Count == 0) return false; color = colors.Pop(); return true;
            }
            int eq = tag.IndexOf('=');
            if (eq <= 0) return false;
            string key = tag.Substring(0, eq), value = tag.Substring(eq + 1).Trim('"', '\'');
            if (key == "material") return true;
            if (key == "size")
            {
                if (!int.TryParse(value, out int n)) return false;
                sizes.Push(size); size = n;
                return true;
            }
            if (key == "color")
            {
                Color c;
                if (!ColorUtility.TryParseHtmlString(value, out c)) return false;
                colors.Push(color); color = c;
                return true;
            }
            return false;
        }

        static List<Line> Layout(List<Glyph> g, float wrapWidth, float baseHeight)
        {
            var lines = new List<Line>();
            int start = 0;
            float width = 0f;
            for (int i = 0; i < g.Count; i++)
            {
                if (g[i].c == '\n' && !g[i].tag)
                {
                    lines.Add(MakeLine(g, start, i + 1, baseHeight));
                    start = i + 1; width = 0f;
                    continue;
                }
                if (width + g[i].adv > wrapWidth && width > 0f && g[i].c != ' ')
                {
                    int brk = -1;
                    for (int j = i - 1; j > start; j--) if (g[j].c == ' ' && !g[j].tag) { brk = j + 1; break; }
                    int next = brk > start ? brk : i;
                    lines.Add(MakeLine(g, start, next, baseHeight));
                    start = next;
                    width = 0f;
                    for (int j = start; j < i; j++) width += g[j].adv;
                }
                width += g[i].adv;
            }
            if (start < g.Count || lines.Count > 0 && g.Count > 0 && g[g.Count - 1].c == '\n') lines.Add(MakeLine(g, start, g.Count, baseHeight));
            return lines;
        }
        static Line MakeLine(List<Glyph> g, int start, int end, float baseHeight)
        {
            var l = new Line { start = start, end = end, height = baseHeight };
            for (int i = start; i < end; i++)
            {
                l.width += g[i].adv;
                if (!g[i].tag || g[i].quad) l.height = Mathf.Max(l.height, g[i].quad ? g[i].size : LineHeight(g[i].size));
            }
            // Trailing spaces do not count for alignment or the extents.
            for (int i = end - 1; i >= start && (g[i].c == ' ' || g[i].c == '\n' || g[i].c == '\r' || g[i].tag); i--) l.width -= g[i].adv;
            return l;
        }
        static float BlockHeight(List<Line> lines, int count, float spacing)
        {
            float h = 0f;
            for (int i = 0; i < count; i++) h += i == 0 ? lines[i].height : lines[i].height * spacing;
            return h;
        }

        void Generate(string str, TextGenerationSettings s)
        {
            m_Verts.Clear(); m_Characters.Clear(); m_Lines.Clear();
            characterCountVisible = 0;
            float scale = s.scaleFactor > 0f ? s.scaleFactor : 1f;
            float spacing = s.lineSpacing;
            Vector2 ext = s.generationExtents;
            bool wrap = s.horizontalOverflow == HorizontalWrapMode.Wrap && ext.x > 0f;
            int size = s.fontSize > 0 ? s.fontSize : (s.font != null ? s.font.fontSize : 14);

            List<Glyph> glyphs = Parse(str, s, size);
            List<Line> lines = Layout(glyphs, wrap ? ext.x : float.PositiveInfinity, LineHeight(size));
            if (s.resizeTextForBestFit)
            {
                for (size = Math.Max(s.resizeTextMaxSize, s.resizeTextMinSize); ; size--)
                {
                    glyphs = Parse(str, s, size);
                    lines = Layout(glyphs, wrap ? ext.x : float.PositiveInfinity, LineHeight(size));
                    float maxW = 0f;
                    foreach (Line l in lines) maxW = Mathf.Max(maxW, l.width);
                    bool fits = BlockHeight(lines, lines.Count, spacing) <= ext.y + 0.001f && (wrap || maxW <= ext.x + 0.001f);
                    if (fits || size <= s.resizeTextMinSize) break;
                }
            }
            fontSizeUsedForBestFit = size;

            int visibleLines = lines.Count;
            if (s.verticalOverflow == VerticalWrapMode.Truncate)
                while (visibleLines > 0 && BlockHeight(lines, visibleLines, spacing) > ext.y + 0.001f) visibleLines--;

            int a = (int)s.textAnchor;
            float hAlign = (a % 3) * 0.5f, vAlign = (a / 3) * 0.5f;
            float blockHeight = BlockHeight(lines, visibleLines, spacing);
            float left = -s.pivot.x * ext.x, top = (1f - s.pivot.y) * ext.y;
            float y = top - (ext.y - blockHeight) * vAlign;
            float minX = float.PositiveInfinity, maxX = float.NegativeInfinity;
            var v = UIVertex.simpleVert;
            for (int li = 0; li < lines.Count; li++)
            {
                Line line = lines[li];
                if (li > 0) y -= line.height * spacing;
                float x = left + (ext.x - line.width) * hAlign;
                bool visible = li < visibleLines;
                if (visible) { minX = Mathf.Min(minX, x); maxX = Mathf.Max(maxX, x + line.width); }
                m_Lines.Add(new UILineInfo { startCharIdx = line.start, height = Mathf.RoundToInt(line.height * scale), topY = y * scale, leading = 0f });
                for (int i = line.start; i < line.end; i++)
                {
                    Glyph g = glyphs[i];
                    m_Characters.Add(new UICharInfo { cursorPos = new Vector2(x, y) * scale, charWidth = g.adv * scale });
                    if (visible)
                    {
                        // As Unity up to 2018 does, every character gets a quad (spaces and tags an empty one), so char i is verts 4i..4i+3.
                        bool drawn = (g.quad || !g.tag) && g.adv > 0f && !char.IsWhiteSpace(g.c);
                        float h = drawn ? (g.quad ? g.size : LineHeight(g.size)) : 0f, w = drawn ? g.adv : 0f;
                        float bottom = y - (g.quad ? line.height : LineHeight(g.size));
                        v.color = g.color;
                        v.position = new Vector3(x, bottom + h) * scale; v.uv0 = new Vector2(0f, 1f); m_Verts.Add(v);
                        v.position = new Vector3(x + w, bottom + h) * scale; v.uv0 = new Vector2(1f, 1f); m_Verts.Add(v);
                        v.position = new Vector3(x + w, bottom) * scale; v.uv0 = new Vector2(1f, 0f); m_Verts.Add(v);
                        v.position = new Vector3(x, bottom) * scale; v.uv0 = new Vector2(0f, 0f); m_Verts.Add(v);
                        characterCountVisible++;
                    }
                    x += g.adv;
                }
            }
            m_Characters.Add(new UICharInfo { cursorPos = new Vector2(left, y) * scale, charWidth = 0f });
            // and one more empty quad closes the text (Text drops the last four vertices)
            v = UIVertex.simpleVert;
            for (int k = 0; k < 4; k++) { v.position = new Vector3(left, y) * scale; m_Verts.Add(v); }
            if (visibleLines == 0 || minX > maxX) { rectExtents = new Rect(left * scale, top * scale, 0f, 0f); return; }
            rectExtents = new Rect(minX * scale, (top - (ext.y - blockHeight) * vAlign - blockHeight) * scale, (maxX - minX) * scale, blockHeight * scale);
        }
    }
}
