// Stand-in for the Unity engine (a host that is not rebuilt): Texture, Texture2D with real pixel arrays (LoadImage reads a PNG's
// size, it does not decode), RenderTexture holding pixels for Graphics.Blit.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13,
        BGRA32 = 14, RHalf = 15, RGHalf = 16, RGBAHalf = 17, RFloat = 18, RGFloat = 19, RGBAFloat = 20, YUY2 = 21,
        PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ETC2_RGB = 45, ETC2_RGBA8 = 47,
        ASTC_RGB_4x4 = 48, ASTC_RGBA_4x4 = 54, R8 = 63
    }
    public enum RenderTextureFormat
    {
        ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8,
        DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16, ARGBInt = 17, BGRA32 = 20
    }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

    public class Texture : Object
    {
        protected int m_Width, m_Height;
        /// <summary>Pixels of mip level 0, row by row from the bottom (Unity's order); null when the texture holds none.</summary>
        internal Color[] m_Pixels;

        protected Texture() { Resources.Track(this); }

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;

        internal static Color[] Resample(Color[] src, int sw, int sh, int dw, int dh)
        {
            if (sw == dw && sh == dh) return (Color[])src.Clone();
            var dst = new Color[dw * dh];
            for (int y = 0; y < dh; y++)
                for (int x = 0; x < dw; x++)
                    dst[y * dw + x] = src[Math.Min(sh - 1, y * sh / dh) * sw + Math.Min(sw - 1, x * sw / dw)];
            return dst;
        }
        internal override Object CloneObject()
        {
            var copy = (Texture)base.CloneObject();
            if (m_Pixels != null) copy.m_Pixels = (Color[])m_Pixels.Clone();
            Resources.Track(copy);
            return copy;
        }
    }

    public class Texture2D : Texture
    {
        static Texture2D s_White;
        readonly bool m_MipChain;
        Color[][] m_Mips;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
        {
            m_Width = width; m_Height = height; format = textureFormat; m_MipChain = mipChain;
            m_Pixels = new Color[width * height];
            // Unity also fills a new texture with this grey; the pixels sit in the Color array at
            // once here, with no GPU copy behind them.
            for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = new Color(0.804f, 0.804f, 0.804f, 1f);
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount { get { return m_MipChain ? (int)Math.Floor(Math.Log(Math.Max(1, Math.Max(m_Width, m_Height)), 2)) + 1 : 1; } }

        public static Texture2D whiteTexture { get { return s_White ?? (s_White = Solid(Color.white, "UnityWhite")); } }
        static Texture2D Solid(Color c, string n)
        {
            var t = new Texture2D(4, 4, TextureFormat.RGBA32, false) { name = n };
            for (int i = 0; i < t.m_Pixels.Length; i++) t.m_Pixels[i] = c;
            return t;
        }

        Color[] Level(int mip)
        {
            if (mip == 0) return m_Pixels;
            if (mip < 0 || mip >= mipmapCount) throw new ArgumentException("Invalid mip level " + mip);
            if (m_Mips == null) m_Mips = new Color[mipmapCount][];
            // Lower levels are made on first use by nearest-neighbour picks from level 0, where
            // Unity averages texels when it builds mips. A write to a lower level lasts only until
            // Apply or Resize drops it.
            return m_Mips[mip] ?? (m_Mips[mip] = Resample(m_Pixels, m_Width, m_Height, MipSize(m_Width, mip), MipSize(m_Height, mip)));
        }
        static int MipSize(int s, int mip) { return Math.Max(1, s >> mip); }

        public Color[] GetPixels() { return GetPixels(0); }
        public Color[] GetPixels(int miplevel) { return (Color[])Level(miplevel).Clone(); }
        public void SetPixels(Color[] colors, int miplevel)
        {
            Color[] dst = Level(miplevel);
            // An array longer than the level also throws here, although the message says "at
            // least". Unity accepts a longer array and uses its first width*height entries.
            if (colors.Length != dst.Length) throw new ArgumentException("Array size must be at least width*height");
            Array.Copy(colors, dst, dst.Length);
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors) { SetPixels(x, y, blockWidth, blockHeight, colors, 0); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors, int miplevel)
        {
            Color[] dst = Level(miplevel);
            int w = MipSize(m_Width, miplevel);
            for (int j = 0; j < blockHeight; j++) Array.Copy(colors, j * blockWidth, dst, (y + j) * w + x, blockWidth);
        }

        /// <summary>
        /// makeNoLongerReadable is ignored, so the pixels stay readable afterwards. In Unity the
        /// CPU copy is released, and later GetPixels calls fail.
        /// </summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { if (updateMipmaps) m_Mips = null; }
        public bool Resize(int width, int height)
        {
            m_Width = width; m_Height = height; m_Pixels = new Color[width * height]; m_Mips = null;
            return true;
        }

        /// <summary>Fills the pixels from raw data in the texture's format (8-bit and float formats; other formats leave them as they are).</summary>
        public void LoadRawTextureData(byte[] data)
        {
            // Data shorter than the texture fills only the pixels it covers and leaves the rest as
            // they were. Unity rejects raw data that is too small with an exception.
            int n = m_Width * m_Height;
            Func<int, float> b = i => data[i] / 255f;
            switch (format)
            {
                case TextureFormat.RGBA32: for (int i = 0; i < n && i * 4 + 3 < data.Length; i++) m_Pixels[i] = new Color(b(i * 4), b(i * 4 + 1), b(i * 4 + 2), b(i * 4 + 3)); break;
                case TextureFormat.ARGB32: for (int i = 0; i < n && i * 4 + 3 < data.Length; i++) m_Pixels[i] = new Color(b(i * 4 + 1), b(i * 4 + 2), b(i * 4 + 3), b(i * 4)); break;
                case TextureFormat.BGRA32: for (int i = 0; i < n && i * 4 + 3 < data.Length; i++) m_Pixels[i] = new Color(b(i * 4 + 2), b(i * 4 + 1), b(i * 4), b(i * 4 + 3)); break;
                case TextureFormat.RGB24: for (int i = 0; i < n && i * 3 + 2 < data.Length; i++) m_Pixels[i] = new Color(b(i * 3), b(i * 3 + 1), b(i * 3 + 2), 1f); break;
                case TextureFormat.Alpha8: for (int i = 0; i < n && i < data.Length; i++) m_Pixels[i] = new Color(1f, 1f, 1f, b(i)); break;
                case TextureFormat.R8: for (int i = 0; i < n && i < data.Length; i++) m_Pixels[i] = new Color(b(i), 0f, 0f, 1f); break;
                case TextureFormat.RGBAFloat:
                    for (int i = 0; i < n && i * 16 + 15 < data.Length; i++)
                        m_Pixels[i] = new Color(BitConverter.ToSingle(data, i * 16), BitConverter.ToSingle(data, i * 16 + 4), BitConverter.ToSingle(data, i * 16 + 8), BitConverter.ToSingle(data, i * 16 + 12));
                    break;
            }
            m_Mips = null;
        }

        /// <summary>A PNG's width and height are read from its header (the pixels are not decoded).</summary>
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            if (data == null || data.Length == 0) return false;
            if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                int w = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                int h = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
                Resize(w, h);
                for (int i = 0; i < m_Pixels.Length; i++) m_Pixels[i] = Color.white;
            }
            // Data that is not a PNG, JPEG included, still gives true and leaves the texture
            // unchanged. Unity decodes PNG and JPEG and returns false for data it cannot load.
            return true;
        }

        /// <summary>Packs the textures into this one in rows (no rotation) and returns their UV rects.</summary>
        public Rect[] PackTextures(Texture2D[] textures, int padding) { return PackTextures(textures, padding, 2048, false); }
        public Rect[] PackTextures(Texture2D[] textures, int padding, int maximumAtlasSize, bool makeNoLongerReadable)
        {
            var pos = new Vector2Int[textures.Length];
            int x = 0, y = 0, rowH = 0, w = 0;
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                // Only the width is held to maximumAtlasSize, so the atlas can grow taller than
                // it. Unity scales the textures down to fit the maximum instead.
                if (x > 0 && x + t.width > maximumAtlasSize) { x = 0; y += rowH + padding; rowH = 0; }
                pos[i] = new Vector2Int(x, y);
                x += t.width + padding; rowH = Math.Max(rowH, t.height); w = Math.Max(w, x - padding);
            }
            int h = y + rowH;
            Resize(Mathf.Max(1, w), Mathf.Max(1, h));
            var rects = new Rect[textures.Length];
            for (int i = 0; i < textures.Length; i++)
            {
                Texture2D t = textures[i];
                SetPixels(pos[i].x, pos[i].y, t.width, t.height, t.m_Pixels);
                rects[i] = new Rect((float)pos[i].x / m_Width, (float)pos[i].y / m_Height, (float)t.width / m_Width, (float)t.height / m_Height);
            }
            return rects;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
        {
            m_Width = width; m_Height = height; this.format = format;
        }

        public static RenderTexture active { get; set; }
        public override int width { get { return m_Width; } set { m_Width = value; m_Pixels = null; } }
        public override int height { get { return m_Height; } set { m_Height = value; m_Pixels = null; } }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;

        public bool Create() { if (m_Pixels == null) m_Pixels = new Color[m_Width * m_Height]; return true; }
        public void Release() { m_Pixels = null; }
    }
}
