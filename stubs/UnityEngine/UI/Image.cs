// Stand-in for the Unity engine (a host that is not rebuilt): Image (sprite and fill settings kept; its mesh is one quad over the rect with the sprite's UV) and RawImage.
using UnityEngine.Sprites;

namespace UnityEngine.UI
{
    /// <summary>
    /// Every type draws one quad over the rect with the sprite's outer UV (no slicing or tiling); preserveAspect fits
    /// the sprite's aspect inside the rect. Filled, Horizontal and Vertical shrink the quad (and its UV) to fillAmount
    /// from fillOrigin (0 left/bottom, 1 right/top); the radial methods draw the whole quad unless fillAmount is 0.
    /// </summary>
    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] Sprite m_Sprite;
        [System.NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] Type m_Type = Type.Simple;
        [SerializeField] bool m_PreserveAspect, m_FillCenter = true, m_FillClockwise = true;
        [SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] float m_FillAmount = 1f;
        [SerializeField] int m_FillOrigin;

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        /// <summary>Shown instead of sprite while set (the sprite swap of a Selectable).</summary>
        public Sprite overrideSprite { get { return activeSprite; } set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; } }
        public Type type { get { return m_Type; } set { m_Type = value; SetVerticesDirty(); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { m_PreserveAspect = value; SetVerticesDirty(); } }
        public bool fillCenter { get { return m_FillCenter; } set { m_FillCenter = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { m_FillMethod = value; SetVerticesDirty(); } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); SetVerticesDirty(); } }
        public bool fillClockwise { get { return m_FillClockwise; } set { m_FillClockwise = value; SetVerticesDirty(); } }
        public int fillOrigin { get { return m_FillOrigin; } set { m_FillOrigin = value; SetVerticesDirty(); } }

        public override Texture mainTexture { get { Sprite s = activeSprite; return s != null && s.texture != null ? s.texture : base.mainTexture; } }
        /// <summary>The sprite's size in canvas units (pixels at 100 pixels per unit), 0 without a sprite.</summary>
        Vector2 SpriteSize { get { Sprite s = activeSprite; return s == null ? Vector2.zero : s.rect.size * (100f / s.pixelsPerUnit); } }
        public virtual float preferredWidth { get { return SpriteSize.x; } }
        public virtual float preferredHeight { get { return SpriteSize.y; } }

        public override void SetNativeSize()
        {
            if (activeSprite == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = SpriteSize;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            Sprite s = activeSprite;
            if (s == null) { base.OnPopulateMesh(vh); return; }
            vh.Clear();
            Rect r = GetPixelAdjustedRect();
            Vector4 o = DataUtility.GetOuterUV(s);
            Rect uv = Rect.MinMaxRect(o.x, o.y, o.z, o.w);
            if (m_PreserveAspect && (m_Type == Type.Simple || m_Type == Type.Filled)) r = Fit(r, SpriteSize, rectTransform.pivot);
            if (m_Type == Type.Filled)
            {
                if (m_FillAmount <= 0f) return;
                int axis = m_FillMethod == FillMethod.Horizontal ? 0 : m_FillMethod == FillMethod.Vertical ? 1 : -1;
                if (axis >= 0)
                {
                    r = Shrink(r, axis, m_FillAmount, m_FillOrigin == 1);
                    uv = Shrink(uv, axis, m_FillAmount, m_FillOrigin == 1);
                }
            }
            vh.AddQuad(r, color, uv);
        }

        /// <summary>The largest rect of the given aspect inside r, the spare room shared out by the pivot.</summary>
        static Rect Fit(Rect r, Vector2 size, Vector2 pivot)
        {
            if (size.x <= 0f || size.y <= 0f || r.width <= 0f || r.height <= 0f) return r;
            float k = Mathf.Min(r.width / size.x, r.height / size.y);
            var fitted = new Vector2(size.x * k, size.y * k);
            return new Rect(r.x + (r.width - fitted.x) * pivot.x, r.y + (r.height - fitted.y) * pivot.y, fitted.x, fitted.y);
        }
        /// <summary>Keeps the part amount long along axis, from the far end when fromEnd.</summary>
        static Rect Shrink(Rect r, int axis, float amount, bool fromEnd)
        {
            Vector2 min = r.min, max = r.max;
            float len = (max[axis] - min[axis]) * amount;
            if (fromEnd) min[axis] = max[axis] - len; else max[axis] = min[axis] + len;
            return Rect.MinMaxRect(min.x, min.y, max.x, max.y);
        }
    }

    public class RawImage : Graphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetAllDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture { get { return m_Texture != null ? m_Texture : base.mainTexture; } }

        public override void SetNativeSize()
        {
            if (m_Texture == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(m_Texture.width * m_UVRect.width, m_Texture.height * m_UVRect.height);
        }
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            vh.AddQuad(GetPixelAdjustedRect(), color, m_UVRect);
        }
    }
}
