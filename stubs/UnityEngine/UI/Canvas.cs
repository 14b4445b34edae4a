// Stand-in for the Unity engine (a host that is not rebuilt): Canvas (a root screen-space canvas sizes its RectTransform from the screen), CanvasGroup, and CanvasRenderer, which keeps what would be drawn.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    public sealed class Canvas : Behaviour
    {
        static readonly List<Canvas> s_Enabled = new List<Canvas>();
        static bool s_Hooked;

        RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        Camera m_Camera;
        float m_ScaleFactor = 1f;
        /// <summary>How far in front of its camera a ScreenSpaceCamera canvas is placed.</summary>
        const float PlaneDistance = 100f;

        /// <summary>A nested canvas reports its root's render mode and camera.</summary>
        public RenderMode renderMode { get { return isRootCanvas ? m_RenderMode : rootCanvas.renderMode; } set { m_RenderMode = value; FitToScreen(); } }
        public Camera worldCamera { get { return isRootCanvas ? m_Camera : rootCanvas.worldCamera; } set { m_Camera = value; FitToScreen(); } }
        /// <summary>Canvas units to screen pixels; a nested canvas reports its root's.</summary>
        public float scaleFactor
        {
            get { return isRootCanvas ? m_ScaleFactor : rootCanvas.scaleFactor; }
            set { m_ScaleFactor = value > 0f ? value : 1f; FitToScreen(); }
        }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool isRootCanvas { get { return Parent() == null; } }
        public Canvas rootCanvas { get { Canvas c = this; for (Canvas p = Parent(); p != null; p = p.Parent()) c = p; return c; } }
        /// <summary>The order the canvas is drawn in: its own sortingOrder when root or overriding, otherwise its parent's.</summary>
        internal int effectiveSortingOrder { get { Canvas p = Parent(); return p == null || overrideSorting ? sortingOrder : p.effectiveSortingOrder; } }

        Canvas Parent() { return Nearest(transform.parent); }
        /// <summary>The nearest enabled Canvas at or above <paramref name="from"/>.</summary>
        internal static Canvas Nearest(Transform from)
        {
            for (Transform t = from; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.isActiveAndEnabled) return c;
            }
            return null;
        }

        internal override void OnAddedByAddComponent() { if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>(); }
        void OnEnable() { HookFrame(); if (!s_Enabled.Contains(this)) s_Enabled.Add(this); FitToScreen(); }
        void OnDisable() { s_Enabled.Remove(this); }

        /// <summary>Once a frame before drawing: root canvases follow the screen, then changed graphics rebuild.</summary>
        internal static void HookFrame()
        {
            if (s_Hooked) return;
            s_Hooked = true;
            EngineHost.beforeRender += () =>
            {
                foreach (Canvas c in s_Enabled.ToArray()) if (c != null) c.FitToScreen();
                Graphic.RebuildDirty();
            };
        }

        /// <summary>
        /// A screen-space root canvas is screen/scaleFactor units large. Overlay: at the screen's centre, scaled by
        /// scaleFactor (one unit a pixel times the scale). Camera: planeDistance in front of the camera, turned with it
        /// and scaled to fill its view.
        /// </summary>
        void FitToScreen()
        {
            var rt = transform as RectTransform;
            if (rt == null || m_RenderMode == RenderMode.WorldSpace || !isRootCanvas) return;
            float s = m_ScaleFactor;
            Camera cam = m_RenderMode == RenderMode.ScreenSpaceCamera ? m_Camera : null;
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.zero;
            rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(Screen.width / s, Screen.height / s);
            if (cam == null)
            {
                rt.rotation = Quaternion.identity;
                rt.localScale = new Vector3(s, s, s);
                rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
                return;
            }
            Transform ct = cam.transform;
            float viewHeight = cam.orthographic ? 2f * cam.orthographicSize : 2f * PlaneDistance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float k = viewHeight / (Screen.height / s);
            rt.rotation = ct.rotation;
            rt.localScale = new Vector3(k, k, k);
            rt.position = ct.position + ct.forward * PlaneDistance;
        }

        /// <summary>The graphic's place in its root canvas's drawing order (hierarchy order), -1 when it is not drawn.</summary>
        internal static int DrawIndex(Graphic g)
        {
            Canvas c = g.canvas;
            if (c == null || !g.isActiveAndEnabled) return -1;
            int i = 0;
            foreach (Transform t in c.rootCanvas.transform.SelfAndDescendants())
            {
                if (t == g.transform) return i;
                if (t.GetComponent<Graphic>() != null) i++;
            }
            return -1;
        }
    }

    /// <summary>Alpha, interactable and blocksRaycasts for the objects below it (read by CanvasRenderer, Selectable and the raycaster).</summary>
    public sealed class CanvasGroup : Behaviour
    {
        float m_Alpha = 1f;
        bool m_Interactable = true, m_BlocksRaycasts = true;

        public float alpha { get { return m_Alpha; } set { m_Alpha = Mathf.Clamp01(value); } }
        public bool interactable { get { return m_Interactable; } set { if (m_Interactable == value) return; m_Interactable = value; Changed(); } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { m_BlocksRaycasts = value; } }
        public bool ignoreParentGroups { get; set; }

        void OnEnable() { Changed(); }
        void OnDisable() { Changed(); }
        /// <summary>Tells the UI behaviours here and below (Selectable re-evaluates its state).</summary>
        void Changed()
        {
            foreach (Transform t in transform.SelfAndDescendants()) t.gameObject.TellAwoken("OnCanvasGroupChanged", this);
        }

        /// <summary>Walks the enabled groups from t upwards (stopping after one that ignores its parents).</summary>
        internal static IEnumerable<CanvasGroup> Above(Transform t)
        {
            for (; t != null; t = t.parent)
            {
                CanvasGroup g = t.GetComponent<CanvasGroup>();
                if (g == null || !g.enabled) continue;
                yield return g;
                if (g.ignoreParentGroups) yield break;
            }
        }
    }

    /// <summary>Keeps what a Graphic hands over for drawing: colour and mesh.</summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        [NonSerialized] Mesh m_Mesh;

        public void SetColor(Color color) { m_Color = color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        /// <summary>Stand-in: the mesh last set.</summary>
        public Mesh GetMesh() { return m_Mesh; }
        public void SetMaterial(Material material, Texture texture) { }
        public void Clear() { m_Mesh = null; }
    }
}
