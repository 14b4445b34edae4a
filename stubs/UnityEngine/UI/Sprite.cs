// Stand-in for the Unity engine (a host that is not rebuilt): Sprite (a rect of a Texture2D) and UnityEngine.Sprites.DataUtility.
namespace UnityEngine
{
    public enum SpriteMeshType { FullRect = 0, Tight = 1 }

    public sealed class Sprite : Object
    {
        Sprite() { }

        /// <summary>pivot is given normalized in the rect; the pivot property reads it back in pixels, as in Unity.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
        {
            if (rect.width <= 0f || rect.height <= 0f) { Debug.LogError("Could not create sprite (" + rect + ")"); return null; }
            return new Sprite
            {
                texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border,
                name = texture != null ? texture.name : ""
            };
        }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f, 0, SpriteMeshType.Tight, Vector4.zero); }

        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        /// <summary>Left, bottom, right, top, in pixels.</summary>
        public Vector4 border { get; private set; }
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        static Vector4 InTexture(Sprite s, Vector4 px)
        {
            Texture2D t = s.texture;
            float w = t != null ? t.width : s.rect.width, h = t != null ? t.height : s.rect.height;
            return new Vector4(px.x / w, px.y / h, px.z / w, px.w / h);
        }
        /// <summary>The sprite's rect in its texture as UV: xMin, yMin, xMax, yMax.</summary>
        public static Vector4 GetOuterUV(Sprite sprite) { Rect r = sprite.rect; return InTexture(sprite, new Vector4(r.xMin, r.yMin, r.xMax, r.yMax)); }
        /// <summary>The rect inside the border as UV.</summary>
        public static Vector4 GetInnerUV(Sprite sprite)
        {
            Rect r = sprite.rect; Vector4 b = sprite.border;
            return InTexture(sprite, new Vector4(r.xMin + b.x, r.yMin + b.y, r.xMax - b.z, r.yMax - b.w));
        }
        /// <summary>Transparent room trimmed off the rect: none, since sprites are never trimmed.</summary>
        public static Vector4 GetPadding(Sprite sprite) { return Vector4.zero; }
    }
}
