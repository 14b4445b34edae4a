// Stand-in for the Unity engine (a host that is not rebuilt): RectTransform (anchors, pivot, sizeDelta and anchoredPosition against the parent's rect) and RectTransformUtility (screen <-> rect conversions through a camera).
namespace UnityEngine
{
    /// <summary>
    /// Nothing is cached: the rect and the local position are worked out from the parent's rect when read.
    /// The anchors mark a box in the parent's rect; the rect is that box grown by sizeDelta, and anchoredPosition is where
    /// the pivot sits relative to the point of the box that the pivot names.
    /// </summary>
    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }

        Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f), m_AnchorMax = new Vector2(0.5f, 0.5f), m_Pivot = new Vector2(0.5f, 0.5f);
        Vector2 m_SizeDelta = new Vector2(100f, 100f), m_Position;

        internal RectTransform() { }

        public Vector2 anchorMin { get { return m_AnchorMin; } set { if (m_AnchorMin != value) { m_AnchorMin = value; Resized(); } } }
        public Vector2 anchorMax { get { return m_AnchorMax; } set { if (m_AnchorMax != value) { m_AnchorMax = value; Resized(); } } }
        public Vector2 pivot { get { return m_Pivot; } set { if (m_Pivot != value) { m_Pivot = value; Resized(); } } }
        public Vector2 sizeDelta { get { return m_SizeDelta; } set { if (m_SizeDelta != value) { m_SizeDelta = value; Resized(); } } }
        public Vector2 anchoredPosition { get { return m_Position; } set { m_Position = value; } }
        /// <summary>The lower-left corner relative to the lower-left anchor.</summary>
        public Vector2 offsetMin
        {
            get { return m_Position - Vector2.Scale(m_SizeDelta, m_Pivot); }
            set { Vector2 d = value - offsetMin; sizeDelta = m_SizeDelta - d; anchoredPosition = m_Position + Vector2.Scale(d, Vector2.one - m_Pivot); }
        }
        /// <summary>The upper-right corner relative to the upper-right anchor.</summary>
        public Vector2 offsetMax
        {
            get { return m_Position + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot); }
            set { Vector2 d = value - offsetMax; sizeDelta = m_SizeDelta + d; anchoredPosition = m_Position + Vector2.Scale(d, m_Pivot); }
        }
        /// <summary>In local space, so (0,0) is the pivot.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = m_SizeDelta + Vector2.Scale(m_AnchorMax - m_AnchorMin, ParentRect().size);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        /// <summary>Bottom-left, top-left, top-right, bottom-right.</summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin);
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        /// <summary>Sets sizeDelta so that the rect is size long on the axis.</summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int a = (int)axis;
            Vector2 sd = m_SizeDelta;
            sd[a] = size - ParentRect().size[a] * (m_AnchorMax[a] - m_AnchorMin[a]);
            sizeDelta = sd;
        }

        Rect ParentRect() { var p = parent as RectTransform; return p != null ? p.rect : new Rect(); }
        /// <summary>The point in the parent's space that anchoredPosition is measured from.</summary>
        Vector2 AnchorPoint()
        {
            Rect pr = ParentRect();
            Vector2 a = m_AnchorMin + Vector2.Scale(m_AnchorMax - m_AnchorMin, m_Pivot);
            return pr.min + Vector2.Scale(pr.size, a);
        }
        internal override Vector3 GetLocalPosition()
        {
            Vector2 p = AnchorPoint() + m_Position;
            return new Vector3(p.x, p.y, base.GetLocalPosition().z);
        }
        internal override void SetLocalPosition(Vector3 v)
        {
            base.SetLocalPosition(new Vector3(0f, 0f, v.z));
            m_Position = new Vector2(v.x, v.y) - AnchorPoint();
        }
        internal override void CopyLocalFrom(Transform src)
        {
            base.CopyLocalFrom(src);
            if (src is RectTransform r)
            {
                m_AnchorMin = r.m_AnchorMin; m_AnchorMax = r.m_AnchorMax; m_Pivot = r.m_Pivot; m_SizeDelta = r.m_SizeDelta; m_Position = r.m_Position;
            }
            else SetLocalPosition(src.localPosition);
        }

        /// <summary>Tells the UI behaviours here (and on children whose size follows this one) that the rect changed.</summary>
        void Resized()
        {
            if (gameObject == null || !gameObject.activeInHierarchy) return;
            gameObject.TellAwoken("OnRectTransformDimensionsChange");
            foreach (Transform t in Children())
                if (t is RectTransform r && r.m_AnchorMin != r.m_AnchorMax) r.Resized();
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The ray through a screen point: from the camera, or straight into the screen (+z) without one.</summary>
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos)
        {
            return cam != null ? cam.ScreenPointToRay(screenPos) : new Ray(new Vector3(screenPos.x, screenPos.y, -10000f), Vector3.forward);
        }
        /// <summary>Where the ray through the point meets the rect's plane; false when it runs parallel to it or away.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            if (rect == null) return false;
            Ray ray = ScreenPointToRay(cam, screenPoint);
            Vector3 n = rect.rotation * Vector3.forward, o = rect.position;
            float along = Vector3.Dot(n, ray.direction);
            if (Mathf.Abs(along) < 1e-6f) return false;
            float dist = Vector3.Dot(n, o - ray.origin) / along;
            if (dist < 0f) return false;
            worldPoint = ray.origin + ray.direction * dist;
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Vector3 world;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
        /// <summary>Through the camera, or the world point's x and y without one (an overlay canvas is in pixels).</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : new Vector2(worldPoint.x, worldPoint.y);
        }
    }
}
