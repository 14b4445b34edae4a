/*
 * Graphic that never draws: dirty notifications are ignored and a mesh rebuild leaves the mesh
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UGUI
{
    public class UGraphicCon : Graphic
    {
        public override void SetMaterialDirty()
        {

        }

        public override void SetVerticesDirty()
        {

        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
