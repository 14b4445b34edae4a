// Stand-in for the Unity engine (a host that is not rebuilt): Image (simple, sliced, tiled and filled meshes as UGUI builds them) and RawImage.
using UnityEngine.Sprites;

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement, ICanvasRaycastFilter
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum OriginHorizontal { Left, Right }
        public enum OriginVertical { Bottom, Top }
        public enum Origin90 { BottomLeft, TopLeft, TopRight, BottomRight }
        public enum Origin180 { Bottom, Left, Top, Right }
        public enum Origin360 { Bottom, Right, Top, Left }

        [SerializeField] Sprite m_Sprite;
        [System.NonSerialized] Sprite m_OverrideSprite;
        [SerializeField] Type m_Type = Type.Simple;
        [SerializeField] bool m_PreserveAspect, m_FillCenter = true;
        [SerializeField] FillMethod m_FillMethod = FillMethod.Radial360;
        [SerializeField] float m_FillAmount = 1.0f;
        [SerializeField] bool m_FillClockwise = true;
        [SerializeField] int m_FillOrigin;
        float m_AlphaHitTestMinimumThreshold;

        static readonly Vector2[] s_VertScratch = new Vector2[4];
        static readonly Vector2[] s_UVScratch = new Vector2[4];
        static readonly Vector3[] s_Xy = new Vector3[4];
        static readonly Vector3[] s_Uv = new Vector3[4];

        protected Image() { useLegacyMeshGeneration = false; }

        public Sprite sprite { get { return m_Sprite; } set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get { return activeSprite; } set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
        Sprite activeSprite { get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; } }
        public Type type { get { return m_Type; } set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
        public bool preserveAspect { get { return m_PreserveAspect; } set { if (m_PreserveAspect == value) return; m_PreserveAspect = value; SetVerticesDirty(); } }
        public bool fillCenter { get { return m_FillCenter; } set { if (m_FillCenter == value) return; m_FillCenter = value; SetVerticesDirty(); } }
        public FillMethod fillMethod { get { return m_FillMethod; } set { if (m_FillMethod == value) return; m_FillMethod = value; SetVerticesDirty(); m_FillOrigin = 0; } }
        public float fillAmount { get { return m_FillAmount; } set { value = Mathf.Clamp01(value); if (m_FillAmount == value) return; m_FillAmount = value; SetVerticesDirty(); } }
        public bool fillClockwise { get { return m_FillClockwise; } set { if (m_FillClockwise == value) return; m_FillClockwise = value; SetVerticesDirty(); } }
        public int fillOrigin { get { return m_FillOrigin; } set { if (m_FillOrigin == value) return; m_FillOrigin = value; SetVerticesDirty(); } }
        public float alphaHitTestMinimumThreshold { get { return m_AlphaHitTestMinimumThreshold; } set { m_AlphaHitTestMinimumThreshold = value; } }
        public static Material defaultETC1GraphicMaterial { get { return Canvas.GetETC1SupportedCanvasMaterial(); } }

        public override Texture mainTexture
        {
            get
            {
                if (activeSprite != null && activeSprite.texture != null) return activeSprite.texture;
                if (m_Material != null && m_Material.mainTexture != null) return m_Material.mainTexture;
                return base.mainTexture;
            }
        }
        public bool hasBorder { get { return activeSprite != null && activeSprite.border.sqrMagnitude > 0f; } }
        public float pixelsPerUnit
        {
            get
            {
                float spritePixelsPerUnit = activeSprite ? activeSprite.pixelsPerUnit : 100f;
                Canvas c = canvas;
                float referencePixelsPerUnit = c ? c.referencePixelsPerUnit : 100f;
                return spritePixelsPerUnit / referencePixelsPerUnit;
            }
        }

        public override void SetNativeSize()
        {
            if (activeSprite == null) return;
            float w = activeSprite.rect.width / pixelsPerUnit, h = activeSprite.rect.height / pixelsPerUnit;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(w, h);
            SetAllDirty();
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (activeSprite == null) { base.OnPopulateMesh(toFill); return; }
            switch (type)
            {
                case Type.Simple: GenerateSimpleSprite(toFill, m_PreserveAspect); break;
                case Type.Sliced: GenerateSlicedSprite(toFill); break;
                case Type.Tiled: GenerateTiledSprite(toFill); break;
                case Type.Filled: GenerateFilledSprite(toFill, m_PreserveAspect); break;
            }
        }

        void GenerateSimpleSprite(VertexHelper vh, bool lPreserveAspect)
        {
            Vector4 v = GetDrawingDimensions(lPreserveAspect);
            Vector4 uv = activeSprite != null ? DataUtility.GetOuterUV(activeSprite) : Vector4.zero;
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(uv.x, uv.y));
            vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(uv.x, uv.w));
            vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(uv.z, uv.w));
            vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(uv.z, uv.y));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        void GenerateSlicedSprite(VertexHelper toFill)
        {
            if (!hasBorder) { GenerateSimpleSprite(toFill, false); return; }
            Vector4 outer = DataUtility.GetOuterUV(activeSprite), inner = DataUtility.GetInnerUV(activeSprite);
            Vector4 padding = DataUtility.GetPadding(activeSprite), border = activeSprite.border;
            Rect rect = GetPixelAdjustedRect();
            Vector4 adjustedBorders = GetAdjustedBorders(border / pixelsPerUnit, rect);
            padding = padding / pixelsPerUnit;
            s_VertScratch[0] = new Vector2(padding.x, padding.y);
            s_VertScratch[3] = new Vector2(rect.width - padding.z, rect.height - padding.w);
            s_VertScratch[1] = new Vector2(adjustedBorders.x, adjustedBorders.y);
            s_VertScratch[2] = new Vector2(rect.width - adjustedBorders.z, rect.height - adjustedBorders.w);
            for (int i = 0; i < 4; ++i) { s_VertScratch[i].x += rect.x; s_VertScratch[i].y += rect.y; }
            s_UVScratch[0] = new Vector2(outer.x, outer.y);
            s_UVScratch[1] = new Vector2(inner.x, inner.y);
            s_UVScratch[2] = new Vector2(inner.z, inner.w);
            s_UVScratch[3] = new Vector2(outer.z, outer.w);
            toFill.Clear();
            for (int x = 0; x < 3; ++x)
            {
                int x2 = x + 1;
                for (int y = 0; y < 3; ++y)
                {
                    if (!m_FillCenter && x == 1 && y == 1) continue;
                    int y2 = y + 1;
                    AddQuad(toFill, new Vector2(s_VertScratch[x].x, s_VertScratch[y].y), new Vector2(s_VertScratch[x2].x, s_VertScratch[y2].y),
                        color, new Vector2(s_UVScratch[x].x, s_UVScratch[y].y), new Vector2(s_UVScratch[x2].x, s_UVScratch[y2].y));
                }
            }
        }

        void GenerateTiledSprite(VertexHelper toFill)
        {
            Vector4 outer = DataUtility.GetOuterUV(activeSprite), inner = DataUtility.GetInnerUV(activeSprite), border = activeSprite.border;
            Vector2 spriteSize = activeSprite.rect.size;
            Rect rect = GetPixelAdjustedRect();
            float tileWidth = (spriteSize.x - border.x - border.z) / pixelsPerUnit;
            float tileHeight = (spriteSize.y - border.y - border.w) / pixelsPerUnit;
            border = GetAdjustedBorders(border / pixelsPerUnit, rect);
            var uvMin = new Vector2(inner.x, inner.y);
            var uvMax = new Vector2(inner.z, inner.w);
            float xMin = border.x, xMax = rect.width - border.z, yMin = border.y, yMax = rect.height - border.w;
            toFill.Clear();
            if (tileWidth <= 0) tileWidth = xMax - xMin;
            if (tileHeight <= 0) tileHeight = yMax - yMin;
            // Unity keeps the vertex count under 65000 by enlarging the tiles.
            double tiles = System.Math.Ceiling((xMax - xMin) / tileWidth) * System.Math.Ceiling((yMax - yMin) / tileHeight);
            if (tiles * 4 > 65000)
            {
                double scale = System.Math.Sqrt(tiles * 4 / 65000.0);
                tileWidth *= (float)scale; tileHeight *= (float)scale;
            }
            Vector2 pos = rect.position;
            Color c = color;
            Vector2 clipped = uvMax;
            if (m_FillCenter)
            {
                for (float y1 = yMin; y1 < yMax; y1 += tileHeight)
                {
                    float y2 = y1 + tileHeight;
                    if (y2 > yMax) { clipped.y = uvMin.y + (uvMax.y - uvMin.y) * (yMax - y1) / (y2 - y1); y2 = yMax; }
                    clipped.x = uvMax.x;
                    for (float x1 = xMin; x1 < xMax; x1 += tileWidth)
                    {
                        float x2 = x1 + tileWidth;
                        if (x2 > xMax) { clipped.x = uvMin.x + (uvMax.x - uvMin.x) * (xMax - x1) / (x2 - x1); x2 = xMax; }
                        AddQuad(toFill, new Vector2(x1, y1) + pos, new Vector2(x2, y2) + pos, c, uvMin, clipped);
                    }
                }
            }
            if (!hasBorder) return;
            clipped = uvMax;
            for (float y1 = yMin; y1 < yMax; y1 += tileHeight)
            {
                float y2 = y1 + tileHeight;
                if (y2 > yMax) { clipped.y = uvMin.y + (uvMax.y - uvMin.y) * (yMax - y1) / (y2 - y1); y2 = yMax; }
                AddQuad(toFill, new Vector2(0, y1) + pos, new Vector2(xMin, y2) + pos, c, new Vector2(outer.x, uvMin.y), new Vector2(uvMin.x, clipped.y));
                AddQuad(toFill, new Vector2(xMax, y1) + pos, new Vector2(rect.width, y2) + pos, c, new Vector2(uvMax.x, uvMin.y), new Vector2(outer.z, clipped.y));
            }
            clipped = uvMax;
            for (float x1 = xMin; x1 < xMax; x1 += tileWidth)
            {
                float x2 = x1 + tileWidth;
                if (x2 > xMax) { clipped.x = uvMin.x + (uvMax.x - uvMin.x) * (xMax - x1) / (x2 - x1); x2 = xMax; }
                AddQuad(toFill, new Vector2(x1, 0) + pos, new Vector2(x2, yMin) + pos, c, new Vector2(uvMin.x, outer.y), new Vector2(clipped.x, uvMin.y));
                AddQuad(toFill, new Vector2(x1, yMax) + pos, new Vector2(x2, rect.height) + pos, c, new Vector2(uvMin.x, uvMax.y), new Vector2(clipped.x, outer.w));
            }
            AddQuad(toFill, new Vector2(0, 0) + pos, new Vector2(xMin, yMin) + pos, c, new Vector2(outer.x, outer.y), new Vector2(uvMin.x, uvMin.y));
            AddQuad(toFill, new Vector2(xMax, 0) + pos, new Vector2(rect.width, yMin) + pos, c, new Vector2(uvMax.x, outer.y), new Vector2(outer.z, uvMin.y));
            AddQuad(toFill, new Vector2(0, yMax) + pos, new Vector2(xMin, rect.height) + pos, c, new Vector2(outer.x, uvMax.y), new Vector2(uvMin.x, outer.w));
            AddQuad(toFill, new Vector2(xMax, yMax) + pos, new Vector2(rect.width, rect.height) + pos, c, new Vector2(uvMax.x, uvMax.y), new Vector2(outer.z, outer.w));
        }

        static void AddQuad(VertexHelper vh, Vector3[] quadPositions, Color32 color, Vector3[] quadUVs)
        {
            int startIndex = vh.currentVertCount;
            for (int i = 0; i < 4; ++i) vh.AddVert(quadPositions[i], color, quadUVs[i]);
            vh.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
            vh.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
        }
        static void AddQuad(VertexHelper vh, Vector2 posMin, Vector2 posMax, Color32 color, Vector2 uvMin, Vector2 uvMax)
        {
            int startIndex = vh.currentVertCount;
            vh.AddVert(new Vector3(posMin.x, posMin.y, 0), color, new Vector2(uvMin.x, uvMin.y));
            vh.AddVert(new Vector3(posMin.x, posMax.y, 0), color, new Vector2(uvMin.x, uvMax.y));
            vh.AddVert(new Vector3(posMax.x, posMax.y, 0), color, new Vector2(uvMax.x, uvMax.y));
            vh.AddVert(new Vector3(posMax.x, posMin.y, 0), color, new Vector2(uvMax.x, uvMin.y));
            vh.AddTriangle(startIndex, startIndex + 1, startIndex + 2);
            vh.AddTriangle(startIndex + 2, startIndex + 3, startIndex);
        }

        Vector4 GetAdjustedBorders(Vector4 border, Rect adjustedRect)
        {
            Rect originalRect = rectTransform.rect;
            for (int axis = 0; axis <= 1; axis++)
            {
                float ratio;
                if (originalRect.size[axis] != 0) { ratio = adjustedRect.size[axis] / originalRect.size[axis]; border[axis] *= ratio; border[axis + 2] *= ratio; }
                float combined = border[axis] + border[axis + 2];
                if (adjustedRect.size[axis] < combined && combined != 0) { ratio = adjustedRect.size[axis] / combined; border[axis] *= ratio; border[axis + 2] *= ratio; }
            }
            return border;
        }

        /// <summary>The drawn quad (xMin, yMin, xMax, yMax) inside the rect, less the sprite's padding and fitted to its aspect if asked.</summary>
        Vector4 GetDrawingDimensions(bool shouldPreserveAspect)
        {
            Vector4 padding = activeSprite == null ? Vector4.zero : DataUtility.GetPadding(activeSprite);
            Vector2 size = activeSprite == null ? Vector2.zero : new Vector2(activeSprite.rect.width, activeSprite.rect.height);
            Rect r = GetPixelAdjustedRect();
            int spriteW = Mathf.RoundToInt(size.x), spriteH = Mathf.RoundToInt(size.y);
            var v = new Vector4(padding.x / spriteW, padding.y / spriteH, (spriteW - padding.z) / spriteW, (spriteH - padding.w) / spriteH);
            if (shouldPreserveAspect && size.sqrMagnitude > 0.0f)
            {
                float spriteRatio = size.x / size.y, rectRatio = r.width / r.height;
                if (spriteRatio > rectRatio)
                {
                    float oldHeight = r.height;
                    r.height = r.width * (1.0f / spriteRatio);
                    r.y += (oldHeight - r.height) * rectTransform.pivot.y;
                }
                else
                {
                    float oldWidth = r.width;
                    r.width = r.height * spriteRatio;
                    r.x += (oldWidth - r.width) * rectTransform.pivot.x;
                }
            }
            return new Vector4(r.x + r.width * v.x, r.y + r.height * v.y, r.x + r.width * v.z, r.y + r.height * v.w);
        }

        void GenerateFilledSprite(VertexHelper toFill, bool preserveAspect)
        {
            toFill.Clear();
            if (m_FillAmount < 0.001f) return;
            Vector4 v = GetDrawingDimensions(preserveAspect);
            Vector4 outer = DataUtility.GetOuterUV(activeSprite);
            float tx0 = outer.x, ty0 = outer.y, tx1 = outer.z, ty1 = outer.w;
            if (m_FillMethod == FillMethod.Horizontal)
            {
                float fill = (tx1 - tx0) * m_FillAmount;
                if (m_FillOrigin == 1) { v.x = v.z - (v.z - v.x) * m_FillAmount; tx0 = tx1 - fill; }
                else { v.z = v.x + (v.z - v.x) * m_FillAmount; tx1 = tx0 + fill; }
            }
            else if (m_FillMethod == FillMethod.Vertical)
            {
                float fill = (ty1 - ty0) * m_FillAmount;
                if (m_FillOrigin == 1) { v.y = v.w - (v.w - v.y) * m_FillAmount; ty0 = ty1 - fill; }
                else { v.w = v.y + (v.w - v.y) * m_FillAmount; ty1 = ty0 + fill; }
            }
            s_Xy[0] = new Vector2(v.x, v.y); s_Xy[1] = new Vector2(v.x, v.w); s_Xy[2] = new Vector2(v.z, v.w); s_Xy[3] = new Vector2(v.z, v.y);
            s_Uv[0] = new Vector2(tx0, ty0); s_Uv[1] = new Vector2(tx0, ty1); s_Uv[2] = new Vector2(tx1, ty1); s_Uv[3] = new Vector2(tx1, ty0);
            Color c = color;
            if (m_FillAmount >= 1f || m_FillMethod == FillMethod.Horizontal || m_FillMethod == FillMethod.Vertical) { AddQuad(toFill, s_Xy, c, s_Uv); return; }
            if (m_FillMethod == FillMethod.Radial90)
            {
                if (RadialCut(s_Xy, s_Uv, m_FillAmount, m_FillClockwise, m_FillOrigin)) AddQuad(toFill, s_Xy, c, s_Uv);
                return;
            }
            int parts = m_FillMethod == FillMethod.Radial180 ? 2 : 4;
            for (int part = 0; part < parts; ++part)
            {
                float fx0, fx1, fy0, fy1;
                int corner;
                float val;
                if (parts == 2)
                {
                    int even = m_FillOrigin > 1 ? 1 : 0;
                    if (m_FillOrigin == 0 || m_FillOrigin == 2)
                    {
                        fy0 = 0f; fy1 = 1f;
                        if (part == even) { fx0 = 0f; fx1 = 0.5f; } else { fx0 = 0.5f; fx1 = 1f; }
                    }
                    else
                    {
                        fx0 = 0f; fx1 = 1f;
                        if (part == even) { fy0 = 0.5f; fy1 = 1f; } else { fy0 = 0f; fy1 = 0.5f; }
                    }
                    val = m_FillClockwise ? m_FillAmount * 2f - part : m_FillAmount * 2f - (1 - part);
                    corner = (part + m_FillOrigin + 3) % 4;
                }
                else
                {
                    if (part < 2) { fx0 = 0f; fx1 = 0.5f; } else { fx0 = 0.5f; fx1 = 1f; }
                    if (part == 0 || part == 3) { fy0 = 0f; fy1 = 0.5f; } else { fy0 = 0.5f; fy1 = 1f; }
                    val = m_FillClockwise ? m_FillAmount * 4f - ((part + m_FillOrigin) % 4) : m_FillAmount * 4f - (3 - ((part + m_FillOrigin) % 4));
                    corner = (part + 2) % 4;
                }
                s_Xy[0].x = Mathf.Lerp(v.x, v.z, fx0); s_Xy[1].x = s_Xy[0].x; s_Xy[2].x = Mathf.Lerp(v.x, v.z, fx1); s_Xy[3].x = s_Xy[2].x;
                s_Xy[0].y = Mathf.Lerp(v.y, v.w, fy0); s_Xy[1].y = Mathf.Lerp(v.y, v.w, fy1); s_Xy[2].y = s_Xy[1].y; s_Xy[3].y = s_Xy[0].y;
                s_Uv[0].x = Mathf.Lerp(tx0, tx1, fx0); s_Uv[1].x = s_Uv[0].x; s_Uv[2].x = Mathf.Lerp(tx0, tx1, fx1); s_Uv[3].x = s_Uv[2].x;
                s_Uv[0].y = Mathf.Lerp(ty0, ty1, fy0); s_Uv[1].y = Mathf.Lerp(ty0, ty1, fy1); s_Uv[2].y = s_Uv[1].y; s_Uv[3].y = s_Uv[0].y;
                if (RadialCut(s_Xy, s_Uv, Mathf.Clamp01(val), m_FillClockwise, corner)) AddQuad(toFill, s_Xy, c, s_Uv);
            }
        }

        static bool RadialCut(Vector3[] xy, Vector3[] uv, float fill, bool invert, int corner)
        {
            if (fill < 0.001f) return false;
            if ((corner & 1) == 1) invert = !invert;
            if (!invert && fill > 0.999f) return true;
            float angle = Mathf.Clamp01(fill);
            if (invert) angle = 1f - angle;
            angle *= 90f * Mathf.Deg2Rad;
            float cos = Mathf.Cos(angle), sin = Mathf.Sin(angle);
            RadialCut(xy, cos, sin, invert, corner);
            RadialCut(uv, cos, sin, invert, corner);
            return true;
        }
        static void RadialCut(Vector3[] xy, float cos, float sin, bool invert, int corner)
        {
            int i0 = corner, i1 = (corner + 1) % 4, i2 = (corner + 2) % 4, i3 = (corner + 3) % 4;
            if ((corner & 1) == 1)
            {
                if (sin > cos)
                {
                    cos /= sin; sin = 1f;
                    if (invert) { xy[i1].x = Mathf.Lerp(xy[i0].x, xy[i2].x, cos); xy[i2].x = xy[i1].x; }
                }
                else if (cos > sin)
                {
                    sin /= cos; cos = 1f;
                    if (!invert) { xy[i2].y = Mathf.Lerp(xy[i0].y, xy[i2].y, sin); xy[i3].y = xy[i2].y; }
                }
                else { cos = 1f; sin = 1f; }
                if (!invert) xy[i3].x = Mathf.Lerp(xy[i0].x, xy[i2].x, cos);
                else xy[i1].y = Mathf.Lerp(xy[i0].y, xy[i2].y, sin);
            }
            else
            {
                if (cos > sin)
                {
                    sin /= cos; cos = 1f;
                    if (!invert) { xy[i1].y = Mathf.Lerp(xy[i0].y, xy[i2].y, sin); xy[i2].y = xy[i1].y; }
                }
                else if (sin > cos)
                {
                    cos /= sin; sin = 1f;
                    if (invert) { xy[i2].x = Mathf.Lerp(xy[i0].x, xy[i2].x, cos); xy[i3].x = xy[i2].x; }
                }
                else { cos = 1f; sin = 1f; }
                if (invert) xy[i3].y = Mathf.Lerp(xy[i0].y, xy[i2].y, sin);
                else xy[i1].x = Mathf.Lerp(xy[i0].x, xy[i2].x, cos);
            }
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth { get { return 0; } }
        public virtual float preferredWidth
        {
            get
            {
                if (activeSprite == null) return 0;
                if (type == Type.Sliced || type == Type.Tiled) return DataUtility.GetMinSize(activeSprite).x / pixelsPerUnit;
                return activeSprite.rect.size.x / pixelsPerUnit;
            }
        }
        public virtual float flexibleWidth { get { return -1; } }
        public virtual float minHeight { get { return 0; } }
        public virtual float preferredHeight
        {
            get
            {
                if (activeSprite == null) return 0;
                if (type == Type.Sliced || type == Type.Tiled) return DataUtility.GetMinSize(activeSprite).y / pixelsPerUnit;
                return activeSprite.rect.size.y / pixelsPerUnit;
            }
        }
        public virtual float flexibleHeight { get { return -1; } }
        public virtual int layoutPriority { get { return 0; } }

        /// <summary>With alphaHitTestMinimumThreshold above 0, the sprite's texel alpha under the point must reach it (the rect is mapped to the sprite as a simple image).</summary>
        public virtual bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera)
        {
            if (m_AlphaHitTestMinimumThreshold <= 0) return true;
            if (m_AlphaHitTestMinimumThreshold > 1) return false;
            if (activeSprite == null || activeSprite.texture == null) return true;
            Vector2 local;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, screenPoint, eventCamera, out local)) return false;
            Rect rect = GetPixelAdjustedRect();
            Vector2 n = new Vector2((local.x - rect.x) / rect.width, (local.y - rect.y) / rect.height);
            Rect sr = activeSprite.textureRect;
            Texture2D tex = activeSprite.texture;
            float x = Mathf.Lerp(sr.x, sr.xMax, n.x) / tex.width, y = Mathf.Lerp(sr.y, sr.yMax, n.y) / tex.height;
            return tex.GetPixelBilinear(x, y).a >= m_AlphaHitTestMinimumThreshold;
        }
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] Texture m_Texture;
        [SerializeField] Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage() { useLegacyMeshGeneration = false; }

        public override Texture mainTexture
        {
            get
            {
                if (m_Texture != null) return m_Texture;
                if (m_Material != null && m_Material.mainTexture != null) return m_Material.mainTexture;
                return base.mainTexture;
            }
        }
        public Texture texture { get { return m_Texture; } set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } }
        public Rect uvRect { get { return m_UVRect; } set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }

        public override void SetNativeSize()
        {
            Texture tex = mainTexture;
            if (tex == null) return;
            int w = Mathf.RoundToInt(tex.width * uvRect.width), h = Mathf.RoundToInt(tex.height * uvRect.height);
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(w, h);
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            Texture tex = mainTexture;
            vh.Clear();
            if (tex == null) return;
            Rect r = GetPixelAdjustedRect();
            var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
            float scaleX = tex.width * tex.texelSize.x, scaleY = tex.height * tex.texelSize.y;
            Color32 color32 = color;
            vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(m_UVRect.xMin * scaleX, m_UVRect.yMin * scaleY));
            vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(m_UVRect.xMin * scaleX, m_UVRect.yMax * scaleY));
            vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(m_UVRect.xMax * scaleX, m_UVRect.yMax * scaleY));
            vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(m_UVRect.xMax * scaleX, m_UVRect.yMin * scaleY));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }
    }
}
