// Stand-in for the Unity engine (a host that is not rebuilt): Graphic and MaskableGraphic, the canvas update registry that rebuilds dirty graphics once a frame, and the UI interfaces.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Prelayout = 0, Layout = 1, PostLayout = 2, PreRender = 3, LatePreRender = 4, MaxUpdateValue = 5 }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }
    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }
    public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
    public interface IMaskable { void RecalculateMasking(); }
    public interface ILayoutElement
    {
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
    }

    /// <summary>Queues elements whose layout or graphic is dirty and rebuilds them on Canvas.willRenderCanvases (each frame, or ForceUpdateCanvases).</summary>
    public class CanvasUpdateRegistry
    {
        static CanvasUpdateRegistry s_Instance;
        bool m_PerformingLayoutUpdate, m_PerformingGraphicUpdate;
        readonly List<ICanvasElement> m_LayoutRebuildQueue = new List<ICanvasElement>();
        readonly List<ICanvasElement> m_GraphicRebuildQueue = new List<ICanvasElement>();

        protected CanvasUpdateRegistry() { Canvas.willRenderCanvases += PerformUpdate; }
        public static CanvasUpdateRegistry instance { get { return s_Instance ?? (s_Instance = new CanvasUpdateRegistry()); } }

        static bool ObjectValidForUpdate(ICanvasElement element)
        {
            if (element == null) return false;
            return !(element is Object) || (element as Object) != null;
        }
        static int ParentCount(Transform t) { int n = 0; for (t = t == null ? null : t.parent; t != null; t = t.parent) n++; return n; }

        void PerformUpdate()
        {
            m_PerformingLayoutUpdate = true;
            m_LayoutRebuildQueue.RemoveAll(e => !ObjectValidForUpdate(e));
            m_GraphicRebuildQueue.RemoveAll(e => !ObjectValidForUpdate(e));
            m_LayoutRebuildQueue.Sort((a, b) => ParentCount(a.transform).CompareTo(ParentCount(b.transform)));
            for (int i = 0; i <= (int)CanvasUpdate.PostLayout; i++)
                Run(m_LayoutRebuildQueue, (CanvasUpdate)i);
            foreach (ICanvasElement e in m_LayoutRebuildQueue) if (ObjectValidForUpdate(e)) e.LayoutComplete();
            m_LayoutRebuildQueue.Clear();
            m_PerformingLayoutUpdate = false;

            m_PerformingGraphicUpdate = true;
            for (int i = (int)CanvasUpdate.PreRender; i < (int)CanvasUpdate.MaxUpdateValue; i++)
                Run(m_GraphicRebuildQueue, (CanvasUpdate)i);
            foreach (ICanvasElement e in m_GraphicRebuildQueue) if (ObjectValidForUpdate(e)) e.GraphicUpdateComplete();
            m_GraphicRebuildQueue.Clear();
            m_PerformingGraphicUpdate = false;
        }
        static void Run(List<ICanvasElement> queue, CanvasUpdate stage)
        {
            for (int j = 0; j < queue.Count; j++)
            {
                try { if (ObjectValidForUpdate(queue[j])) queue[j].Rebuild(stage); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element) { TryRegisterCanvasElementForLayoutRebuild(element); }
        public static bool TryRegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            CanvasUpdateRegistry r = instance;
            if (r.m_LayoutRebuildQueue.Contains(element)) return false;
            if (r.m_PerformingLayoutUpdate)
            {
                Debug.LogError(string.Format("Trying to add {0} for layout rebuild while we are already inside a layout rebuild loop. This is not supported.", element));
                return false;
            }
            r.m_LayoutRebuildQueue.Add(element);
            return true;
        }
        public static void RegisterCanvasElementForGraphicRebuild(ICanvasElement element) { TryRegisterCanvasElementForGraphicRebuild(element); }
        public static bool TryRegisterCanvasElementForGraphicRebuild(ICanvasElement element)
        {
            CanvasUpdateRegistry r = instance;
            if (r.m_GraphicRebuildQueue.Contains(element)) return false;
            if (r.m_PerformingGraphicUpdate)
            {
                Debug.LogError(string.Format("Trying to add {0} for graphic rebuild while we are already inside a graphic rebuild loop. This is not supported.", element));
                return false;
            }
            r.m_GraphicRebuildQueue.Add(element);
            return true;
        }
        public static void UnRegisterCanvasElementForRebuild(ICanvasElement element)
        {
            CanvasUpdateRegistry r = instance;
            if (r.m_PerformingLayoutUpdate || r.m_PerformingGraphicUpdate)
            {
                Debug.LogError(string.Format("Trying to remove {0} from rebuild list while we are already inside a rebuild loop. This is not supported.", element));
                return;
            }
            r.m_LayoutRebuildQueue.Remove(element);
            r.m_GraphicRebuildQueue.Remove(element);
        }
        public static bool IsRebuildingLayout() { return instance.m_PerformingLayoutUpdate; }
        public static bool IsRebuildingGraphics() { return instance.m_PerformingGraphicUpdate; }
    }

    /// <summary>
    /// Base of the UI graphics. SetVerticesDirty/SetMaterialDirty queue a rebuild; on it OnPopulateMesh fills a VertexHelper,
    /// every IMeshModifier on the object modifies it, and the mesh, material and texture go to the CanvasRenderer.
    /// </summary>
    public abstract class Graphic : UIBehaviour, ICanvasElement
    {
        protected static Material s_DefaultUI = null;
        protected static Texture2D s_WhiteTexture = null;
        static Mesh s_Mesh;
        static readonly VertexHelper s_VertexHelper = new VertexHelper();

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [NonSerialized] bool m_VertsDirty, m_MaterialDirty;
        [NonSerialized] protected UnityAction m_OnDirtyLayoutCallback, m_OnDirtyVertsCallback, m_OnDirtyMaterialCallback;
        [NonSerialized] Coroutine m_ColorTween;

        protected Graphic() { useLegacyMeshGeneration = true; }

        public static Material defaultGraphicMaterial
        {
            get { if (s_DefaultUI == null) s_DefaultUI = Canvas.GetDefaultCanvasMaterial(); return s_DefaultUI; }
        }
        protected bool useLegacyMeshGeneration { get; set; }

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color.r == value.r && m_Color.g == value.g && m_Color.b == value.b && m_Color.a == value.a) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public int depth { get { return canvasRenderer.absoluteDepth; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>The nearest active and enabled Canvas at or above this object.</summary>
        public Canvas canvas
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    foreach (Canvas c in t.GetComponents<Canvas>())
                        if (c.isActiveAndEnabled) return c;
                return null;
            }
        }
        public CanvasRenderer canvasRenderer
        {
            get { CanvasRenderer r = GetComponent<CanvasRenderer>(); return r != null ? r : gameObject.AddComponent<CanvasRenderer>(); }
        }
        public virtual Material defaultMaterial { get { return defaultGraphicMaterial; } }
        public virtual Material material
        {
            get { return m_Material != null ? m_Material : defaultMaterial; }
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }
        public virtual Material materialForRendering
        {
            get
            {
                Material current = material;
                foreach (Component c in GetComponents<Component>())
                    if (c is IMaterialModifier m) current = m.GetModifiedMaterial(current);
                return current;
            }
        }
        public virtual Texture mainTexture { get { return s_WhiteTexture != null ? s_WhiteTexture : Texture2D.whiteTexture; } }

        internal override bool needsRectTransform { get { return true; } }
        internal override void OnAddedByAddComponent()
        {
            base.OnAddedByAddComponent();
            if (GetComponent<CanvasRenderer>() == null) gameObject.AddComponent<CanvasRenderer>();
        }

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty()
        {
            if (!IsActive()) return;
            m_OnDirtyLayoutCallback?.Invoke();
        }
        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            m_VertsDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
            m_OnDirtyVertsCallback?.Invoke();
        }
        public virtual void SetMaterialDirty()
        {
            if (!IsActive()) return;
            m_MaterialDirty = true;
            CanvasUpdateRegistry.RegisterCanvasElementForGraphicRebuild(this);
            m_OnDirtyMaterialCallback?.Invoke();
        }
        public void RegisterDirtyLayoutCallback(UnityAction action) { m_OnDirtyLayoutCallback += action; }
        public void UnregisterDirtyLayoutCallback(UnityAction action) { m_OnDirtyLayoutCallback -= action; }
        public void RegisterDirtyVerticesCallback(UnityAction action) { m_OnDirtyVertsCallback += action; }
        public void UnregisterDirtyVerticesCallback(UnityAction action) { m_OnDirtyVertsCallback -= action; }
        public void RegisterDirtyMaterialCallback(UnityAction action) { m_OnDirtyMaterialCallback += action; }
        public void UnregisterDirtyMaterialCallback(UnityAction action) { m_OnDirtyMaterialCallback -= action; }

        protected override void OnRectTransformDimensionsChange()
        {
            if (!gameObject.activeInHierarchy) return;
            SetVerticesDirty();
            if (!CanvasUpdateRegistry.IsRebuildingLayout()) SetLayoutDirty();
        }
        protected override void OnTransformParentChanged()
        {
            base.OnTransformParentChanged();
            if (!IsActive()) return;
            SetAllDirty();
        }
        protected override void OnCanvasHierarchyChanged() { if (IsActive()) SetAllDirty(); }
        protected override void OnDidApplyAnimationProperties() { SetAllDirty(); }

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (canvasRenderer.cull) return;
            if (update != CanvasUpdate.PreRender) return;
            if (m_VertsDirty) { UpdateGeometry(); m_VertsDirty = false; }
            if (m_MaterialDirty) { UpdateMaterial(); m_MaterialDirty = false; }
        }
        public virtual void LayoutComplete() { }
        public virtual void GraphicUpdateComplete() { }

        protected virtual void UpdateMaterial()
        {
            if (!IsActive()) return;
            CanvasRenderer r = canvasRenderer;
            r.materialCount = 1;
            r.SetMaterial(materialForRendering, 0);
            r.SetTexture(mainTexture);
        }
        protected virtual void UpdateGeometry()
        {
            RectTransform rt = rectTransform;
            if (rt != null && rt.rect.width >= 0 && rt.rect.height >= 0) OnPopulateMesh(s_VertexHelper);
            else s_VertexHelper.Clear();
            foreach (Component c in GetComponents<Component>())
                if (c is IMeshModifier m) m.ModifyMesh(s_VertexHelper);
            s_VertexHelper.FillMesh(workerMesh);
            canvasRenderer.SetMesh(workerMesh);
        }
        protected static Mesh workerMesh
        {
            get
            {
                if (s_Mesh == null) s_Mesh = new Mesh { name = "Shared UI Mesh", hideFlags = HideFlags.HideAndDontSave };
                return s_Mesh;
            }
        }
        /// <summary>A quad over the (pixel adjusted) rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            var v = new Vector4(r.x, r.y, r.x + r.width, r.y + r.height);
            Color32 color32 = color;
            vh.Clear();
            vh.AddVert(new Vector3(v.x, v.y), color32, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(v.x, v.w), color32, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(v.z, v.w), color32, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(v.z, v.y), color32, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (s_WhiteTexture == null) s_WhiteTexture = Texture2D.whiteTexture;
            SetAllDirty();
        }
        protected override void OnDisable()
        {
            CanvasUpdateRegistry.UnRegisterCanvasElementForRebuild(this);
            CanvasRenderer r = GetComponent<CanvasRenderer>();
            if (r != null) r.Clear();
            base.OnDisable();
        }

        public virtual void SetNativeSize() { }

        /// <summary>False when a raycast filter (CanvasGroup, a mask, an Image's alpha test) on the way up rejects the point.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            bool ignoreParentGroups = false, continueTraversal = true;
            for (Transform t = transform; t != null; t = continueTraversal ? t.parent : null)
            {
                foreach (Component c in t.GetComponents<Component>())
                {
                    if (c is Canvas cv && cv.overrideSorting) continueTraversal = false;
                    if (!(c is ICanvasRaycastFilter filter)) continue;
                    if (c is Behaviour b && !b.enabled) continue;
                    bool valid = true;
                    if (c is CanvasGroup group)
                    {
                        if (!ignoreParentGroups && group.ignoreParentGroups) { ignoreParentGroups = true; valid = filter.IsRaycastLocationValid(sp, eventCamera); }
                        else if (!ignoreParentGroups) valid = filter.IsRaycastLocationValid(sp, eventCamera);
                    }
                    else valid = filter.IsRaycastLocationValid(sp, eventCamera);
                    if (!valid) return false;
                }
            }
            return true;
        }
        public Vector2 PixelAdjustPoint(Vector2 point)
        {
            Canvas c = canvas;
            if (!c || c.renderMode == RenderMode.WorldSpace || c.scaleFactor == 0f || !c.pixelPerfect) return point;
            return RectTransformUtility.PixelAdjustPoint(point, transform, c);
        }
        public Rect GetPixelAdjustedRect()
        {
            Canvas c = canvas;
            if (!c || c.renderMode == RenderMode.WorldSpace || c.scaleFactor == 0f || !c.pixelPerfect) return rectTransform.rect;
            return RectTransformUtility.PixelAdjustRect(rectTransform, c);
        }

        /// <summary>Tweens the CanvasRenderer's colour (not the graphic's) over duration seconds, as Selectable transitions do.</summary>
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true); }
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            CanvasRenderer r = canvasRenderer;
            if (r == null || (!useRGB && !useAlpha)) return;
            if (m_ColorTween != null) { StopCoroutine(m_ColorTween); m_ColorTween = null; }
            Color from = r.GetColor();
            if (from.Equals(targetColor)) return;
            if (duration <= 0f || !isActiveAndEnabled) { r.SetColor(MixColor(from, targetColor, 1f, useRGB, useAlpha)); return; }
            m_ColorTween = StartCoroutine(ColorTween(from, targetColor, duration, ignoreTimeScale, useRGB, useAlpha));
        }
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeColor(new Color(1f, 1f, 1f, alpha), duration, ignoreTimeScale, true, false);
        }
        static Color MixColor(Color from, Color to, float t, bool useRGB, bool useAlpha)
        {
            Color c = Color.Lerp(from, to, t);
            if (!useRGB) { c.r = from.r; c.g = from.g; c.b = from.b; }
            if (!useAlpha) c.a = from.a;
            return c;
        }
        IEnumerator ColorTween(Color from, Color to, float duration, bool ignoreTimeScale, bool useRGB, bool useAlpha)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
                canvasRenderer.SetColor(MixColor(from, to, Mathf.Clamp01(elapsed / duration), useRGB, useAlpha));
                yield return null;
            }
            canvasRenderer.SetColor(MixColor(from, to, 1f, useRGB, useAlpha));
            m_ColorTween = null;
        }

    }

    public abstract class MaskableGraphic : Graphic, IMaskable, IMaterialModifier
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }

        [NonSerialized] protected bool m_ShouldRecalculateStencil = true;
        [NonSerialized] protected Material m_MaskMaterial;
        [SerializeField] bool m_Maskable = true;
        [SerializeField] CullStateChangedEvent m_OnCullStateChanged = new CullStateChangedEvent();

        public CullStateChangedEvent onCullStateChanged { get { return m_OnCullStateChanged; } set { m_OnCullStateChanged = value; } }
        public bool maskable
        {
            get { return m_Maskable; }
            set { if (value == m_Maskable) return; m_Maskable = value; m_ShouldRecalculateStencil = true; SetMaterialDirty(); }
        }
        /// <summary>No stencil masking is done: the material is returned as it is.</summary>
        public virtual Material GetModifiedMaterial(Material baseMaterial) { return baseMaterial; }
        public virtual void RecalculateMasking() { m_ShouldRecalculateStencil = true; SetMaterialDirty(); }
        public virtual void RecalculateClipping() { }
        public virtual void SetClipRect(Rect clipRect, bool validRect)
        {
            if (validRect) canvasRenderer.EnableRectClipping(clipRect); else canvasRenderer.DisableRectClipping();
        }
    }
}
