// Stand-in for the Unity engine (a host that is not rebuilt): Sprite (a rect of a Texture2D, full-rect mesh) and UnityEngine.Sprites.DataUtility.
namespace UnityEngine
{
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }
    public enum SpritePackingMode { Tight = 0, Rectangle = 1 }
    public enum SpritePackingRotation { None = 0, FlipHorizontal = 1, FlipVertical = 2, Rotate180 = 3, Any = 15 }

    public sealed class Sprite : Object
    {
        Texture2D m_Texture;
        Rect m_Rect;
        Vector2 m_Pivot;
        float m_PixelsPerUnit = 100f;
        Vector4 m_Border;

        Sprite() { }

        /// <summary>pivot is normalized (0..1) in the rect, as in Unity; the sprite's pivot property is in pixels.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border, bool generateFallbackPhysicsShape)
        {
            if (rect.width <= 0f || rect.height <= 0f)
            {
                Debug.LogError("Could not create sprite (" + rect + ")");
                return null;
            }
            return new Sprite
            {
                m_Texture = texture, m_Rect = rect, m_Pivot = Vector2.Scale(pivot, rect.size),
                m_PixelsPerUnit = pixelsPerUnit, m_Border = border, name = texture != null ? texture.name : ""
            };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, border, false); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero, false); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero, false); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero, false); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero, false); }

        public Texture2D texture { get { return m_Texture; } }
        public Texture2D associatedAlphaSplitTexture { get { return null; } }
        public Rect rect { get { return m_Rect; } }
        public Rect textureRect { get { return m_Rect; } }
        public Vector2 textureRectOffset { get { return Vector2.zero; } }
        public Vector2 pivot { get { return m_Pivot; } }
        public float pixelsPerUnit { get { return m_PixelsPerUnit; } }
        /// <summary>Left, bottom, right, top, in pixels.</summary>
        public Vector4 border { get { return m_Border; } }
        public bool packed { get { return false; } }
        public SpritePackingMode packingMode { get { return SpritePackingMode.Rectangle; } }
        public SpritePackingRotation packingRotation { get { return SpritePackingRotation.None; } }
        public Bounds bounds
        {
            get
            {
                Vector2 size = m_Rect.size / m_PixelsPerUnit;
                Vector2 center = (m_Rect.size * 0.5f - m_Pivot) / m_PixelsPerUnit;
                return new Bounds(center, size);
            }
        }
        /// <summary>The full-rect mesh: corners in local units around the pivot.</summary>
        public Vector2[] vertices
        {
            get
            {
                Vector2 min = -m_Pivot / m_PixelsPerUnit, max = (m_Rect.size - m_Pivot) / m_PixelsPerUnit;
                return new[] { new Vector2(min.x, max.y), new Vector2(max.x, max.y), new Vector2(max.x, min.y), new Vector2(min.x, min.y) };
            }
        }
        public ushort[] triangles { get { return new ushort[] { 0, 1, 2, 2, 3, 0 }; } }
        public Vector2[] uv
        {
            get
            {
                Vector4 o = Sprites.DataUtility.GetOuterUV(this);
                return new[] { new Vector2(o.x, o.w), new Vector2(o.z, o.w), new Vector2(o.z, o.y), new Vector2(o.x, o.y) };
            }
        }
    }
}

namespace UnityEngine.Sprites
{
    public sealed class DataUtility
    {
        static Vector2 TextureSize(Sprite sprite)
        {
            Texture2D t = sprite.texture;
            return t != null ? new Vector2(t.width, t.height) : sprite.textureRect.size;
        }
        /// <summary>The sprite's rect in the texture, as UV (xMin, yMin, xMax, yMax).</summary>
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            Rect r = sprite.textureRect;
            Vector2 ts = TextureSize(sprite);
            return new Vector4(r.x / ts.x, r.y / ts.y, r.xMax / ts.x, r.yMax / ts.y);
        }
        /// <summary>The rect inside the border, as UV.</summary>
        public static Vector4 GetInnerUV(Sprite sprite)
        {
            Rect r = sprite.textureRect;
            Vector4 b = sprite.border;
            Vector2 ts = TextureSize(sprite);
            return new Vector4((r.x + b.x) / ts.x, (r.y + b.y) / ts.y, (r.xMax - b.z) / ts.x, (r.yMax - b.w) / ts.y);
        }
        /// <summary>Transparent space trimmed off the rect (left, bottom, right, top); none for full-rect sprites.</summary>
        public static Vector4 GetPadding(Sprite sprite)
        {
            Rect r = sprite.rect, tr = sprite.textureRect;
            Vector2 off = sprite.textureRectOffset;
            return new Vector4(off.x, off.y, r.width - tr.width - off.x, r.height - tr.height - off.y);
        }
        public static Vector2 GetMinSize(Sprite sprite)
        {
            Vector4 b = sprite.border;
            return new Vector2(b.x + b.z, b.y + b.w);
        }
    }
}
