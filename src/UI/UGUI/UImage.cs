/*
 * Image whose Simple sprite mesh is built here, so that preserveAspect can either fit the sprite
 * inside the rect or, with maxFill set, grow it to cover the rect. Other image types, and a
 * missing sprite, use the base Image mesh.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using UnityEngine.Serialization;

namespace UI.UGUI
{
    public class UImage : UnityEngine.UI.Image
    {
        [SerializeField]
        protected bool m_maxFill = false;
        public virtual bool maxFill { get { return m_maxFill; } set { m_maxFill = value; } }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            if (sprite != null && type == Type.Simple)
                GenerateSimpleSprite(toFill, preserveAspect);
            else
                base.OnPopulateMesh(toFill);
        }

        /// <summary>
        /// Emits one quad with corners in the order (xMin,yMin), (xMin,yMax), (xMax,yMax),
        /// (xMax,yMin), matching the UV corners, then two triangles over it. AddVert takes the
        /// scratch vectors by value, so they can be reused for each corner.
        /// </summary>
        protected virtual void GenerateSimpleSprite(VertexHelper vh, bool lPreserveAspect)
        {
            Vector4 v = GetDrawingDimensions(lPreserveAspect);
            Vector4 uv = (sprite != null) ? UnityEngine.Sprites.DataUtility.GetOuterUV(sprite) : Vector4.zero;
            Color32 color32 = this.color;

            vh.Clear();
            UIUtil.tV3.Set(v.x, v.y, 0);
            UIUtil.tV2.Set(uv.x, uv.y);
            vh.AddVert(UIUtil.tV3, color32, UIUtil.tV2);

            UIUtil.tV3.Set(v.x, v.w, 0);
            UIUtil.tV2.Set(uv.x, uv.w);
            vh.AddVert(UIUtil.tV3, color32, UIUtil.tV2);

            UIUtil.tV3.Set(v.z, v.w, 0);
            UIUtil.tV2.Set(uv.z, uv.w);
            vh.AddVert(UIUtil.tV3, color32, UIUtil.tV2);

            UIUtil.tV3.Set(v.z, v.y, 0);
            UIUtil.tV2.Set(uv.z, uv.y);
            vh.AddVert(UIUtil.tV3, color32, UIUtil.tV2);

            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        protected virtual Vector4 GetDrawingDimensions(bool shouldPreserveAspect)
        {
            Vector4 padding = Vector4.zero;
            float spriteW = 0;
            float spriteH = 0;
            if (sprite != null)
            {
                padding = UnityEngine.Sprites.DataUtility.GetPadding(sprite);
                spriteW = sprite.rect.width;
                spriteH = sprite.rect.height;
            }
            Rect r = GetPixelAdjustedRect();
            int spriteWI = Mathf.RoundToInt(spriteW);
            int spriteHI = Mathf.RoundToInt(spriteH);
            // Padding as fractions of the rounded sprite size: a 100-pixel-wide sprite with 10
            // pixels of left and 20 of right padding gives x 0.1 and z 0.8.
            UIUtil.tV4.Set(padding.x / spriteWI,
                padding.y / spriteHI,
                (spriteWI - padding.z) / spriteWI,
                (spriteHI - padding.w) / spriteHI);

            if (shouldPreserveAspect && spriteW > 0 && spriteH > 0)
            {
                var spriteRatio = spriteW / spriteH;
                var rectRatio = r.width / r.height;

                // maxFill flips the choice. With a 100x100 rect and a 200x100 sprite (ratio 2) at
                // pivot 0.5, the height shrinks to 50 and y moves up 25 when maxFill is off; when
                // it is on, the width grows to 200 and x moves by -50, overflowing the rect.
                if ((spriteRatio > rectRatio) != m_maxFill)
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

            UIUtil.tV4.Set(r.x + r.width * UIUtil.tV4.x,
                r.y + r.height * UIUtil.tV4.y,
                r.x + r.width * UIUtil.tV4.z,
                r.y + r.height * UIUtil.tV4.w);
            // Returns the shared scratch Vector4; as a struct it reaches the caller as a copy.
            return UIUtil.tV4;
        }
    }
}
