// Stand-in for the Unity engine (a host that is not rebuilt): Graphic, the base of the UI graphics, which rebuilds its mesh once a frame after a change.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// A change (SetVerticesDirty/SetMaterialDirty) queues the graphic; before the frame is drawn OnPopulateMesh fills a
    /// VertexHelper, the IMeshModifiers on the object change it, and the mesh, material and texture go to the
    /// CanvasRenderer, which keeps them. The default mesh is one quad over the rect in the graphic's colour.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        static readonly List<Graphic> s_Dirty = new List<Graphic>();
        static Material s_DefaultMaterial;

        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [NonSerialized] Mesh m_Mesh;
        [NonSerialized] readonly VertexHelper m_Helper = new VertexHelper();

        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get { return m_RaycastTarget; } set { m_RaycastTarget = value; } }
        public virtual Material material
        {
            get
            {
                if (m_Material != null) return m_Material;
                if (s_DefaultMaterial == null) s_DefaultMaterial = new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
                return s_DefaultMaterial;
            }
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }
        public virtual Texture mainTexture { get { return Texture2D.whiteTexture; } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        /// <summary>The nearest enabled Canvas at or above this object.</summary>
        public Canvas canvas { get { return Canvas.Nearest(transform); } }
        public CanvasRenderer canvasRenderer
        {
            get { CanvasRenderer r = GetComponent<CanvasRenderer>(); return r != null ? r : gameObject.AddComponent<CanvasRenderer>(); }
        }
        /// <summary>Drawing order within the root canvas (hierarchy order), -1 when not drawn.</summary>
        public int depth { get { return Canvas.DrawIndex(this); } }

        internal override bool needsRectTransform { get { return true; } }
        internal override void OnAddedByAddComponent()
        {
            base.OnAddedByAddComponent();
            if (GetComponent<CanvasRenderer>() == null) gameObject.AddComponent<CanvasRenderer>();
        }

        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetVerticesDirty() { Queue(); }
        public virtual void SetMaterialDirty() { Queue(); }
        void Queue()
        {
            if (!IsActive() || s_Dirty.Contains(this)) return;
            Canvas.HookFrame();
            s_Dirty.Add(this);
        }

        /// <summary>Rebuilds every queued graphic (run by the canvas update before the frame is drawn).</summary>
        internal static void RebuildDirty()
        {
            Graphic[] list = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in list)
            {
                if (g == null || !g.IsActive()) continue;
                try { g.Rebuild(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }
        void Rebuild()
        {
            m_Helper.Clear();
            OnPopulateMesh(m_Helper);
            foreach (Component c in GetComponents<Component>())
                if (c is IMeshModifier m && !(c is Behaviour b && !b.enabled)) m.ModifyMesh(m_Helper);
            if (m_Mesh == null) m_Mesh = new Mesh { name = name };
            m_Helper.FillMesh(m_Mesh);
            CanvasRenderer r = canvasRenderer;
            r.SetMesh(m_Mesh);
            r.SetMaterial(material, mainTexture);
        }

        /// <summary>One quad over the rect: bottom-left, top-left, top-right, bottom-right, UV 0..1.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            vh.AddQuad(GetPixelAdjustedRect(), color, new Rect(0f, 0f, 1f, 1f));
        }

        /// <summary>No pixel snapping is done: the rect itself.</summary>
        public Rect GetPixelAdjustedRect() { return rectTransform.rect; }
        public virtual void SetNativeSize() { }

        /// <summary>Whether the point may hit this graphic: no CanvasGroup above blocks raycasts.</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera)
        {
            if (!isActiveAndEnabled) return false;
            foreach (CanvasGroup g in CanvasGroup.Above(transform)) if (!g.blocksRaycasts) return false;
            return true;
        }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
        protected override void OnDisable()
        {
            s_Dirty.Remove(this);
            CanvasRenderer r = GetComponent<CanvasRenderer>();
            if (r != null) r.Clear();
            base.OnDisable();
        }
        protected override void OnRectTransformDimensionsChange() { SetVerticesDirty(); }
        protected override void OnTransformParentChanged() { SetAllDirty(); }
    }
}
