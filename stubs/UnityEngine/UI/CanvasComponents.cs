// Stand-in for the Unity engine (a host that is not rebuilt): GraphicRaycaster (the canvas's graphics whose rect holds a screen point) and CanvasScaler (the root canvas's scaleFactor from the screen size).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Hits the active raycast-target graphics of its own canvas (not those of a nested canvas, which has its own
    /// raycaster) whose rect contains the point and that no CanvasGroup above keeps from blocking raycasts.
    /// </summary>
    public class GraphicRaycaster : BaseRaycaster
    {
        Canvas canvas { get { return GetComponent<Canvas>(); } }

        internal override void OnAddedByAddComponent() { if (GetComponent<Canvas>() == null) gameObject.AddComponent<Canvas>(); }

        /// <summary>None for an overlay canvas, else the canvas's camera.</summary>
        public override Camera eventCamera
        {
            get { Canvas c = canvas; return c == null || c.renderMode == RenderMode.ScreenSpaceOverlay ? null : c.worldCamera; }
        }

        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Canvas c = canvas;
            if (c == null || !c.isActiveAndEnabled) return;
            Camera cam = eventCamera;
            Vector2 sp = eventData.position;
            foreach (Graphic g in c.GetComponentsInChildren<Graphic>())
            {
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.canvas != c) continue;
                Vector2 local;
                if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(g.rectTransform, sp, cam, out local) || !g.rectTransform.rect.Contains(local)) continue;
                if (!g.Raycast(sp, cam)) continue;
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = g.depth, sortingOrder = c.effectiveSortingOrder });
            }
        }
    }

    /// <summary>Sets its root canvas's scaleFactor each frame from the screen size.</summary>
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight = 0, Expand = 1, Shrink = 2 }

        [SerializeField] ScaleMode m_UiScaleMode = ScaleMode.ConstantPixelSize;
        [SerializeField] float m_ScaleFactor = 1f;
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800f, 600f);
        [SerializeField] ScreenMatchMode m_ScreenMatchMode = ScreenMatchMode.MatchWidthOrHeight;
        [SerializeField] float m_MatchWidthOrHeight;

        public ScaleMode uiScaleMode { get { return m_UiScaleMode; } set { m_UiScaleMode = value; Apply(); } }
        public Vector2 referenceResolution { get { return m_ReferenceResolution; } set { m_ReferenceResolution = value; Apply(); } }
        /// <summary>0 scales with the width, 1 with the height, between them a geometric blend of the two.</summary>
        public float matchWidthOrHeight { get { return m_MatchWidthOrHeight; } set { m_MatchWidthOrHeight = value; Apply(); } }

        internal override void OnAddedByAddComponent() { if (GetComponent<Canvas>() == null) gameObject.AddComponent<Canvas>(); }
        protected override void OnEnable() { base.OnEnable(); Apply(); }
        protected override void OnDisable() { Canvas c = GetComponent<Canvas>(); if (c != null) c.scaleFactor = 1f; base.OnDisable(); }
        protected virtual void Update() { Apply(); }

        void Apply()
        {
            Canvas c = GetComponent<Canvas>();
            if (!isActiveAndEnabled || c == null || !c.isRootCanvas || c.renderMode == RenderMode.WorldSpace) return;
            float s = m_ScaleFactor;
            if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize && m_ReferenceResolution.x > 0f && m_ReferenceResolution.y > 0f)
            {
                float w = Screen.width / m_ReferenceResolution.x, h = Screen.height / m_ReferenceResolution.y;
                if (m_ScreenMatchMode == ScreenMatchMode.Expand) s = Mathf.Min(w, h);
                else if (m_ScreenMatchMode == ScreenMatchMode.Shrink) s = Mathf.Max(w, h);
                else s = Mathf.Pow(w, 1f - m_MatchWidthOrHeight) * Mathf.Pow(h, m_MatchWidthOrHeight);
            }
            if (c.scaleFactor != s) c.scaleFactor = s;
        }
    }
}
