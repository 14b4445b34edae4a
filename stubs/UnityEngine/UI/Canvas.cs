// Stand-in for the Unity engine (a host that is not rebuilt): Canvas (a root canvas drives its RectTransform to the screen), CanvasGroup and CanvasRenderer, which keep what would be drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    [Flags]
    public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public sealed class Canvas : Behaviour
    {
        public delegate void WillRenderCanvases();
        /// <summary>Raised once a frame after LateUpdate (EngineHost.Frame) and by ForceUpdateCanvases; the UI rebuilds its graphics then.</summary>
        public static event WillRenderCanvases willRenderCanvases;
        static readonly List<Canvas> s_Canvases = new List<Canvas>();
        static Material s_DefaultMaterial;

        RenderMode m_RenderMode = RenderMode.ScreenSpaceOverlay;
        Camera m_Camera;
        float m_PlaneDistance = 100f, m_ScaleFactor = 1f;
        int m_SortingOrder;

        static Canvas() { EngineHost.beforeRender += SendWillRenderCanvases; }

        public RenderMode renderMode { get { return m_RenderMode; } set { m_RenderMode = value; UpdateRootRect(); } }
        public Camera worldCamera { get { return m_Camera; } set { m_Camera = value; UpdateRootRect(); } }
        public float planeDistance { get { return m_PlaneDistance; } set { m_PlaneDistance = value; UpdateRootRect(); } }
        /// <summary>Set by CanvasScaler on a root canvas; a nested canvas reports its root's.</summary>
        public float scaleFactor
        {
            get { Canvas root = rootCanvas; return root == this ? m_ScaleFactor : root.scaleFactor; }
            set { m_ScaleFactor = value <= 0f ? 1f : value; UpdateRootRect(); }
        }
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public bool overridePixelPerfect { get; set; }
        public bool overrideSorting { get; set; }
        public int sortingOrder { get { return m_SortingOrder; } set { m_SortingOrder = value; } }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int targetDisplay { get; set; }
        public float normalizedSortingGridSize { get; set; } = 0.1f;
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public int renderOrder { get { return s_Canvases.IndexOf(this); } }
        public bool isRootCanvas { get { return ParentCanvas() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                Canvas c = this;
                for (Canvas p = ParentCanvas(); p != null; p = p.ParentCanvas()) c = p;
                return c;
            }
        }
        public Rect pixelRect
        {
            get
            {
                Camera cam = m_RenderMode == RenderMode.ScreenSpaceCamera ? m_Camera : null;
                return cam != null ? cam.pixelRect : new Rect(0f, 0f, Screen.width, Screen.height);
            }
        }

        public static void ForceUpdateCanvases() { SendWillRenderCanvases(); }
        public static Material GetDefaultCanvasMaterial()
        {
            if (!s_DefaultMaterial) s_DefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
            return s_DefaultMaterial;
        }
        public static Material GetETC1SupportedCanvasMaterial() { return GetDefaultCanvasMaterial(); }

        static void SendWillRenderCanvases()
        {
            foreach (Canvas c in s_Canvases.ToArray()) if (c && c.isActiveAndEnabled) c.UpdateRootRect();
            willRenderCanvases?.Invoke();
        }

        Canvas ParentCanvas()
        {
            for (Transform t = transform?.parent; t != null; t = t.parent)
            {
                Canvas c = t.GetComponent<Canvas>();
                if (c != null && c.isActiveAndEnabled) return c;
            }
            return null;
        }

        internal override void OnAddedByAddComponent() { if (!(transform is RectTransform)) gameObject.AddComponent<RectTransform>(); }
        void OnEnable() { if (!s_Canvases.Contains(this)) s_Canvases.Add(this); UpdateRootRect(); }
        void OnDisable() { s_Canvases.Remove(this); }

        /// <summary>A screen-space root canvas covers the screen (or its camera's view at planeDistance), sized screen / scaleFactor.</summary>
        internal void UpdateRootRect()
        {
            var rt = transform as RectTransform;
            if (rt == null || m_RenderMode == RenderMode.WorldSpace || !isRootCanvas) return;
            Camera cam = m_RenderMode == RenderMode.ScreenSpaceCamera ? m_Camera : null;
            Rect px = pixelRect;
            float s = m_ScaleFactor;
            rt.anchorMin = Vector2.zero; rt.anchorMax = Vector2.zero; rt.pivot = new Vector2(0.5f, 0.5f);
            rt.sizeDelta = new Vector2(px.width / s, px.height / s);
            if (cam == null)
            {
                rt.rotation = Quaternion.identity;
                rt.localScale = new Vector3(s, s, s);
                rt.position = new Vector3(px.x + px.width * 0.5f, px.y + px.height * 0.5f, 0f);
                return;
            }
            Transform ct = cam.transform;
            float h = cam.orthographic ? 2f * cam.orthographicSize : 2f * m_PlaneDistance * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
            float k = px.height > 0f ? h / px.height * s : s;
            rt.rotation = ct.rotation;
            rt.localScale = new Vector3(k, k, k);
            rt.position = ct.position + ct.forward * m_PlaneDistance;
        }
    }

    public sealed class CanvasGroup : Behaviour, ICanvasRaycastFilter
    {
        float m_Alpha = 1f;
        bool m_Interactable = true, m_BlocksRaycasts = true, m_IgnoreParentGroups;

        public float alpha { get { return m_Alpha; } set { if (m_Alpha != value) { m_Alpha = Mathf.Clamp01(value); Changed(); } } }
        public bool interactable { get { return m_Interactable; } set { if (m_Interactable != value) { m_Interactable = value; Changed(); } } }
        public bool blocksRaycasts { get { return m_BlocksRaycasts; } set { if (m_BlocksRaycasts != value) { m_BlocksRaycasts = value; Changed(); } } }
        public bool ignoreParentGroups { get { return m_IgnoreParentGroups; } set { if (m_IgnoreParentGroups != value) { m_IgnoreParentGroups = value; Changed(); } } }
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) { return blocksRaycasts; }

        void OnEnable() { Changed(); }
        void OnDisable() { Changed(); }
        /// <summary>Sends OnCanvasGroupChanged to the behaviours here and below, as Unity does.</summary>
        void Changed()
        {
            if (gameObject == null) return;
            foreach (Transform t in transform.SelfAndDescendants())
                foreach (Component c in t.gameObject.m_Components.ToArray())
                    if (c is Behaviour b && b.m_Awoken && b != this) EngineHost.SendMessage(b, "OnCanvasGroupChanged");
        }

        /// <summary>The alpha that the groups from here up multiply to.</summary>
        internal static float InheritedAlpha(Transform from)
        {
            float a = 1f;
            for (Transform t = from; t != null; t = t.parent)
            {
                bool stop = false;
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    a *= g.alpha;
                    if (g.ignoreParentGroups) stop = true;
                }
                if (stop) break;
            }
            return a;
        }
    }

    /// <summary>Keeps what a Graphic hands over for drawing: colour, alpha, materials, texture and a copy of the mesh.</summary>
    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        [NonSerialized] Material[] m_Materials = new Material[1];
        [NonSerialized] Mesh m_Mesh;
        [NonSerialized] Texture m_Texture;

        public bool cull { get; set; }
        public bool hasMoved { get { return transform.hasChanged; } }
        public bool cullTransparentMesh { get; set; }
        public int absoluteDepth { get; internal set; } = -1;
        public int materialCount { get { return m_Materials.Length; } set { Array.Resize(ref m_Materials, Math.Max(0, value)); } }
        public int popMaterialCount { get; set; }

        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public float GetInheritedAlpha() { return m_Color.a * CanvasGroup.InheritedAlpha(transform); }
        public void SetMaterial(Material material, int index) { if (index >= m_Materials.Length) materialCount = index + 1; m_Materials[index] = material; }
        public void SetMaterial(Material material, Texture texture) { materialCount = Math.Max(1, materialCount); m_Materials[0] = material; m_Texture = texture; }
        public Material GetMaterial() { return GetMaterial(0); }
        public Material GetMaterial(int index) { return index < m_Materials.Length ? m_Materials[index] : null; }
        public void SetTexture(Texture texture) { m_Texture = texture; }
        /// <summary>Stand-in: the texture last set (what would be drawn).</summary>
        public Texture GetTexture() { return m_Texture; }
        public void SetMesh(Mesh mesh)
        {
            if (mesh == null) { m_Mesh = null; return; }
            if (m_Mesh == null) m_Mesh = new Mesh { name = "CanvasRenderer" };
            m_Mesh.Clear();
            m_Mesh.vertices = mesh.vertices; m_Mesh.colors32 = mesh.colors32; m_Mesh.uv = mesh.uv; m_Mesh.uv2 = mesh.uv2;
            m_Mesh.normals = mesh.normals; m_Mesh.tangents = mesh.tangents; m_Mesh.triangles = mesh.triangles;
            m_Mesh.RecalculateBounds();
        }
        /// <summary>Stand-in: a copy of the mesh last set (what would be drawn), or null.</summary>
        public Mesh GetMesh() { return m_Mesh; }
        public void Clear() { m_Mesh = null; m_Texture = null; }
        public void EnableRectClipping(Rect rect) { }
        public void DisableRectClipping() { }
    }
}
