// Stand-in for the Unity engine (a host that is not rebuilt): mesh modifiers — BaseMeshEffect, Shadow and Outline, which add offset, recoloured copies of the graphic's mesh under it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }
        protected void Refresh() { Graphic g = graphic; if (g != null) g.SetVerticesDirty(); }
        protected override void OnEnable() { base.OnEnable(); Refresh(); }
        protected override void OnDisable() { Refresh(); base.OnDisable(); }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        [SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
        [SerializeField] Vector2 m_EffectDistance = new Vector2(1f, -1f);
        [SerializeField] bool m_UseGraphicAlpha = true;

        public Color effectColor { get { return m_EffectColor; } set { m_EffectColor = value; Refresh(); } }
        public Vector2 effectDistance { get { return m_EffectDistance; } set { m_EffectDistance = value; Refresh(); } }
        public bool useGraphicAlpha { get { return m_UseGraphicAlpha; } set { m_UseGraphicAlpha = value; Refresh(); } }

        /// <summary>The offsets at which copies are drawn.</summary>
        protected virtual Vector2[] Offsets() { return new[] { m_EffectDistance }; }

        /// <summary>Puts one copy of the mesh a offset before the original (so under it), in effectColor.</summary>
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive()) return;
            var verts = new List<UIVertex>(vh.m_Verts);
            var tris = new List<int>(vh.m_Triangles);
            vh.Clear();
            foreach (Vector2 d in Offsets())
            {
                int start = vh.currentVertCount;
                foreach (UIVertex v in verts)
                {
                    UIVertex s = v;
                    s.position += new Vector3(d.x, d.y, 0f);
                    Color32 c = m_EffectColor;
                    if (m_UseGraphicAlpha) c.a = (byte)(c.a * v.color.a / 255);
                    s.color = c;
                    vh.AddVert(s);
                }
                foreach (int i in tris) vh.m_Triangles.Add(start + i);
            }
            int o = vh.currentVertCount;
            foreach (UIVertex v in verts) vh.AddVert(v);
            foreach (int i in tris) vh.m_Triangles.Add(o + i);
        }
    }

    /// <summary>A shadow at the four diagonal offsets.</summary>
    public class Outline : Shadow
    {
        protected override Vector2[] Offsets()
        {
            Vector2 d = effectDistance;
            return new[] { d, new Vector2(d.x, -d.y), new Vector2(-d.x, d.y), -d };
        }
    }
}
